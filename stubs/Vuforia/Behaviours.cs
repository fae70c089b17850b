// Stand-in for the Vuforia behaviours that the project's scripts in src/Vuforia only subclass, and
// for the component factory they are set up with (FactorySetter, BehaviourComponentFactory).
using System;
using UnityEngine;

namespace Vuforia
{
    public abstract class BackgroundPlaneAbstractBehaviour : MonoBehaviour
    {
    }

    public abstract class CloudRecoAbstractBehaviour : MonoBehaviour
    {
    }

    public abstract class DeviceTrackerAbstractBehaviour : MonoBehaviour
    {
    }

    public abstract class DigitalEyewearAbstractBehaviour : MonoBehaviour
    {
    }

    public abstract class HideExcessAreaAbstractBehaviour : MonoBehaviour
    {
    }

    /// <summary>Marks the method of a starter behaviour that sets BehaviourComponentFactory.Instance.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class FactorySetter : Attribute
    {
    }

    /// <summary>Adds the concrete target behaviours of the project to a game object.</summary>
    public interface IBehaviourComponentFactory
    {
        ImageTargetAbstractBehaviour AddImageTargetBehaviour(GameObject gameObject);
        CylinderTargetAbstractBehaviour AddCylinderTargetBehaviour(GameObject gameObject);
    }

    public static class BehaviourComponentFactory
    {
        public static IBehaviourComponentFactory Instance { get; set; }
    }
}
