using UnityEngine;

namespace Vuforia
{
    /// <summary>
    /// A custom handler that implements the CloudReco functionality.
    /// </summary>
    public class CloudRecoBehaviour : CloudRecoAbstractBehaviour
    {
    }
}
