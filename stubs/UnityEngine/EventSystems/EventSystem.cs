// Stand-in for Unity's EventSystem: the current one is the last enabled; its raycasts hit the object
// the host's command points at (Physics.pointerTarget) when that object is a live UI graphic.
using System.Collections.Generic;
using UnityEngine.UI;

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        static readonly List<EventSystem> enabledSystems = new List<EventSystem>();
        /// <summary>The selected object: the Selectable last pressed or Select()ed.</summary>
        internal GameObject selected;

        public static EventSystem current { get; set; }

        void OnEnable()
        {
            enabledSystems.Remove(this);
            enabledSystems.Add(this);
            current = this;
        }

        void OnDisable()
        {
            enabledSystems.Remove(this);
            enabledSystems.RemoveAll(s => s == null);
            if (current == this) current = enabledSystems.Count > 0 ? enabledSystems[enabledSystems.Count - 1] : null;
        }

        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            GameObject hit = PointerHit();
            if (hit != null) raycastResults.Add(new RaycastResult());
        }

        /// <summary>The object the host points at, if it is active and has an enabled Graphic; else null.</summary>
        internal static GameObject PointerHit()
        {
            GameObject target = Physics.pointerTarget;
            if (target == null || !target.activeInHierarchy) return null;
            foreach (Graphic g in target.GetComponents<Graphic>())
                if (g.enabled) return target;
            return null;
        }
    }
}
