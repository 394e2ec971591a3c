/*
 * Builds scene objects by name. Obj creates a GameObject and parents it, and the other helpers add
 * components on top, so each object carries the name passed in.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Player
{
    /// <summary>
    /// Small helpers the scene builders use to lay out objects, as a scene file would hold them.
    /// </summary>
    public static class SceneKit
    {
        public static GameObject Obj(string name, GameObject parent = null, bool active = true)
        {
            GameObject go = new GameObject(name);
            if (parent != null) go.transform.SetParent(parent.transform);
            // New GameObjects start active, so an object is deactivated only when asked.
            if (!active) go.SetActive(false);
            return go;
        }

        public static Text Label(string name, GameObject parent, string text = "")
        {
            Text t = Obj(name, parent).AddComponent<Text>();
            t.text = text;
            return t;
        }

        /// <summary>A button with its click handlers; label, when given, is its child Text.</summary>
        public static Button Btn(string name, GameObject parent, string label, params UnityAction[] handlers)
        {
            GameObject go = Obj(name, parent);
            go.AddComponent<Image>();
            Button b = go.AddComponent<Button>();
            // Handlers are added in argument order, so the first one passed runs first on a click.
            foreach (UnityAction h in handlers) b.onClick.AddListener(h);
            // With a null label no child Text is made, and ButtonText then finds nothing on that
            // button.
            if (label != null) Label(name + "Text", go, label);
            return b;
        }

        /// <summary>
        /// Looks up the child named after the button plus Text, for example NextButtonText under
        /// NextButton.
        /// </summary>
        public static Text ButtonText(Button b) { return b.transform.FindChild(b.gameObject.name + "Text").GetComponent<Text>(); }

        public static Sprite Blank(string name) { return new Sprite(name); }

        public static List<Sprite> Blanks(string prefix, int count)
        {
            List<Sprite> list = new List<Sprite>();
            // Names are prefix plus index: Blanks("pet", 3) gives pet0, pet1 and pet2, and a count
            // of 0 gives an empty list.
            for (int i = 0; i < count; i++) list.Add(Blank(prefix + i));
            return list;
        }

        public static AudioSource Audio(string name, GameObject parent)
        {
            return Obj(name, parent).AddComponent<AudioSource>();
        }
    }
}
