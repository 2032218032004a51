// Stand-in for the Unity engine: Transform and RectTransform. Positions and rotations are kept
// local to the parent; scale is not modelled.
using System.Collections.Generic;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public enum Space
    {
        World,
        Self
    }

    public class Transform : Component
    {
        private Transform _parent;
        private readonly List<Transform> _children = new List<Transform>();

        public Vector3 localPosition = Vector3.zero;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent
        {
            get { return _parent; }
            set { SetParent(value, true); }
        }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 position = this.position;
            Quaternion rotation = this.rotation;
            if (_parent != null)
            {
                _parent._children.Remove(this);
            }
            _parent = newParent;
            if (newParent != null)
            {
                newParent._children.Add(this);
                if (newParent.root.gameObject.isPrefab)
                {
                    Engine.Prefab(gameObject);
                    gameObject.isPrefab = false;
                }
            }
            if (worldPositionStays)
            {
                this.position = position;
                this.rotation = rotation;
            }
        }

        public int childCount
        {
            get { return _children.Count; }
        }

        /// <summary>
        /// An index out of range throws List's ArgumentOutOfRangeException in this stub, where
        /// Unity throws UnityException.
        /// </summary>
        public Transform GetChild(int index)
        {
            return _children[index];
        }

        public Transform root
        {
            get { return _parent == null ? this : _parent.root; }
        }

        /// <summary>
        /// Finds a child by name or by a path such as "A/B", inactive children included; null
        /// when there is none.
        /// </summary>
        public Transform FindChild(string path)
        {
            Transform current = this;
            foreach (string part in path.Split('/'))
            {
                Transform next = null;
                foreach (Transform child in current._children)
                {
                    if (child.name == part && !child.destroyed)
                    {
                        next = child;
                        break;
                    }
                }
                if (next == null)
                {
                    return null;
                }
                current = next;
            }
            return current;
        }

        public Vector3 position
        {
            get { return _parent == null ? localPosition : _parent.position + _parent.rotation * localPosition; }
            set { localPosition = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * (value - _parent.position); }
        }

        public Quaternion rotation
        {
            get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
            set { localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public Vector3 localEulerAngles
        {
            get { return localRotation.eulerAngles; }
            set { localRotation = Quaternion.Euler(value); }
        }

        public Vector3 forward
        {
            get { return rotation * Vector3.forward; }
        }

        public Vector3 up
        {
            get { return rotation * Vector3.up; }
        }

        public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo)
        {
            Quaternion turn = Quaternion.Euler(xAngle, yAngle, zAngle);
            if (relativeTo == Space.World)
            {
                rotation = turn * rotation;
            }
            else
            {
                localRotation = localRotation * turn;
            }
        }
    }

    /// <summary>
    /// Empty in this stub: Unity's RectTransform adds anchors, pivot, size and rect, and none of
    /// them exist here.
    /// </summary>
    public sealed class RectTransform : Transform
    {
    }
}
