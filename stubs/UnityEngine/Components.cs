// Stand-in for the Unity engine: built-in components and assets. Nothing renders or plays:
// sprites and audio clips are blank placeholders, and each component only keeps its state.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>A blank placeholder picture with a name.</summary>
    public class Sprite : Object
    {
        public readonly string name;
        /// <summary>
        /// Unity makes sprites through Sprite.Create and gives them no public constructor; here any
        /// name makes a blank sprite.
        /// </summary>
        public Sprite(string name) { this.name = name; }
        public override string ToString() { return name; }
    }

    public class MaterialPropertyBlock
    {
        internal readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public void SetFloat(string name, float value) { values[name] = value; }
        public void SetColor(string name, Color value) { values[name] = value; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public int sortingOrder;
        public int sortingLayerID;
        public string sortingLayerName = "Default";
        MaterialPropertyBlock block = new MaterialPropertyBlock();
        public void GetPropertyBlock(MaterialPropertyBlock dest)
        {
            dest.values.Clear();
            foreach (KeyValuePair<string, object> p in block.values) dest.values[p.Key] = p.Value;
        }
        public void SetPropertyBlock(MaterialPropertyBlock source)
        {
            block = new MaterialPropertyBlock();
            foreach (KeyValuePair<string, object> p in source.values) block.values[p.Key] = p.Value;
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public bool isPlaying { get; private set; }
        public int timesPlayed { get; private set; }
        /// <summary>
        /// isPlaying stays true until Pause, since no clip runs; in Unity it turns false when the
        /// clip ends.
        /// </summary>
        public void Play() { isPlaying = true; timesPlayed++; }
        public void Pause() { isPlaying = false; }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { return bools.TryGetValue(name, out bool v) && v; }
    }

    public class ParticleSystem : Component
    {
        public bool isStopped { get; private set; }
        public void Stop() { isStopped = true; }
    }

    public class Collider2D : Behaviour { }
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class Collision2D
    {
        readonly GameObject other;
        public Collision2D(GameObject other) { this.other = other; }
        public GameObject gameObject { get { return other; } }
        public Transform transform { get { return other.transform; } }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public static Camera main
        {
            get
            {
                // Unity returns the first enabled camera tagged MainCamera; this ignores whether
                // the Camera component is enabled.
                foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
                {
                    Camera c = go.GetComponent<Camera>();
                    if (c != null) return c;
                }
                return null;
            }
        }
        /// <summary>The screen and the world share one coordinate system here.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 p) { return p; }
    }
}
