using UnityEngine;

namespace Vuforia
{
    /// <summary>
    /// A custom handler that implements the HideExcessArea functionality.
    /// </summary>
    public class HideExcessAreaBehaviour : HideExcessAreaAbstractBehaviour
    {
    }
}
