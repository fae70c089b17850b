// Stand-in for FingerGestures' gesture recognizer components: each one sends its gesture's message
// (OnTap, OnDrag, OnSwipe) to its own game object when FingerGestures recognizes the host's touch.
using UnityEngine;

public class TapRecognizer : MonoBehaviour
{
}

public class DragRecognizer : MonoBehaviour
{
}

public class SwipeRecognizer : MonoBehaviour
{
}
