// Stand-in for Unity's Input and Physics.Raycast: the host presses keys and points at objects;
// a key is down for one frame and up the next, a touch begins on the frame it is made.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        Escape = 27, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, Menu = 319,
        JoystickButton0 = 330
    }
    public enum TouchScreenKeyboardType { Default = 0, NumberPad = 4 }
    public enum TouchPhase { Began }

    public struct Touch
    {
        public TouchPhase phase;
    }

    public static class Input
    {
        static readonly List<KeyCode> pressed = new List<KeyCode>();
        static readonly List<KeyCode> down = new List<KeyCode>(), up = new List<KeyCode>();
        static readonly List<Touch> touches = new List<Touch>();
        static bool pendingMouse, mouseDown;
        static Vector2 pendingPosition;

        /// <summary>The pointer's screen position, where the host's last click or touch was.</summary>
        public static Vector3 mousePosition { get; set; }

        /// <summary>The host presses a key: down on the next frame, released a frame later.</summary>
        public static void PressKey(KeyCode key) { pressed.Add(key); }
        /// <summary>The host touches the screen at a point: mouse button 0 and a touch begin on the next frame.</summary>
        public static void Touch(Vector2 screenPosition) { pendingMouse = true; pendingPosition = screenPosition; }

        internal static void NewFrame()
        {
            up.Clear();
            up.AddRange(down);
            down.Clear();
            down.AddRange(pressed);
            pressed.Clear();
            touches.Clear();
            mouseDown = pendingMouse;
            if (pendingMouse)
            {
                mousePosition = pendingPosition;
                touches.Add(new Touch { phase = TouchPhase.Began });
            }
            pendingMouse = false;
        }

        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
        public static bool anyKeyDown { get { return down.Count > 0 || mouseDown; } }
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
        public static int touchCount { get { return touches.Count; } }
        public static Touch GetTouch(int index) { return touches[index]; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public static class Physics
    {
        /// <summary>The object the host's command points at; a ray hits its collider, as nothing is rendered.</summary>
        public static GameObject pointerTarget;

        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            Collider c = pointerTarget == null ? null : pointerTarget.GetComponent<Collider>();
            if (c == null || !c.enabled || !pointerTarget.activeInHierarchy) return false;
            hitInfo.collider = c;
            return true;
        }
    }
}
