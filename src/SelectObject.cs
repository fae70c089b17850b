using UnityEngine;

/// <summary>
/// The selection marker that SceneControl can be given in the inspector.
/// </summary>
public class SelectObject : MonoBehaviour
{
}
