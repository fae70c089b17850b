using UnityEngine;

namespace Vuforia
{
    /// <summary>
    /// A custom handler that implements the CylinderTarget functionality.
    /// </summary>
    public class CylinderTargetBehaviour : CylinderTargetAbstractBehaviour
    {
    }
}
