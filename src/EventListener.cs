using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Hands a pointer click on its object to onClick, with the clicked object.
/// </summary>
public class EventListener : MonoBehaviour, IPointerClickHandler
{
    public delegate void VoidDelegate(GameObject go);
    public VoidDelegate onClick;

    static public EventListener Get(GameObject go)
    {
        EventListener listener = go.GetComponent<EventListener>();
        if (listener == null)
        {
            listener = go.AddComponent<EventListener>();
        }
        return listener;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (onClick != null)
        {
            onClick(gameObject);
        }
    }
}
