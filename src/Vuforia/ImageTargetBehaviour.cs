using UnityEngine;

namespace Vuforia
{
    /// <summary>
    /// A custom handler that implements the ImageTarget functionality.
    /// </summary>
    public class ImageTargetBehaviour : ImageTargetAbstractBehaviour
    {
    }
}
