// Stand-in for FingerGestures' FingerGestures component: the finger and swipe-direction types, and the
// host's touches turned into the gestures that the recognizer components send to their game objects.
using System;
using System.Linq;
using UnityEngine;

public class FingerGestures : MonoBehaviour
{
    public enum SwipeDirection { Right, Left, Up, Down, UpRight, UpLeft, DownRight, DownLeft }

    public class Finger
    {
        internal Finger(int index) { Index = index; }
        public int Index { get; private set; }
    }

    /// <summary>About this many pixels of a drag are moved each frame.</summary>
    const float DragStep = 20f;

    /// <summary>
    /// The host taps the screen on an object (null: on nothing). The finger goes down on the next
    /// frame (Input.GetMouseButtonDown(0) and a Began touch) and lifts a frame later, when every
    /// active, enabled TapRecognizer sends OnTap(TapGesture) to its game object.
    /// </summary>
    public static void Tap(GameObject selection)
    {
        Press(selection);
        Later(2, () => Send<TapRecognizer>("OnTap", () => new TapGesture { Selection = selection, Fingers = OneFinger() }));
    }

    /// <summary>
    /// The host drags one finger from an object (null: from nothing) by delta screen pixels. The finger
    /// goes down on the next frame; a frame later every active, enabled DragRecognizer sends
    /// OnDrag(DragGesture) Started, then Updated once a frame, each moving DeltaMove about 20 px of the
    /// delta (TotalMove summing to it), then Ended.
    /// </summary>
    public static void Drag(GameObject selection, Vector2 delta)
    {
        Vector2 start = Press(selection);
        int steps = Mathf.Max(1, Mathf.CeilToInt(Mathf.Max(Mathf.Abs(delta.x), Mathf.Abs(delta.y)) / DragStep));
        Finger[] fingers = OneFinger();
        DragRecognizer[] recognizers = null;
        int frame = 0;
        Vector2 total = Vector2.zero;
        Action step = null;
        step = () =>
        {
            frame++;
            if (frame < 2) return;
            var gesture = new DragGesture { Selection = selection, Fingers = fingers, TotalMove = total };
            if (frame == 2)
            {
                recognizers = Live<DragRecognizer>();
                gesture.Phase = ContinuousGesturePhase.Started;
            }
            else if (frame - 2 <= steps)
            {
                Vector2 next = delta * ((frame - 2) / (float)steps);
                gesture.Phase = ContinuousGesturePhase.Updated;
                gesture.DeltaMove = next - total;
                gesture.TotalMove = total = next;
                Input.mousePosition = start + total;
            }
            else
            {
                gesture.Phase = ContinuousGesturePhase.Ended;
                Engine.frameActions.Remove(step);
            }
            foreach (DragRecognizer r in recognizers)
                if (r != null && r.isActiveAndEnabled) r.gameObject.SendMessage("OnDrag", gesture, SendMessageOptions.DontRequireReceiver);
        };
        Engine.frameActions.Add(step);
    }

    /// <summary>
    /// The host swipes one finger across the screen, on no object. The finger goes down on the next
    /// frame and lifts a frame later, when every active, enabled SwipeRecognizer sends
    /// OnSwipe(SwipeGesture) with the direction to its game object.
    /// </summary>
    public static void Swipe(SwipeDirection direction)
    {
        Press(null);
        Later(2, () => Send<SwipeRecognizer>("OnSwipe", () => new SwipeGesture { Direction = direction, Fingers = OneFinger() }));
    }

    /// <summary>The finger goes down at the screen's centre on the next frame, pointing at the selection.</summary>
    static Vector2 Press(GameObject selection)
    {
        var point = new Vector2(Screen.width / 2f, Screen.height / 2f);
        Physics.pointerTarget = selection;
        Input.Touch(point);
        return point;
    }

    static Finger[] OneFinger() { return new[] { new Finger(0) }; }

    static T[] Live<T>() where T : Behaviour
    {
        return FindObjectsOfType<T>().Where(r => r.enabled).ToArray();
    }

    static void Send<T>(string message, Func<Gesture> gesture) where T : Behaviour
    {
        foreach (T r in Live<T>())
            if (r != null && r.isActiveAndEnabled) r.gameObject.SendMessage(message, gesture(), SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>Runs the action on the given frame from now (1 = the next frame).</summary>
    static void Later(int frames, Action action)
    {
        int left = frames;
        Action wait = null;
        wait = () =>
        {
            if (--left > 0) return;
            Engine.frameActions.Remove(wait);
            action();
        };
        Engine.frameActions.Add(wait);
    }
}
