// Stand-in for UnityEngine.Transform and RectTransform: parent and children, local and world position,
// rotation and scale with real vector and quaternion math, Rotate, RotateAround, Translate, LookAt,
// direction vectors, GetChild (blank children made up on demand under a placeholder), SetParent, siblings.
// RectTransform keeps its offsets as plain values; its rect is the anchors' share of the parent's rect plus
// its size delta (there is no layout pass).
using System;
using System.Collections;
using System.Collections.Generic;
using StandIn;

namespace UnityEngine
{
    public enum Space { World, Self }

    public class Transform : Component, IEnumerable
    {
        [NonSerialized] internal Transform parentValue;
        [NonSerialized] internal List<Transform> childrenList = new List<Transform>();
        internal Vector3 localPositionValue;
        internal Quaternion localRotationValue = Quaternion.identity;
        internal Vector3 localScaleValue = Vector3.one;

        public Vector3 localPosition { get => localPositionValue; set => localPositionValue = value; }
        public Quaternion localRotation { get => localRotationValue; set => localRotationValue = value.normalized; }
        public Vector3 localScale { get => localScaleValue; set => localScaleValue = value; }

        public Transform parent { get => parentValue; set => SetParent(value, true); }
        public Transform root
        {
            get
            {
                var t = this;
                while (t.parentValue != null) t = t.parentValue;
                return t;
            }
        }
        public int childCount => ChildCountFor(0);

        public Vector3 position
        {
            get => parentValue == null ? localPositionValue : parentValue.TransformPoint(localPositionValue);
            set => localPositionValue = parentValue == null ? value : parentValue.InverseTransformPoint(value);
        }
        public Quaternion rotation
        {
            get => parentValue == null ? localRotationValue : (parentValue.rotation * localRotationValue).normalized;
            set => localRotationValue = (parentValue == null ? value : Quaternion.Inverse(parentValue.rotation) * value).normalized;
        }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 lossyScale => parentValue == null ? localScaleValue : Vector3.Scale(parentValue.lossyScale, localScaleValue);

        public Vector3 right => rotation * Vector3.right;
        public Vector3 up => rotation * Vector3.up;
        public Vector3 forward => rotation * Vector3.forward;

        public Vector3 TransformPoint(Vector3 p)
        {
            var local = localPositionValue + localRotationValue * Vector3.Scale(localScaleValue, p);
            return parentValue == null ? local : parentValue.TransformPoint(local);
        }
        public Vector3 InverseTransformPoint(Vector3 w)
        {
            var inParent = parentValue == null ? w : parentValue.InverseTransformPoint(w);
            var v = Quaternion.Inverse(localRotationValue) * (inParent - localPositionValue);
            return new Vector3(Div(v.x, localScaleValue.x), Div(v.y, localScaleValue.y), Div(v.z, localScaleValue.z));
        }
        static float Div(float a, float b) => b == 0 ? 0 : a / b;
        public Vector3 TransformDirection(Vector3 d) => rotation * d;

        public void Rotate(Vector3 eulers, Space relativeTo = Space.Self)
        {
            var q = Quaternion.Euler(eulers);
            if (relativeTo == Space.Self) localRotation = localRotationValue * q;
            else rotation = q * rotation;
        }
        public void Rotate(float x, float y, float z, Space relativeTo = Space.Self) => Rotate(new Vector3(x, y, z), relativeTo);
        public void Rotate(Vector3 axis, float angle, Space relativeTo = Space.Self)
        {
            if (relativeTo == Space.Self) localRotation = localRotationValue * Quaternion.AngleAxis(angle, axis);
            else rotation = Quaternion.AngleAxis(angle, axis) * rotation;
        }
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            var q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }
        public void Translate(Vector3 translation, Space relativeTo = Space.Self)
        {
            position += relativeTo == Space.Self ? TransformDirection(translation) : translation;
        }
        public void LookAt(Vector3 worldPosition)
        {
            var d = worldPosition - position;
            if (d.sqrMagnitude > 1e-12f) rotation = Quaternion.LookRotation(d, Vector3.up);
        }

        // A placeholder's missing layout: GetChild(i) makes blank children as needed.
        int ChildCountFor(int wanted)
        {
            if (owner != null && owner.lenient)
                while (childrenList.Count < wanted) Placeholders.BlankChild(this, "Child" + childrenList.Count);
            return childrenList.Count;
        }
        public Transform GetChild(int index)
        {
            // On a lenient placeholder, an index past the end makes blank children up to it
            // instead of throwing as Unity does; a negative index still throws.
            ChildCountFor(index + 1);
            if (index < 0 || index >= childrenList.Count) throw new UnityException("Transform child out of bounds");
            return childrenList[index];
        }

        public void SetParent(Transform p) => SetParent(p, true);
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == parentValue) return;
            Vector3 wp = position;
            Quaternion wr = rotation;
            Vector3 ws = lossyScale;
            bool wasActive = owner.activeInHierarchy;
            if (parentValue != null) parentValue.childrenList.Remove(this);
            else Engine.RemoveRoot(owner);
            parentValue = p;
            if (p != null)
            {
                p.childrenList.Add(this);
                if (owner.isAsset != p.owner.isAsset) Engine.SetAsset(owner, p.owner.isAsset);
            }
            else Engine.AddRoot(owner);
            if (worldPositionStays)
            {
                position = wp;
                rotation = wr;
                var ps = p == null ? Vector3.one : p.lossyScale;
                localScaleValue = new Vector3(Div(ws.x, ps.x), Div(ws.y, ps.y), Div(ws.z, ps.z));
            }
            bool isActive = owner.activeInHierarchy;
            if (wasActive != isActive) Engine.HierarchyActiveChanged(owner, isActive);
        }
        public void SetSiblingIndex(int index)
        {
            // A root is left where it is, whereas Unity also reorders root objects within their
            // scene.
            if (parentValue == null) return;
            var l = parentValue.childrenList;
            l.Remove(this);
            l.Insert(Math.Max(0, Math.Min(index, l.Count)), this);
        }
        public IEnumerator GetEnumerator() => new List<Transform>(childrenList).GetEnumerator();
    }

    public class RectTransform : Transform
    {
        public Vector2 offsetMin, offsetMax;
        /// <summary>
        /// Both anchors start at (0, 0); a RectTransform newly made in Unity anchors at (0.5, 0.5).
        /// </summary>
        public Vector2 anchorMin, anchorMax = new Vector2(0, 0), pivot = new Vector2(0.5f, 0.5f);
        public Vector2 sizeDelta
        {
            get => offsetMax - offsetMin;
            set
            {
                // Resizing keeps the midpoint of the offsets fixed, but Unity keeps the pivot's
                // anchored position, so the two part when the pivot is off centre. For example,
                // pivot (0, 0) with offsets (0,0)-(10,10) set to (20, 20) gives (-5,-5)-(15,15)
                // here but (0,0)-(20,20) in Unity.
                var c = (offsetMin + offsetMax) * 0.5f;
                offsetMin = c - value * 0.5f;
                offsetMax = c + value * 0.5f;
            }
        }
        /// <summary>The anchors' share of the parent's rect (a root is a canvas the size of the screen) plus sizeDelta.</summary>
        public Rect rect
        {
            get
            {
                var parentSize = parentValue is RectTransform p ? p.rect.size : new Vector2(Screen.width, Screen.height);
                var anchored = anchorMax - anchorMin;
                var size = new Vector2(parentSize.x * anchored.x, parentSize.y * anchored.y) + sizeDelta;
                return new Rect(-size.x * pivot.x, -size.y * pivot.y, size.x, size.y);
            }
        }
    }
}
