// Part of the Unity stand-in: Transform, the place of a GameObject in the tree and in space (local values kept, world values derived).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        private Vector3 localPositionValue = Vector3.zero;
        private Quaternion localRotationValue = Quaternion.identity;
        private Vector3 localScaleValue = Vector3.one;

        internal Transform()
        {
        }

        public Vector3 localPosition
        {
            get { return localPositionValue; }
            set { localPositionValue = value; }
        }

        public Quaternion localRotation
        {
            get { return localRotationValue; }
            set { localRotationValue = value; }
        }

        public Vector3 localScale
        {
            get { return localScaleValue; }
            set { localScaleValue = value; }
        }

        public Vector3 position
        {
            get
            {
                if (parentTransform is null)
                {
                    return localPositionValue;
                }
                return parentTransform.position + parentTransform.rotation * Vector3.Scale(parentTransform.lossyScale, localPositionValue);
            }
            set
            {
                if (parentTransform is null)
                {
                    localPositionValue = value;
                    return;
                }
                var offset = Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
                localPositionValue = Divide(offset, parentTransform.lossyScale);
            }
        }

        public Quaternion rotation
        {
            get { return parentTransform is null ? localRotationValue : parentTransform.rotation * localRotationValue; }
            set { localRotationValue = parentTransform is null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }

        public Vector3 right
        {
            get { return rotation * new Vector3(1f, 0f, 0f); }
        }

        public Vector3 up
        {
            get { return rotation * Vector3.up; }
        }

        public Vector3 forward
        {
            get { return rotation * Vector3.forward; }
        }

        public Transform parent
        {
            get { return parentTransform; }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>
        /// Moves this transform to the end of its parent's children.
        /// </summary>
        public void SetAsLastSibling()
        {
            if (parentTransform is null)
            {
                return;
            }
            parentTransform.children.Remove(this);
            parentTransform.children.Add(this);
        }

        /// <summary>
        /// Moves under the parent (null: to the root), keeping the world position, rotation and scale.
        /// </summary>
        public void SetParent(Transform parent)
        {
            SetParent(parent, true);
        }

        /// <summary>
        /// Moves under the parent (null: to the root); with worldPositionStays false the local values
        /// stay as they are. Moving under an inactive parent deactivates, and the reverse. A transform
        /// cannot go under itself or its own children.
        /// </summary>
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (ReferenceEquals(parent, parentTransform))
            {
                return;
            }
            for (var ancestor = parent; ancestor is not null; ancestor = ancestor.parentTransform)
            {
                if (ReferenceEquals(ancestor, this))
                {
                    return;
                }
            }
            var worldPosition = position;
            var worldRotation = rotation;
            var worldScale = lossyScale;
            bool wasActive = gameObject.activeInHierarchy;

            Relink(parent);
            if (worldPositionStays)
            {
                position = worldPosition;
                rotation = worldRotation;
                localScaleValue = parent is null ? worldScale : Divide(worldScale, parent.lossyScale);
            }
            gameObject.RefreshActivation(wasActive);
        }

        /// <summary>
        /// Turns by the Euler angles, in degrees, about the local axes.
        /// </summary>
        public void Rotate(Vector3 eulerAngles)
        {
            localRotationValue = localRotationValue * Quaternion.Euler(eulerAngles);
        }

        internal Vector3 lossyScale
        {
            get { return parentTransform is null ? localScaleValue : Vector3.Scale(parentTransform.lossyScale, localScaleValue); }
        }

        /// <summary>
        /// Takes this transform out of its parent's children (or the scene's roots) and puts it under
        /// the new parent (or at the root), with no other change.
        /// </summary>
        internal void Relink(Transform parent)
        {
            Unlink();
            parentTransform = parent;
            if (parent is null)
            {
                Engine.roots.Add(gameObject);
            }
            else
            {
                parent.children.Add(this);
            }
        }

        internal void Unlink()
        {
            if (parentTransform is null)
            {
                Engine.roots.Remove(gameObject);
            }
            else
            {
                parentTransform.children.Remove(this);
            }
            parentTransform = null;
        }

        /// <summary>
        /// Hands this transform's place, children and local values to its replacement (the scene's roots
        /// list the GameObject, which stays).
        /// </summary>
        internal void MoveTo(Transform replacement)
        {
            replacement.parentTransform = parentTransform;
            if (parentTransform is not null)
            {
                var siblings = parentTransform.children;
                siblings[siblings.IndexOf(this)] = replacement;
            }
            replacement.children.AddRange(children);
            foreach (var child in children)
            {
                child.parentTransform = replacement;
            }
            children.Clear();
            replacement.localPositionValue = localPositionValue;
            replacement.localRotationValue = localRotationValue;
            replacement.localScaleValue = localScaleValue;
        }

        private static Vector3 Divide(Vector3 value, Vector3 scale)
        {
            return new Vector3(
                scale.x == 0f ? 0f : value.x / scale.x,
                scale.y == 0f ? 0f : value.y / scale.y,
                scale.z == 0f ? 0f : value.z / scale.z);
        }
    }
}
