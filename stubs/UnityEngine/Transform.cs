// Stand-in for the Unity engine's Transform, not the engine itself: a place in the hierarchy with a local
// position and rotation; a child moves and turns with its parent.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Transform : Component
    {
        Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        /// <summary>Setting the parent keeps the world position and rotation.</summary>
        public Transform parent
        {
            get { return parentT; }
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                Place(value, p, r);
                position = p;
                rotation = r;
                gameObject.Sync();
            }
        }

        internal void Place(Transform parent, Vector3 local, Quaternion localTurn)
        {
            parentT?.children.Remove(this);
            parentT = parent;
            parent?.children.Add(this);
            localPosition = local;
            localRotation = localTurn;
        }

        public Vector3 position
        {
            get { return parentT == null ? localPosition : parentT.position + parentT.rotation * localPosition; }
            set { localPosition = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * (value - parentT.position); }
        }

        public Quaternion rotation
        {
            get { return parentT == null ? localRotation : parentT.rotation * localRotation; }
            set { localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
        }

        /// <summary>Moves along the object's own axes.</summary>
        public void Translate(Vector3 translation)
        {
            position = position + rotation * translation;
        }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion turn = Quaternion.AngleAxis(angle, axis);
            position = point + turn * (position - point);
            rotation = turn * rotation;
        }

        /// <summary>A direct child by name.</summary>
        public Transform FindChild(string name) => children.Find(c => c.gameObject.name == name);
    }
}
