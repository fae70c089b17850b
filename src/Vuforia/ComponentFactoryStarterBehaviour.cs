/*
 * On Awake, finds each instance method declared directly on the runtime type that carries
 * FactorySetter and invokes it. Here that installs a new VuforiaBehaviourComponentFactory as
 * BehaviourComponentFactory.Instance.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;
using UnityEngine;

namespace Vuforia
{
    /// <summary>
    /// A custom handler that set the BehaviourComponentFactory
    /// </summary>
    public class ComponentFactoryStarterBehaviour : MonoBehaviour
    {
        private void Awake()
        {
            List<MethodInfo> methods = GetType().GetMethods(
                BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly).ToList();
            // DeclaredOnly excludes inherited methods, so in a subclass GetType() would no longer
            // find the SetBehaviourComponentFactory declared here.
            methods.AddRange(GetType().GetMethods(
                BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly));
            foreach (var method in methods)
            {
                var attributes = method.GetCustomAttributes(true);
                foreach (var attribute in attributes)
                {
                    if (attribute is FactorySetter)
                    {
                        // CreateDelegate throws ArgumentException unless the method is
                        // parameterless and returns void. A method that carries FactorySetter
                        // twice runs twice.
                        var action = Delegate.CreateDelegate(typeof(Action), this, method) as Action;
                        if (action != null)
                        {
                            action();
                        }
                    }
                }
            }
        }

        [FactorySetter]
        void SetBehaviourComponentFactory()
        {
            Debug.Log("Setting BehaviourComponentFactory");
            BehaviourComponentFactory.Instance = new VuforiaBehaviourComponentFactory();
        }

    }
}
