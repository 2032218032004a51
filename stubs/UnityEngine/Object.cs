// Stand-in for the Unity engine: Object, the base of everything in a scene. A destroyed object
// equals null and is false as a bool; Instantiate copies a GameObject and its children.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        private string _name;

        public virtual string name
        {
            get { return _name; }
            set { _name = value; }
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = IsNull(a), bNull = IsNull(b);
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return !IsNull(o);
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : other == null && IsNull(this);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        private static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.destroyed;
        }

        /// <summary>
        /// Copies the original's GameObject with its children and components. Fields that point at
        /// objects inside the original point at their copies. Given a component, the copy's
        /// component is returned.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original is Component c ? c.gameObject : (GameObject)original;
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(source, null, map);
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var pair in map)
            {
                if (pair.Key is Component from && !(from is Transform))
                {
                    CopyFields(from, (Component)pair.Value, map);
                }
            }
            Engine.Added(copy);
            return map[original];
        }

        private static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name, source.transform.GetType());
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.activeSelfRaw = source.activeSelf;
            if (parent != null)
            {
                copy.transform.SetParent(parent, false);
            }
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component component in source.components)
            {
                if (!(component is Transform))
                {
                    var c = (Component)Activator.CreateInstance(component.GetType(), true);
                    copy.Attach(c);
                    map[component] = c;
                }
            }
            for (int i = 0; i < source.transform.childCount; i++)
            {
                CopyTree(source.transform.GetChild(i).gameObject, copy.transform, map);
            }
            return copy;
        }

        private static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type type = from.GetType(); type != typeof(Component); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Every instance field, private or not, is copied here, and lists and other
                    // reference values that are not Objects end up shared with the original;
                    // Unity's Instantiate copies only serialized fields and gives the copy its own
                    // lists.
                    field.SetValue(to, Remap(field.GetValue(from), map));
                }
            }
            if (to is Behaviour b)
            {
                b.awoken = false;
                b.started = false;
            }
        }

        private static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o)
            {
                return map.TryGetValue(o, out Object copy) ? copy : o;
            }
            if (value is Array array)
            {
                var result = (Array)array.Clone();
                for (int i = 0; i < result.Length; i++)
                {
                    if (result.GetValue(i) is Object element)
                    {
                        result.SetValue(Remap(element, map), i);
                    }
                }
                return result;
            }
            return value;
        }

        /// <summary>
        /// Takes effect at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            Engine.Destroy(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target is Component c ? c.gameObject : (GameObject)target;
            // A component or a child object marks its whole root as kept in this stub, unlike
            // Unity, which keeps only root objects and warns when given anything else.
            go.transform.root.gameObject.keptOnLoad = true;
        }
    }
}
