// Stand-in for FingerGestures' gesture events: what a recognizer sends with OnTap, OnDrag and OnSwipe.
using UnityEngine;

public enum ContinuousGesturePhase { Started, Updated, Ended }

public abstract class Gesture
{
    /// <summary>The object under the finger when the gesture began; null if none.</summary>
    public GameObject Selection { get; internal set; }
    public FingerGestures.Finger[] Fingers { get; internal set; }
}

public class TapGesture : Gesture
{
}

public class DragGesture : Gesture
{
    public ContinuousGesturePhase Phase { get; internal set; }
    /// <summary>Screen pixels moved since the last frame's event.</summary>
    public Vector2 DeltaMove { get; internal set; }
    /// <summary>Screen pixels moved since the drag started.</summary>
    public Vector2 TotalMove { get; internal set; }
}

public class SwipeGesture : Gesture
{
    public FingerGestures.SwipeDirection Direction { get; internal set; }
}
