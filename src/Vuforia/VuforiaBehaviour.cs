using UnityEngine;

namespace Vuforia
{
    /// <summary>
    /// The Vuforia camera behaviour (on ARCamera).
    /// </summary>
    public class VuforiaBehaviour : VuforiaAbstractBehaviour
    {
    }
}
