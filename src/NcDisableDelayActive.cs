/*
 * Declares an empty MonoBehaviour with no fields, methods or Unity messages.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


public class NcDisableDelayActive : MonoBehaviour
{
}
