// Stand-in for the Unity engine: Transform and RectTransform. Positions add up along the parent
// chain; scale and rotation are kept but do not move children (nothing renders).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform parentInternal;
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 local;
        public Vector3 localScale = Vector3.one;
        public Quaternion localRotation = Quaternion.identity;

        public Vector3 localPosition { get { return local; } set { local = value; } }
        public Vector3 position
        {
            get { return parentInternal == null ? local : parentInternal.position + local; }
            set { local = parentInternal == null ? value : value - parentInternal.position; }
        }

        public Transform parent
        {
            get { return parentInternal; }
            set { SetParent(value); }
        }

        public void SetParent(Transform p)
        {
            GameObject go = gameObject;
            bool was = go.activeInHierarchy;
            Vector3 world = position;
            SetParentQuiet(p);
            position = world;
            bool now = go.activeInHierarchy;
            if (Host.Building || go.IsAsset) return;
            if (!was && now) Host.Activate(go);
            else if (was && !now) Host.Deactivate(go);
        }

        internal void SetParentQuiet(Transform p)
        {
            if (parentInternal != null) parentInternal.children.Remove(this);
            parentInternal = p;
            if (p != null) p.children.Add(this);
        }

        /// <summary>
        /// Only an exact name among the direct children matches here, unlike Unity's Find, which
        /// also follows paths such as "a/b".
        /// </summary>
        public Transform FindChild(string n)
        {
            foreach (Transform c in children)
                if (!c.owner.destroyed && c.owner.name == n) return c;
            return null;
        }

        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

        public void Translate(Vector3 v) { local = local + v; }
        public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
        public void Rotate(float x, float y, float z) { localRotation = localRotation * Quaternion.Euler(x, y, z); }

        internal T FindInChildren<T>(bool includeInactive = false)
        {
            GameObject go = owner;
            if (go.destroyed || !(includeInactive || go.activeInHierarchy)) return default(T);
            T found = go.GetComponent<T>();
            if (found != null) return found;
            foreach (Transform c in children.ToArray())
            {
                T f = c.FindInChildren<T>(includeInactive);
                if (f != null) return f;
            }
            return default(T);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta = new Vector2(100, 100);
    }
}
