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
        static readonly List<BoxCollider> awake = new List<BoxCollider>();
        static readonly HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();
        static readonly Action check = CheckContacts;

        public Vector3 size { get; set; } = Vector3.one;

        void OnEnable()
        {
            if (!Engine.frameActions.Contains(check))
            {
                awake.Clear();
                touching.Clear();
                Engine.frameActions.Add(check);
            }
            if (!awake.Contains(this)) awake.Add(this);
        }

        void OnDisable()
        {
            awake.Remove(this);
            touching.RemoveWhere(p => p.Item1 == (object)this || p.Item2 == (object)this);
            if (awake.Count == 0) Engine.frameActions.Remove(check);
        }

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

        /// <summary>Each frame: every pair of live, enabled boxes, one of them a trigger, that has come to
        /// overlap sends OnTriggerEnter(the other collider) to both objects once, until the two part again.</summary>
        static void CheckContacts()
        {
            BoxCollider[] live = awake.FindAll(c => c != null && c.enabled && c.gameObject.activeInHierarchy).ToArray();
            var now = new List<(BoxCollider, BoxCollider)>();
            for (int i = 0; i < live.Length; i++)
                for (int j = i + 1; j < live.Length; j++)
                {
                    BoxCollider a = live[i], b = live[j];
                    if (!a.isTrigger && !b.isTrigger) continue;
                    if (!Overlap(a.WorldBox(), b.WorldBox())) continue;
                    now.Add(a.GetInstanceID() < b.GetInstanceID() ? (a, b) : (b, a));
                }
            touching.RemoveWhere(p => !now.Contains(p));
            foreach (var pair in now)
            {
                if (!touching.Add(pair)) continue;
                BoxCollider a = pair.Item1, b = pair.Item2;
                if (a == null || b == null) continue;
                a.gameObject.SendMessage("OnTriggerEnter", b, SendMessageOptions.DontRequireReceiver);
                if (a != null && b != null)
                    b.gameObject.SendMessage("OnTriggerEnter", a, SendMessageOptions.DontRequireReceiver);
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
        static readonly List<BoxCollider2D> awake = new List<BoxCollider2D>();
        static readonly HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();
        static readonly Action check = CheckContacts;

        public Vector2 size { get; set; } = Vector2.one;

        void OnEnable()
        {
            if (!Engine.frameActions.Contains(check))
            {
                awake.Clear();
                touching.Clear();
                Engine.frameActions.Add(check);
            }
            if (!awake.Contains(this)) awake.Add(this);
        }

        void OnDisable()
        {
            awake.Remove(this);
            touching.RemoveWhere(p => p.Item1 == (object)this || p.Item2 == (object)this);
            if (awake.Count == 0) Engine.frameActions.Remove(check);
        }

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

        /// <summary>Each frame: every pair of awake boxes that has come to overlap, one of them with a
        /// Rigidbody2D, gets OnCollisionEnter2D once, until the two part again.</summary>
        static void CheckContacts()
        {
            BoxCollider2D[] live = awake.FindAll(c => c != null && c.isActiveAndEnabled).ToArray();
            var now = new List<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < live.Length; i++)
                for (int j = i + 1; j < live.Length; j++)
                {
                    BoxCollider2D a = live[i], b = live[j];
                    if (a.GetComponentInParent<Rigidbody2D>() == null && b.GetComponentInParent<Rigidbody2D>() == null) continue;
                    if (!a.WorldBox().Overlaps(b.WorldBox())) continue;
                    now.Add(a.GetInstanceID() < b.GetInstanceID() ? (a, b) : (b, a));
                }
            touching.RemoveWhere(p => !now.Contains(p));
            foreach (var pair in now)
            {
                if (!touching.Add(pair)) continue;
                BoxCollider2D a = pair.Item1, b = pair.Item2;
                if (a == null || b == null || !a.isActiveAndEnabled || !b.isActiveAndEnabled) continue;
                a.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(b), SendMessageOptions.DontRequireReceiver);
                if (a != null && b != null)
                    b.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(a), SendMessageOptions.DontRequireReceiver);
            }
        }
    }
}
