// Stand-in for the Unity engine: GameObject. Find and FindWithTag see active scene objects only;
// prefabs that the host holds are out of the scene.
using System;
using System.Collections.Generic;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfRaw = true;
        internal bool keptOnLoad;
        internal bool isPrefab;
        private readonly Transform _transform;

        /// <summary>
        /// Any string can be stored as the tag here, unlike Unity, which throws when the tag set on
        /// a GameObject is not defined in the project.
        /// </summary>
        public string tag = "Untagged";
        public int layer;

        public GameObject(string name) : this(name, typeof(Transform))
        {
        }

        /// <summary>
        /// Pass typeof(RectTransform) for an object of a canvas that is turned through its
        /// RectTransform.
        /// </summary>
        public GameObject(string name, Type transformType)
        {
            this.name = name;
            _transform = (Transform)Activator.CreateInstance(transformType, true);
            Attach(_transform);
            Engine.Register(this);
        }

        public Transform transform
        {
            get { return _transform; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return activeSelfRaw; }
        }

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = _transform; t != null; t = t.parent)
                {
                    if (!t.gameObject.activeSelfRaw)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (activeSelfRaw == value)
            {
                return;
            }
            bool wasActive = activeInHierarchy;
            activeSelfRaw = value;
            if (wasActive != activeInHierarchy)
            {
                Engine.ActiveChanged(this, value);
            }
        }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type, true);
            Attach(component);
            Engine.ComponentAdded(component);
            return component;
        }

        /// <summary>
        /// Null when the object has no component of that type.
        /// </summary>
        public T GetComponent<T>() where T : class
        {
            foreach (Component component in components)
            {
                if (component is T found && !component.destroyed)
                {
                    return found;
                }
            }
            return null;
        }

        public T[] GetComponents<T>() where T : class
        {
            var found = new List<T>();
            foreach (Component component in components)
            {
                if (component is T c && !component.destroyed)
                {
                    found.Add(c);
                }
            }
            return found.ToArray();
        }

        public void SendMessage(string methodName)
        {
            SendMessage(methodName, null);
        }

        public void SendMessage(string methodName, object value)
        {
            foreach (Component component in components.ToArray())
            {
                if (component is Behaviour behaviour)
                {
                    Engine.Call(behaviour, methodName, value);
                }
            }
        }

        /// <summary>
        /// By name, or by a path such as "A/B" that ends at the object.
        /// </summary>
        public static GameObject Find(string name)
        {
            string[] path = name.Split('/');
            foreach (GameObject go in Engine.Objects)
            {
                if (go.activeInHierarchy && Matches(go.transform, path))
                {
                    return go;
                }
            }
            return null;
        }

        private static bool Matches(Transform t, string[] path)
        {
            for (int i = path.Length - 1; i >= 0; i--, t = t.parent)
            {
                if (t == null || t.name != path[i])
                {
                    return false;
                }
            }
            return true;
        }

        public static GameObject FindWithTag(string tag)
        {
            foreach (GameObject go in Engine.Objects)
            {
                // A tag that is not defined simply matches nothing and gives null in this stub,
                // unlike Unity, where FindWithTag throws for such a tag.
                if (go.tag == tag && go.activeInHierarchy)
                {
                    return go;
                }
            }
            return null;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return FindWithTag(tag);
        }
    }
}
