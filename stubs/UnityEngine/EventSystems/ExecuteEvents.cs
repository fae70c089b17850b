// Stand-in for Unity's ExecuteEvents and the input module's pointer handling: the host's click and
// drag on a UI object send pointer down, drag, up and click to the handlers up its hierarchy.
using System;
using UnityEngine.UI;

namespace UnityEngine.EventSystems
{
    public static class ExecuteEvents
    {
        const int DragSteps = 5;

        /// <summary>Host: the pointer clicks the object at its screen position: pointer down, up and click.</summary>
        public static void Click(GameObject go)
        {
            if (go == null || !go.activeInHierarchy) return;
            PointerEventData data = Press(go);
            ExecuteHierarchy<IPointerUpHandler>(go, "OnPointerUp", h => h.OnPointerUp(data));
            ExecuteHierarchy<IPointerClickHandler>(go, "OnPointerClick", h => h.OnPointerClick(data));
        }

        /// <summary>Host: the pointer presses the object now, moves by delta over the next 5 frames with a drag
        /// event each, and is released on the frame after (Input.mousePosition follows it).</summary>
        public static void Drag(GameObject go, Vector2 delta)
        {
            if (go == null || !go.activeInHierarchy) return;
            PointerEventData data = Press(go);
            Vector2 start = data.position;
            int step = 0;
            Action move = null;
            move = () =>
            {
                step++;
                if (step <= DragSteps)
                {
                    data.position = start + delta * (step / (float)DragSteps);
                    Input.mousePosition = data.position;
                    ExecuteHierarchy<IDragHandler>(go, "OnDrag", h => h.OnDrag(data));
                    return;
                }
                Engine.frameActions.Remove(move);
                ExecuteHierarchy<IPointerUpHandler>(go, "OnPointerUp", h => h.OnPointerUp(data));
            };
            Engine.frameActions.Add(move);
        }

        /// <summary>Points at the object (its position is its screen point, as on an overlay canvas), updates the
        /// selection as a press does, and sends pointer down.</summary>
        static PointerEventData Press(GameObject go)
        {
            Physics.pointerTarget = go;
            var data = new PointerEventData(EventSystem.current) { position = go.transform.position };
            Input.mousePosition = data.position;
            EventSystem system = EventSystem.current;
            if (system != null)
            {
                Selectable s = go.GetComponentInParent<Selectable>();
                if (s == null || s.gameObject != system.selected) system.selected = null;
            }
            ExecuteHierarchy<IPointerDownHandler>(go, "OnPointerDown", h => h.OnPointerDown(data));
            return data;
        }

        /// <summary>Sends the event to every live handler of that kind on the first object, from go up to the
        /// root, that has one; an exception in a handler is printed and the others still run.</summary>
        static void ExecuteHierarchy<T>(GameObject go, string message, Action<T> send)
            where T : IEventSystemHandler
        {
            for (Transform t = go == null ? null : go.transform; t != null; t = t.parent)
            {
                bool handled = false;
                foreach (T handler in t.gameObject.GetComponents<T>())
                {
                    if (handler is Behaviour b && !b.isActiveAndEnabled) continue;
                    handled = true;
                    Engine.Guard(handler.GetType().Name + "." + message, () => send(handler));
                }
                if (handled) return;
            }
        }
    }
}
