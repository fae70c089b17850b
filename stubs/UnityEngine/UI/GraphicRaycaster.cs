// Stand-in for Unity UI's GraphicRaycaster: a canvas's raycaster hits the object the host points at
// when that object is a UI graphic on this canvas.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(Canvas))]
    public class GraphicRaycaster : MonoBehaviour
    {
        public void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
        {
            GameObject hit = EventSystem.PointerHit();
            if (hit == null) return;
            for (Transform t = hit.transform; t != null; t = t.parent)
                if (t == transform) { resultAppendList.Add(new RaycastResult()); return; }
        }
    }
}
