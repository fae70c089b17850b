// Stand-in for Unity's colliders and rigidbodies (Collider, BoxCollider, Rigidbody, Collider2D,
// BoxCollider2D, Rigidbody2D, Collision2D). There is no physics simulation: 3D colliders only hold
// their settings (Physics.Raycast hits the host's pointer target); a BoxCollider2D whose box comes
// to overlap another's, one of the two with a Rigidbody2D, sends OnCollisionEnter2D to both objects.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size { get; set; } = Vector3.one;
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
