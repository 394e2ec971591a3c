// Stand-in for the Unity engine: the engine loop that the player drives. It holds the live
// objects, runs the messages (Awake, OnEnable, Start, Update, OnDisable, OnApplicationQuit) by
// reflection, steps coroutines, destroys objects at the end of a frame and loads scenes through
// the builders the player registered. Time runs on a fixed frame step.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public const float FrameStep = 0.02f;
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<GameObject> toDestroy = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static int serial;
        static string pendingScene;
        static AsyncOperation pendingAsync;

        public static bool Building { get; private set; }
        public static string SceneName { get; private set; }
        public static bool QuitRequested { get; private set; }
        public static readonly List<string> Errors = new List<string>();

        internal static int NextSerial() { return ++serial; }
        internal static void Register(GameObject go) { objects.Add(go); }

        public static void RegisterScene(string name, Action build) { scenes[name] = build; }

        static readonly Dictionary<Type, int> executionOrder = new Dictionary<Type, int>();
        /// <summary>Script execution order, as the project settings give it: lower runs first.</summary>
        public static void SetExecutionOrder(Type type, int order) { executionOrder[type] = order; }
        static int Order(Component c) { return executionOrder.TryGetValue(c.GetType(), out int o) ? o : 0; }

        /// <summary>Marks a built object as a prefab template: it is not part of the scene.</summary>
        public static GameObject Prefab(GameObject go) { go.asset = true; return go; }

        public static IEnumerable<GameObject> LiveObjects()
        {
            return objects.Where(g => !g.destroyed && !g.IsAsset).ToList();
        }

        /// <summary>Every active object of the scene named n, in creation order.</summary>
        public static List<GameObject> FindAll(string n)
        {
            return LiveObjects().Where(g => g.name == n && g.activeInHierarchy).ToList();
        }

        public static void LoadScene(string name)
        {
            // An unknown scene name throws here; Unity instead logs an error and loads nothing.
            if (!scenes.ContainsKey(name)) throw new ArgumentException("No scene named " + name);
            foreach (GameObject go in LiveObjects())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components.ToArray())
                        if (c is Behaviour b && b.enabled && c.awoken) Send(c, "OnDisable");
            // Objects are only flagged destroyed: no OnDestroy message is ever sent here, whereas
            // Unity sends OnDestroy to each object it unloads or destroys.
            foreach (GameObject go in objects) Kill(go);
            objects.Clear();
            coroutines.Clear();
            toDestroy.Clear();
            pendingScene = null;
            pendingAsync = null;
            SceneName = name;
            Building = true;
            try { scenes[name](); }
            finally { Building = false; }
            List<Component> all = new List<Component>();
            foreach (GameObject go in objects.ToList())
                if (go.transform.parentInternal == null && !go.IsAsset) Collect(go, all);
            foreach (Component c in all.OrderBy(Order))
                if (!c.destroyed && c.owner.activeInHierarchy) Wake(c);
        }

        static void Collect(GameObject go, List<Component> all)
        {
            if (!go.active) return;
            all.AddRange(go.components);
            foreach (Transform child in go.transform.children) Collect(child.owner, all);
        }

        internal static void RequestScene(string name) { pendingScene = name; }
        internal static AsyncOperation RequestSceneAsync(string name)
        {
            pendingAsync = new AsyncOperation(name);
            return pendingAsync;
        }

        /// <summary>Runs one frame: Start, Update, coroutines, then the end-of-frame work.</summary>
        public static void Frame()
        {
            List<Component> live = new List<Component>();
            foreach (GameObject go in LiveObjects())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (c is MonoBehaviour m && m.enabled && c.awoken) live.Add(c);
            live = live.OrderBy(Order).ToList();
            foreach (Component c in live)
                if (!c.started && !c.destroyed && c.owner.activeInHierarchy && ((Behaviour)c).enabled) { c.started = true; Send(c, "Start"); }
            foreach (Component c in live)
                if (c.started && !c.owner.destroyed && c.owner.activeInHierarchy && ((Behaviour)c).enabled) Send(c, "Update");
            Time.time += Time.deltaTime;
            foreach (Coroutine co in coroutines.ToList())
            {
                if (co.done) continue;
                if (co.waiting is WaitForSeconds && Time.time + 1e-4f < co.resumeAt) continue;
                if (co.waiting is Coroutine inner && !inner.done) continue;
                Advance(co);
            }
            coroutines.RemoveAll(c => c.done);
            if (pendingAsync != null) pendingAsync.Step();
            EndOfFrame();
            Input.Clear();
        }

        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / FrameStep);
            for (int i = 0; i < frames && !QuitRequested; i++) Frame();
        }

        /// <summary>Destroys what was queued and loads a requested scene; the player calls it after a command.</summary>
        public static void EndOfFrame()
        {
            while (toDestroy.Count > 0)
            {
                GameObject go = toDestroy[0];
                toDestroy.RemoveAt(0);
                if (go.destroyed) continue;
                if (go.activeInHierarchy && !go.IsAsset) Deactivate(go);
                go.transform.SetParentQuiet(null);
                MarkDestroyed(go.transform);
            }
            if (pendingAsync != null && pendingAsync.ready) { string n = pendingAsync.scene; pendingAsync.isDone = true; LoadScene(n); }
            else if (pendingScene != null) LoadScene(pendingScene);
            if (QuitRequested) SendQuit();
        }

        static void MarkDestroyed(Transform t)
        {
            foreach (Transform c in t.children.ToArray()) MarkDestroyed(c);
            GameObject go = t.owner;
            Kill(go);
            foreach (Coroutine co in coroutines) if (go.components.Contains(co.owner)) co.done = true;
            objects.Remove(go);
        }

        static void Kill(GameObject go)
        {
            go.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
        }

        internal static void QueueDestroy(GameObject go)
        {
            if (go.IsAsset) { go.asset = false; MarkDestroyed(go.transform); return; }
            if (!toDestroy.Contains(go)) toDestroy.Add(go);
        }

        internal static void RequestQuit() { QuitRequested = true; }

        static bool quitSent;
        /// <summary>Sends OnApplicationQuit to every live component, once.</summary>
        public static void SendQuit()
        {
            QuitRequested = true;
            if (quitSent) return;
            quitSent = true;
            foreach (GameObject go in LiveObjects())
                foreach (Component c in go.components.ToArray())
                    Send(c, "OnApplicationQuit");
        }

        /// <summary>Starts anew: no scene, time at zero, no input, no errors (tests start here).</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects) Kill(go);
            objects.Clear(); coroutines.Clear(); toDestroy.Clear(); Errors.Clear();
            pendingScene = null; pendingAsync = null; SceneName = null;
            QuitRequested = false; quitSent = false;
            Time.time = 0; Time.timeScale = 1;
            Input.Clear();
        }

        // ---- lifecycle ----

        internal static void Activate(GameObject go)
        {
            if (go.destroyed || !go.activeInHierarchy || go.IsAsset) return;
            foreach (Component c in go.components.ToArray())
            {
                if (go.destroyed || !go.activeInHierarchy) return;
                Wake(c);
            }
            foreach (Transform child in go.transform.children.ToArray())
                if (child.owner.active) Activate(child.owner);
        }

        internal static void Wake(Component c)
        {
            if (!c.awoken) { c.awoken = true; Send(c, "Awake"); }
            if (c is Behaviour b && b.enabled && c.owner.activeInHierarchy) Send(c, "OnEnable");
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (c is Behaviour b && b.enabled && c.awoken) Send(c, "OnDisable");
                if (c is MonoBehaviour m) m.StopAllCoroutines();
            }
            foreach (Transform child in go.transform.children.ToArray())
                if (child.owner.active) Deactivate(child.owner);
        }

        /// <summary>Calls a message method (any visibility, no arguments) if the component has one.</summary>
        public static void Send(Component c, string message, params object[] args)
        {
            MethodInfo m = FindMessage(c.GetType(), message, args.Length);
            if (m == null) return;
            try { m.Invoke(c, args); }
            catch (TargetInvocationException e) { LogError(e.InnerException); }
        }

        static MethodInfo FindMessage(Type t, string name, int argc)
        {
            if (messages.TryGetValue((t, name + argc), out MethodInfo found)) return found;
            for (Type k = t; k != null && k != typeof(MonoBehaviour) && k != typeof(Behaviour) && k != typeof(Component); k = k.BaseType)
            {
                found = k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(mi => mi.Name == name && mi.GetParameters().Length == argc);
                if (found != null) break;
            }
            messages[(t, name + argc)] = found;
            return found;
        }

        /// <summary>
        /// A drop at a point: the dragged object gets OnCollisionStay2D for each other object whose
        /// enabled BoxCollider2D holds the point (no physics runs here).
        /// </summary>
        public static void Touch(GameObject dragged, Vector3 point)
        {
            foreach (GameObject other in LiveObjects())
            {
                BoxCollider2D box = other.GetComponent<BoxCollider2D>();
                if (other == dragged || !other.activeInHierarchy || box == null || !box.enabled) continue;
                Vector3 p = other.transform.position;
                if (Math.Abs(point.x - p.x) > box.size.x / 2 || Math.Abs(point.y - p.y) > box.size.y / 2) continue;
                foreach (Component c in dragged.GetComponents<Component>()) Send(c, "OnCollisionStay2D", new Collision2D(other));
            }
        }

        public static void LogError(Exception e)
        {
            Errors.Add(e.ToString());
            Console.Error.WriteLine("[error] " + e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
        }

        // ---- coroutines ----

        internal static void Advance(Coroutine co)
        {
            co.waiting = null;
            while (!co.done)
            {
                if (co.stack.Count == 0) { co.done = true; return; }
                IEnumerator top = co.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { LogError(e); co.done = true; return; }
                if (co.done) return;
                if (!more) { co.stack.Pop(); continue; }
                object y = top.Current;
                if (y is WaitForSeconds w) { co.waiting = w; co.resumeAt = Time.time + w.seconds; return; }
                if (y is Coroutine inner) { if (inner.done) continue; co.waiting = inner; return; }
                if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
                // Anything else, including WaitForEndOfFrame, WaitForFixedUpdate or an
                // AsyncOperation, resumes on the next frame; Unity waits for the end of the
                // current frame, the physics step or the operation to finish.
                co.waiting = y; // null or anything else: next frame
                return;
            }
        }

        // ---- Instantiate ----

        internal static GameObject Clone(GameObject original)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject root = CloneTree(original, null, map);
            root.name = original.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Component src)
                    CopyFields(src, (Component)pair.Value, map);
            return root;
        }

        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            bool building = Building;
            GameObject go = new GameObject(src.name) { tag = src.tag, active = src.active };
            map[src] = go;
            map[src.transform] = go.transform;
            if (parent != null) go.transform.SetParentQuiet(parent);
            foreach (Component c in src.components)
            {
                if (c is Transform) continue;
                Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.Attach(go);
                go.components.Add(n);
                map[c] = n;
            }
            foreach (Transform child in src.transform.children)
                if (!child.owner.destroyed) CloneTree(child.owner, go.transform, map);
            return go;
        }

        static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            bool engineType;
            for (Type t = src.GetType(); t != null && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
            {
                engineType = t.Namespace != null && t.Namespace.StartsWith("UnityEngine");
                // For game types only public fields are copied, whatever their serialization: a
                // private [SerializeField] field keeps the value its constructor gives, and a
                // public [NonSerialized] or dictionary field is carried over, while Unity's
                // Instantiate copies serialized fields only.
                BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly | (engineType ? BindingFlags.NonPublic : 0);
                foreach (FieldInfo f in t.GetFields(flags))
                {
                    if (f.IsInitOnly && !engineType) continue;
                    if (f.Name == "awoken" || f.Name == "started" || f.Name == "parentInternal" || f.Name == "children") continue;
                    f.SetValue(dst, Remap(f.GetValue(src), map));
                }
            }
            if (src is Transform st)
            {
                Transform dt = (Transform)dst;
                dt.localPosition = st.localPosition;
            }
        }

        internal static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value == null) return null;
            if (value is Object o) return map.TryGetValue(o, out Object m) ? m : o;
            if (value is Delegate d) return RemapDelegate(d, map);
            Type t = value.GetType();
            if (t.IsArray)
            {
                Array a = (Array)value;
                Array copy = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
                return copy;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)value;
                IList copy = (IList)Activator.CreateInstance(t);
                foreach (object item in list) copy.Add(Remap(item, map));
                return copy;
            }
            if (value is ICloneableForHost c) return c.CloneFor(map);
            // Any other reference value, such as an instance of a [Serializable] class, is shared
            // by the original and the clone; Unity's Instantiate gives the clone its own
            // serialized copy.
            return value;
        }

        /// <summary>
        /// Delegate fields are carried over, with targets inside the copied tree swapped for their
        /// clones; Unity does not serialize delegates, so its Instantiate does not copy them.
        /// </summary>
        static Delegate RemapDelegate(Delegate d, Dictionary<Object, Object> map)
        {
            Delegate result = null;
            foreach (Delegate part in d.GetInvocationList())
            {
                Delegate p = part;
                if (part.Target is Object o && map.TryGetValue(o, out Object m))
                    p = Delegate.CreateDelegate(part.GetType(), m, part.Method);
                result = Delegate.Combine(result, p);
            }
            return result;
        }
    }

    internal interface ICloneableForHost
    {
        object CloneFor(Dictionary<Object, Object> map);
    }
}
