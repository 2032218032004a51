// Stand-in for the Unity engine: Component, Behaviour, MonoBehaviour with its coroutines, and the
// SerializeField attribute.
using System;
using System.Collections;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public string tag
        {
            get { return gameObject.tag; }
            set { gameObject.tag = value; }
        }

        public T GetComponent<T>() where T : class
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        internal bool awoken;
        internal bool started;
        private bool _enabled = true;

        /// <summary>
        /// Turning a behaviour on or off sends OnEnable or OnDisable while its object is active.
        /// </summary>
        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value)
                {
                    return;
                }
                _enabled = value;
                Engine.EnabledChanged(this);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine((IEnumerator)Engine.Call(this, methodName, null));
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Engine.StartCoroutine(this, routine);
        }
    }

    /// <summary>
    /// This Coroutine is empty, so yielding it inside another coroutine only waits one frame. In
    /// Unity, yielding a Coroutine waits until that coroutine has ended.
    /// </summary>
    public sealed class Coroutine
    {
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }
}
