// Stand-in for UnityEngine (the engine): Transform, the hierarchy (parent, children, Find by relative path)
// and the local/world position, rotation and scale of an object.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Keeps each transform's parent, its ordered list of children and its local position, rotation
    /// and scale, and works out the world values by walking up the parents. Changing the parent
    /// unlinks the transform from the old parent's list and appends it to the new one. Unless told
    /// not to, it then resets the local values so the world position, rotation and scale stay the
    /// same. Here the world scale is just the local scales multiplied axis by axis.
    /// </summary>
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform _parent;
        Vector3 _localPosition;
        Quaternion _localRotation = Quaternion.identity;
        Vector3 _localScale = new Vector3(1, 1, 1);
        Vector3? _euler; // the local Euler angles last set, returned as set (as Unity's inspector shows them)

        internal Transform() { }

        // Setting the parent keeps the world position, rotation and scale, as in Unity.
        public Transform parent { get { return _parent; } set { SetParent(value); } }

        public void SetParent(Transform parent, bool worldPositionStays = true)
        {
            Vector3 pos = position, scale = lossyScale;
            Quaternion rot = rotation;
            Unlink();
            _parent = parent;
            if (parent != null) parent.children.Add(this);
            if (!worldPositionStays) return;
            position = pos;
            rotation = rot;
            Vector3 ps = parent != null ? parent.lossyScale : new Vector3(1, 1, 1);
            _localScale = new Vector3(scale.x / ps.x, scale.y / ps.y, scale.z / ps.z);
        }

        internal void Unlink()
        {
            if (_parent != null) _parent.children.Remove(this);
            _parent = null;
        }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        // "a/b/c" relative to this transform; null when a step is missing.
        public Transform Find(string name)
        {
            Transform t = this;
            foreach (string part in name.Split('/'))
            {
                t = t.children.Find(c => c.name == part);
                if (t == null) return null;
            }
            return t;
        }

        public Transform FindChild(string name) { return Find(name); }

        public Vector3 localPosition { get { return _localPosition; } set { _localPosition = value; } }
        public Vector3 localScale { get { return _localScale; } set { _localScale = value; } }

        public Quaternion localRotation
        {
            get { return _localRotation; }
            set { _localRotation = value; _euler = null; }
        }

        public Vector3 localEulerAngles
        {
            get { return _euler ?? _localRotation.eulerAngles; }
            set { _localRotation = Quaternion.Euler(value); _euler = value; }
        }

        public Vector3 position
        {
            get { return _parent == null ? _localPosition : _parent.TransformPoint(_localPosition); }
            set { _localPosition = _parent == null ? value : _parent.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return _parent == null ? _localRotation : _parent.rotation * _localRotation; }
            set { localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            get { return _parent == null ? localEulerAngles : rotation.eulerAngles; }
            set { if (_parent == null) localEulerAngles = value; else rotation = Quaternion.Euler(value); }
        }

        public Vector3 lossyScale { get { return _parent == null ? _localScale : Vector3.Scale(_parent.lossyScale, _localScale); } }

        // Local point to world: scale, rotate, move, then the same up the parents.
        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 v = _localPosition + _localRotation * Vector3.Scale(_localScale, p);
            return _parent == null ? v : _parent.TransformPoint(v);
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            if (_parent != null) p = _parent.InverseTransformPoint(p);
            Vector3 v = Quaternion.Inverse(_localRotation) * (p - _localPosition);
            return new Vector3(v.x / _localScale.x, v.y / _localScale.y, v.z / _localScale.z);
        }
    }
}
