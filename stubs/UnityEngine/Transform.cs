// Stand-in for the Unity engine's Transform: position, rotation and scale in a parent hierarchy.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Where an object is; world values are composed through the parents.
    /// </summary>
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Transform parentTransform;

        public Vector3 localPosition = Vector3.zero;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value); }
        }

        public Transform root
        {
            get { return parentTransform == null ? this : parentTransform.root; }
        }

        public Vector3 lossyScale
        {
            get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); }
        }

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
            set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
            set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }

        /// <summary>
        /// The object's y axis in the world; setting it turns the object about z.
        /// </summary>
        public Vector3 up
        {
            get { return rotation * Vector3.up; }
            set
            {
                float angle = (float)(System.Math.Atan2(-value.x, value.y) * 180.0 / System.Math.PI);
                rotation = Quaternion.AngleAxis(angle, new Vector3(0, 0, 1));
            }
        }

        public Vector3 TransformPoint(Vector3 point)
        {
            return position + rotation * Vector3.Scale(lossyScale, point);
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 local = Quaternion.Inverse(rotation) * (point - position);
            Vector3 scale = lossyScale;
            return new Vector3(local.x / scale.x, local.y / scale.y, local.z / scale.z);
        }

        /// <summary>
        /// Moves along the object's own axes, as the engine's default Space.Self does.
        /// </summary>
        public void Translate(Vector3 translation)
        {
            position = position + rotation * translation;
        }

        public void Translate(float x, float y, float z)
        {
            Translate(new Vector3(x, y, z));
        }

        /// <summary>
        /// Keeps the world position and rotation, as assigning parent does in the engine.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            if (parentTransform != null)
            {
                gameObject.sceneState = root.gameObject.sceneState;
                parentTransform.children.Remove(this);
            }
            parentTransform = newParent;
            if (newParent != null)
            {
                newParent.children.Add(this);
            }
            position = worldPosition;
            rotation = worldRotation;
        }

        /// <summary>
        /// The direct child of that name, or null.
        /// </summary>
        public Transform Find(string name)
        {
            return children.Find(c => c.gameObject.name == name);
        }

        public Transform FindChild(string name)
        {
            return Find(name);
        }
    }
}
