// Stand-in for the copying inside Unity's Object.Instantiate: clones a game object's whole hierarchy
// with its components and their field values, as a scene object, then wakes it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    /// <summary>
    /// What is copied, as Unity's serializer copies it:
    /// - each game object: name (the root gets "(Clone)"), tag, layer, active flag, children in order;
    /// - each Transform: local position, rotation and scale; a RectTransform also its own fields
    ///   (sizeDelta, pivot);
    /// - each component, in the same order: for a game script (a type outside this assembly) its
    ///   public instance fields of a type Unity serializes (primitives, enums, strings, Objects,
    ///   structs, [Serializable] classes, arrays and List&lt;T&gt; of these), the others keep what
    ///   the script's constructor gives; for an engine stand-in (a type in this assembly) every
    ///   instance field declared below Component, plus Behaviour.enabled; the engine's own
    ///   bookkeeping (ids, owner, awoken, started, Transform's parent and children) is not copied.
    /// A reference to an Object inside the cloned hierarchy becomes the reference to its clone;
    /// other references are kept. Arrays, lists, dictionaries and the engine's own plain data
    /// objects are copied, never shared; delegates aimed at a cloned Object are aimed at its clone.
    /// The clone is a scene object. Awake/OnEnable run after every field is in place, for the
    /// objects active in hierarchy. Without a parent the clone keeps the source's world position,
    /// rotation and scale; with one it keeps the source's local values under that parent.
    /// </summary>
    internal static class Cloner
    {
        static readonly Assembly engine = typeof(Object).Assembly;
        const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly MethodInfo memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        sealed class Clones
        {
            public readonly Dictionary<Object, Object> objects = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            public readonly Dictionary<object, object> data = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            public readonly List<KeyValuePair<Component, Component>> components = new List<KeyValuePair<Component, Component>>();
        }

        internal static GameObject Clone(GameObject source, Transform parent)
        {
            GameObject root = null;
            Engine.Build(() =>
            {
                var clones = new Clones();
                root = CopyObject(source, null, clones);
                root.name = source.name + "(Clone)";
                foreach (var pair in clones.components) CopyFields(pair.Key, pair.Value, clones);
                Transform from = source.transform, to = root.transform;
                if (parent == null)
                {
                    to.localPosition = from.position;
                    to.localRotation = from.rotation;
                    to.localScale = from.lossyScale;
                }
                else to.SetParent(parent, false);
            });
            return root;
        }

        /// <summary>The game object, its transform and components (fields not yet copied), and its children.</summary>
        static GameObject CopyObject(GameObject source, Transform parent, Clones clones)
        {
            Transform from = source.transform;
            var to = (Transform)Activator.CreateInstance(from.GetType(), true);
            var copy = new GameObject(source.name, to);
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.activeSelfValue = source.activeSelfValue;
            to.localPosition = from.localPosition;
            to.localRotation = from.localRotation;
            to.localScale = from.localScale;
            if (parent != null)
            {
                to.parentValue = parent;
                parent.children.Add(to);
            }
            clones.objects[source] = copy;
            clones.objects[from] = to;
            clones.components.Add(new KeyValuePair<Component, Component>(from, to));
            foreach (Component c in source.components.ToArray())
            {
                if (ReferenceEquals(c, from)) continue;
                var made = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.AttachComponent(made, false);
                if (c is Behaviour b) ((Behaviour)made).enabled = b.enabled;
                clones.objects[c] = made;
                clones.components.Add(new KeyValuePair<Component, Component>(c, made));
            }
            foreach (Transform child in from.children.ToArray()) CopyObject(child.gameObject, to, clones);
            return copy;
        }

        static void CopyFields(Component from, Component to, Clones clones)
        {
            for (Type t = from.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
            {
                if (t == typeof(Behaviour) || t == typeof(MonoBehaviour) || t == typeof(Transform)) continue;
                bool engineType = t.Assembly == engine;
                foreach (FieldInfo f in t.GetFields(Declared))
                {
                    if (!engineType && !Serialized(f)) continue;
                    f.SetValue(to, CopyValue(f.GetValue(from), clones));
                }
            }
        }

        /// <summary>A field of a game script that Unity's serializer would carry over.</summary>
        static bool Serialized(FieldInfo f)
        {
            return f.IsPublic && !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && SerializedType(f.FieldType, true);
        }

        static bool SerializedType(Type t, bool container)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t.IsValueType) return true;
            if (typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return container && t.GetArrayRank() == 1 && SerializedType(t.GetElementType(), false);
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
                return container && SerializedType(t.GetGenericArguments()[0], false);
            return t.IsClass && !t.IsAbstract && !typeof(Delegate).IsAssignableFrom(t) && DataType(t);
        }

        /// <summary>A plain data class that is copied with its owner: the engine's own, or a game's [Serializable] one.</summary>
        static bool DataType(Type t)
        {
            if (t.IsDefined(typeof(CompilerGeneratedAttribute), false)) return false;
            if (t.Assembly == engine) return true;
            string assembly = t.Assembly.GetName().Name;
            return t.IsDefined(typeof(SerializableAttribute), false)
                && !assembly.StartsWith("System") && assembly != "mscorlib" && assembly != "netstandard";
        }

        static object CopyValue(object value, Clones clones)
        {
            if (value == null) return null;
            if (value is Object o) return clones.objects.TryGetValue(o, out Object clone) ? clone : o;
            Type t = value.GetType();
            if (t.IsValueType || value is string || value is MemberInfo) return value;
            if (clones.data.TryGetValue(value, out object done)) return done;
            if (value is Delegate d) return CopyDelegate(d, clones);
            if (value is Array array && array.Rank == 1)
            {
                var copy = (Array)array.Clone();
                clones.data[value] = copy;
                for (int i = 0; i < copy.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), clones), i);
                return copy;
            }
            if (value is IDictionary dictionary && t.GetConstructor(Type.EmptyTypes) != null)
            {
                var copy = (IDictionary)Activator.CreateInstance(t);
                clones.data[value] = copy;
                foreach (DictionaryEntry e in dictionary) copy[CopyValue(e.Key, clones)] = CopyValue(e.Value, clones);
                return copy;
            }
            if (value is IList list && t.GetConstructor(Type.EmptyTypes) != null)
            {
                var copy = (IList)Activator.CreateInstance(t);
                clones.data[value] = copy;
                foreach (object item in list) copy.Add(CopyValue(item, clones));
                return copy;
            }
            if (!DataType(t)) return value;
            object data = memberwiseClone.Invoke(value, null);
            clones.data[value] = data;
            for (Type c = t; c != null && c != typeof(object); c = c.BaseType)
                foreach (FieldInfo f in c.GetFields(Declared))
                    f.SetValue(data, CopyValue(f.GetValue(value), clones));
            return data;
        }

        static Delegate CopyDelegate(Delegate d, Clones clones)
        {
            Delegate result = null;
            foreach (Delegate one in d.GetInvocationList())
            {
                Delegate copy = one;
                if (one.Target is Object target && clones.objects.TryGetValue(target, out Object clone))
                    copy = Delegate.CreateDelegate(one.GetType(), clone, one.Method);
                result = Delegate.Combine(result, copy);
            }
            clones.data[d] = result;
            return result;
        }
    }
}
