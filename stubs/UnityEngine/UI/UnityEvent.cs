// Stand-in for Unity's UnityEvent and UnityAction (UnityEngine.Events): a list of listeners called in order.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        /// <summary>The listeners in the order they were added; a clone of a prefab re-binds them to its own components.</summary>
        internal readonly List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call) { calls.Add(call); }

        /// <summary>Calls every listener; one added or removed during the call takes effect from the next call.</summary>
        public void Invoke()
        {
            foreach (UnityAction call in calls.ToArray()) call();
        }
    }
}
