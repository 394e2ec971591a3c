// Stand-in for the Unity engine: UnityEvent and the drag interfaces (UnityEngine.Events,
// UnityEngine.EventSystems). Listeners whose target is an object of a cloned tree follow the clone.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent : ICloneableForHost
    {
        List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void RemoveAllListeners() { listeners.Clear(); }
        public int Count { get { return listeners.Count; } }
        public void Invoke()
        {
            foreach (UnityAction a in listeners.ToArray())
            {
                try { a(); }
                catch (System.Exception e) { Host.LogError(e); }
            }
        }
        /// <summary>
        /// Every listener, including those added with AddListener, is copied and retargeted into
        /// the clone; Unity's Instantiate carries only persistent listeners set in the Inspector,
        /// so runtime listeners would not follow a copy.
        /// </summary>
        object ICloneableForHost.CloneFor(Dictionary<Object, Object> map)
        {
            UnityEvent copy = (UnityEvent)System.Activator.CreateInstance(GetType());
            foreach (UnityAction a in listeners) copy.listeners.Add((UnityAction)Host.Remap(a, map));
            return copy;
        }
    }

    public class UnityEvent<T0> : ICloneableForHost
    {
        List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) { listeners.Add(call); }
        public void Invoke(T0 arg)
        {
            foreach (UnityAction<T0> a in listeners.ToArray())
            {
                try { a(arg); }
                catch (System.Exception e) { Host.LogError(e); }
            }
        }
        object ICloneableForHost.CloneFor(Dictionary<Object, Object> map)
        {
            UnityEvent<T0> copy = (UnityEvent<T0>)System.Activator.CreateInstance(GetType());
            foreach (UnityAction<T0> a in listeners) copy.listeners.Add((UnityAction<T0>)Host.Remap(a, map));
            return copy;
        }
    }
}

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }

    public class PointerEventData
    {
        public Vector2 position { get; set; }
    }
}
