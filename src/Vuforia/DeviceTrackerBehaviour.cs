using UnityEngine;

namespace Vuforia
{
    /// <summary>
    /// A custom handler that implements the DeviceTracker functionality.
    /// </summary>
    public class DeviceTrackerBehaviour : DeviceTrackerAbstractBehaviour
    {
    }
}
