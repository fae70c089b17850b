// Stand-in for Unity's colliders and rigidbodies (Collider, BoxCollider, Rigidbody, Collider2D,
// BoxCollider2D, Rigidbody2D, Collision2D). There is no physics simulation: 3D colliders hold their
// settings (Physics.Raycast hits the host's pointer target), and a trigger BoxCollider whose box
// comes to overlap another BoxCollider's sends OnTriggerEnter to both objects; a BoxCollider2D whose
// box comes to overlap another's, one of the two with a Rigidbody2D, sends OnCollisionEnter2D to both.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
    }

    public class BoxCollider : Collider
    {
        /// <summary>Every pair of live boxes, one of them a trigger, that has come to overlap.</summary>
        static readonly Contacts<BoxCollider> contacts = new Contacts<BoxCollider>("OnTriggerEnter", c => c,
            c => c.enabled && c.gameObject.activeInHierarchy, (a, b) => (a.isTrigger || b.isTrigger) && Overlap(a.WorldBox(), b.WorldBox()));

        public Vector3 size { get; set; } = Vector3.one;

        void OnEnable() { contacts.Enable(this); }
        void OnDisable() { contacts.Disable(this); }

        /// <summary>The world box, axis-aligned: centred on the position, size scaled by lossyScale.</summary>
        Bounds WorldBox()
        {
            Vector3 s = Vector3.Scale(size, transform.lossyScale);
            return new Bounds(transform.position, new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z)));
        }

        static bool Overlap(Bounds a, Bounds b)
        {
            return a.min.x <= b.max.x && b.min.x <= a.max.x && a.min.y <= b.max.y && b.min.y <= a.max.y
                && a.min.z <= b.max.z && b.min.z <= a.max.z;
        }
    }

    /// <summary>The contacts of one kind of box: the awake boxes, the pairs touching, and a frame action,
    /// on while a box is awake, that sends `message` (with the other box as `argument` makes it) once
    /// to both objects of each pair of live boxes that has come to touch, until the two part again.</summary>
    sealed class Contacts<T> where T : Component
    {
        readonly List<T> awake = new List<T>();
        readonly HashSet<(T, T)> touching = new HashSet<(T, T)>();
        readonly string message;
        readonly Func<T, object> argument;
        readonly Func<T, bool> live;
        readonly Func<T, T, bool> touch;
        readonly Action check;

        public Contacts(string message, Func<T, object> argument, Func<T, bool> live, Func<T, T, bool> touch)
        {
            this.message = message;
            this.argument = argument;
            this.live = live;
            this.touch = touch;
            check = Check;
        }

        public void Enable(T box)
        {
            if (!Engine.frameActions.Contains(check))
            {
                awake.Clear();
                touching.Clear();
                Engine.frameActions.Add(check);
            }
            if (!awake.Contains(box)) awake.Add(box);
        }

        public void Disable(T box)
        {
            awake.Remove(box);
            touching.RemoveWhere(p => p.Item1 == (object)box || p.Item2 == (object)box);
            if (awake.Count == 0) Engine.frameActions.Remove(check);
        }

        void Check()
        {
            T[] boxes = awake.FindAll(c => c != null && live(c)).ToArray();
            var now = new List<(T, T)>();
            for (int i = 0; i < boxes.Length; i++)
                for (int j = i + 1; j < boxes.Length; j++)
                {
                    T a = boxes[i], b = boxes[j];
                    if (touch(a, b)) now.Add(a.GetInstanceID() < b.GetInstanceID() ? (a, b) : (b, a));
                }
            touching.RemoveWhere(p => !now.Contains(p));
            foreach (var pair in now)
            {
                if (!touching.Add(pair)) continue;
                T a = pair.Item1, b = pair.Item2;
                if (a == null || b == null || !live(a) || !live(b)) continue;
                a.gameObject.SendMessage(message, argument(b), SendMessageOptions.DontRequireReceiver);
                if (a != null && b != null)
                    b.gameObject.SendMessage(message, argument(a), SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    public sealed class Rigidbody : Component
    {
        public RigidbodyConstraints constraints { get; set; }
    }

    public sealed class Rigidbody2D : Component { }

    public class Collider2D : Behaviour
    {
        public Vector2 offset { get; set; }
    }

    public sealed class Collision2D
    {
        internal Collision2D(Collider2D other) { collider = other; }

        /// <summary>The other collider, its game object and transform.</summary>
        public Collider2D collider { get; private set; }
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
    }

    public sealed class BoxCollider2D : Collider2D
    {
        /// <summary>Every pair of live boxes, one of them with a Rigidbody2D, that has come to overlap.</summary>
        static readonly Contacts<BoxCollider2D> contacts = new Contacts<BoxCollider2D>("OnCollisionEnter2D", c => new Collision2D(c),
            c => c.isActiveAndEnabled, (a, b) => (a.GetComponentInParent<Rigidbody2D>() != null || b.GetComponentInParent<Rigidbody2D>() != null)
                && a.WorldBox().Overlaps(b.WorldBox()));

        public Vector2 size { get; set; } = Vector2.one;

        void OnEnable() { contacts.Enable(this); }
        void OnDisable() { contacts.Disable(this); }

        /// <summary>The world box: position plus offset, size scaled by lossyScale; a UI object with
        /// no size set takes its RectTransform's size.</summary>
        Rect WorldBox()
        {
            Vector3 scale = transform.lossyScale;
            Vector2 local = size;
            if (local == Vector2.zero && transform is RectTransform rt) local = rt.sizeDelta;
            float w = Mathf.Abs(local.x * scale.x), h = Mathf.Abs(local.y * scale.y);
            Vector3 p = transform.position;
            float cx = p.x + offset.x * scale.x, cy = p.y + offset.y * scale.y;
            return new Rect(cx - w / 2f, cy - h / 2f, w, h);
        }
    }
}
