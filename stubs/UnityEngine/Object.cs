// Stand-in for the Unity engine: the object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour). Only what the game's scripts call, plus what the player needs to build scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class MissingReferenceException : Exception
    {
        public MissingReferenceException(string message) : base(message) { }
    }

    public class Object
    {
        internal bool destroyed;

        internal void CheckAlive()
        {
            if (destroyed) throw new MissingReferenceException("The object of type " + GetType().Name + " has been destroyed but you are still trying to access it.");
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
        public override bool Equals(object o) { return o is Object ob ? this == ob : (o == null && destroyed); }
        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>
        /// Destroying a component here queues its whole GameObject for destruction, unlike Unity,
        /// where Destroy on a component removes only that component.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (ReferenceEquals(obj, null)) return;
            GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
            if (go != null) Host.QueueDestroy(go);
        }
        public static void DestroyObject(Object obj) { Destroy(obj); }

        /// <summary>
        /// This stub clones only GameObjects, throwing ArgumentException for anything else, and it
        /// ignores the rotation argument. Unity copies any Object and sets the clone's rotation.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject go = original as GameObject;
            if (go == null) throw new ArgumentException("Instantiate needs a GameObject");
            go.CheckAlive();
            GameObject clone = Host.Clone(go);
            clone.transform.SetParentQuiet(null);
            clone.transform.position = position;
            Host.Activate(clone);
            return clone;
        }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)Instantiate((Object)original, position, rotation);
        }
    }

    public sealed class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        internal bool active = true;
        internal bool asset;
        internal readonly List<Component> components = new List<Component>();
        internal readonly int serial;
        Transform _transform;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            serial = Host.NextSerial();
            // Every GameObject gets a RectTransform in this stub, unlike Unity, where a plain new
            // GameObject gets a Transform.
            _transform = new RectTransform();
            _transform.Attach(this);
            components.Add(_transform);
            Host.Register(this);
        }

        public Transform transform { get { CheckAlive(); return _transform; } }
        public bool activeSelf { get { CheckAlive(); return active; } }
        public bool activeInHierarchy
        {
            get
            {
                if (destroyed) return false;
                for (Transform t = _transform; t != null; t = t.parentInternal)
                    if (!t.gameObject.active) return false;
                return true;
            }
        }
        internal bool IsAsset
        {
            get
            {
                for (Transform t = _transform; t != null; t = t.parentInternal)
                    if (t.gameObject.asset) return true;
                return false;
            }
        }
        internal bool Live { get { return !destroyed && !IsAsset && activeInHierarchy; } }

        public void SetActive(bool value)
        {
            CheckAlive();
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            bool now = activeInHierarchy;
            if (IsAsset || Host.Building) return;
            if (!was && now) Host.Activate(this);
            else if (was && !now) Host.Deactivate(this);
        }

        public T GetComponent<T>()
        {
            CheckAlive();
            foreach (Component c in components)
                if (c is T t) return t;
            return default(T);
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            CheckAlive();
            return _transform.FindInChildren<T>(includeInactive);
        }

        public T[] GetComponents<T>()
        {
            CheckAlive();
            return components.OfType<T>().ToArray();
        }

        public T AddComponent<T>() where T : Component
        {
            CheckAlive();
            T c = (T)Activator.CreateInstance(typeof(T), true);
            Serialized(c);
            c.Attach(this);
            components.Add(c);
            if (!Host.Building && !IsAsset && activeInHierarchy) Host.Wake(c);
            return c;
        }

        /// <summary>As Unity's serializer leaves them: public lists, arrays and strings are never null.</summary>
        internal static void Serialized(Component c)
        {
            foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (f.IsInitOnly || f.GetValue(c) != null) continue;
                Type t = f.FieldType;
                if (t == typeof(string)) f.SetValue(c, "");
                else if (t.IsArray && t.GetArrayRank() == 1 && !t.GetElementType().IsArray) f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
                else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) && !t.GetGenericArguments()[0].IsGenericType) f.SetValue(c, Activator.CreateInstance(t));
            }
        }

        /// <summary>
        /// Any tag is accepted here, and one that no object carries gives an empty array, unlike
        /// Unity, which throws for a tag not defined in the project.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Host.LiveObjects().Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
        }

        public override string ToString() { return name; }
    }

    public class Component : Object
    {
        GameObject _gameObject;
        internal bool awoken;
        internal bool started;

        internal void Attach(GameObject go) { _gameObject = go; }
        internal GameObject owner { get { return _gameObject; } }

        public GameObject gameObject { get { CheckAlive(); return _gameObject; } }
        public Transform transform { get { CheckAlive(); return _gameObject.transform; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parentInternal)
            {
                if (!t.gameObject.activeInHierarchy) continue;
                T found = t.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return default(T);
        }
    }

    public class Behaviour : Component
    {
        bool _enabled = true;
        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                GameObject go = owner;
                if (go == null || Host.Building || go.IsAsset || !go.activeInHierarchy) return;
                if (value) { if (!awoken) Host.Wake(this); else Host.Send(this, "OnEnable"); }
                else Host.Send(this, "OnDisable");
            }
        }
    }

    public class Coroutine : YieldInstruction
    {
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal MonoBehaviour owner;
        internal object waiting;
        internal float resumeAt;
        internal bool done;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine co = new Coroutine { owner = this };
            co.stack.Push(routine);
            if (owner == null || !owner.activeInHierarchy)
            {
                // This stub reports the inactive-object case through Debug.Log, which is silent by
                // default, where Unity logs it as an error.
                Debug.Log("Coroutine couldn't be started because the the game object '" + owner?.name + "' is inactive!");
                co.done = true;
                return co;
            }
            Host.coroutines.Add(co);
            Host.Advance(co);
            return co;
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine co in Host.coroutines)
                if (co.owner == this) co.done = true;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ExecuteInEditMode : Attribute { }
}
