/*
 * Answers Vuforia's requests for target behaviours with concrete components: each method adds a
 * new ImageTargetBehaviour or CylinderTargetBehaviour to the given object and returns it as the
 * abstract type the interface asks for.
 */
using UnityEngine;

namespace Vuforia
{
    /// <summary>
    /// Adds this project's target behaviours, set as BehaviourComponentFactory.Instance by
    /// ComponentFactoryStarterBehaviour.
    /// </summary>
    public class VuforiaBehaviourComponentFactory : IBehaviourComponentFactory
    {
        public ImageTargetAbstractBehaviour AddImageTargetBehaviour(GameObject gameObject)
        {
            return gameObject.AddComponent<ImageTargetBehaviour>();
        }

        public CylinderTargetAbstractBehaviour AddCylinderTargetBehaviour(GameObject gameObject)
        {
            return gameObject.AddComponent<CylinderTargetBehaviour>();
        }
    }
}
