using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    /// <summary>
    /// Does Unity's part for the game: registers the scenes, starts at the logo and carries out a
    /// person's typed commands (see README).
    /// </summary>
    public class GameConsole
    {
        /// <summary>
        /// The defaults give one fixed random seed, so a scripted session plays the same way each
        /// time. Each scene is registered under its name before the first load, which goes by that
        /// name.
        /// </summary>
        public GameConsole(string dataPath, int seed = 0)
        {
            Host.Reset();
            // One seed gives one random sequence. Two consoles built with the same seed draw the
            // same numbers.
            UnityEngine.Random.InitState(seed);
            Application.dataPath = dataPath;
            SysDatabase.Ensure(Path.Combine(dataPath, "StreamingAssets"), TitleScenes.SysDBName);
            Host.RegisterScene("Logo", TitleScenes.Logo);
            Host.RegisterScene("Start", TitleScenes.Start);
            Host.RegisterScene("NewGame", NewGameScene.Build);
            Host.RegisterScene("AF", ShopScene.Build);
            Host.LoadScene("Logo");
        }

        public bool Ended { get { return Host.QuitRequested; } }

        /// <summary>Carries out one command line and returns what it shows.</summary>
        public string Do(string line)
        {
            // Runs of spaces collapse, so "type Name  Ann   Lee" puts "Ann Lee" in the field.
            string[] parts = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // A blank or all-space line shows nothing and runs no frame.
            if (parts.Length == 0) return "";
            string rest(int from) { return string.Join(" ", parts.Skip(from)); }
            // A missing word throws IndexOutOfRangeException and a bad number throws
            // FormatException. Both become a message and the session goes on. Other exceptions are
            // not caught.
            try
            {
                switch (parts[0])
                {
                    case "show": return Show();
                    case "click": return Click(rest(1));
                    // With no text given, rest(2) is empty, so "type NAME" clears the field.
                    case "type": return WithField<InputField>(parts[1], f => f.text = rest(2));
                    case "pick": return WithField<Dropdown>(parts[1], d => d.value = int.Parse(parts[2]));
                    // The invariant culture makes "0.5" read the same on every machine.
                    case "slide": return WithField<Scrollbar>(parts[1], s => s.value = float.Parse(parts[2], CultureInfo.InvariantCulture));
                    case "drag": return Drag(parts[1], float.Parse(parts[2], CultureInfo.InvariantCulture), float.Parse(parts[3], CultureInfo.InvariantCulture));
                    // Each input is followed by one frame, so it takes effect before the next
                    // command.
                    case "key": Input.Press(parts[1]); Host.Frame(); return "";
                    // Any word but "right" presses button 0.
                    case "mouse": Input.Click(parts[1] == "right" ? 1 : 0); Host.Frame(); return "";
                    case "wait": Host.Run(float.Parse(parts[1], CultureInfo.InvariantCulture)); return "";
                    default: return "unknown command: " + parts[0] + "\n";
                }
            }
            catch (IndexOutOfRangeException) { return "missing argument for " + parts[0] + "\n"; }
            catch (FormatException) { return "bad number for " + parts[0] + "\n"; }
        }

        /// <summary>Ends the game as quitting does: the live components get OnApplicationQuit.</summary>
        public void End() { Host.SendQuit(); }

        /// <summary>The active object named NAME; NAME#N is the N-th of several that share a name (list rows).</summary>
        static GameObject Find(string name)
        {
            // The position must be above 0, so a name that starts with '#' is taken literally.
            int hash = name.LastIndexOf('#');
            // The N-th form is tried only when the whole name matches nothing, so an object really
            // named "Row#2" wins. "Row#2" is the second of the objects named "Row". If there are
            // fewer than N, the result is null.
            if (hash > 0 && int.TryParse(name.Substring(hash + 1), out int n) && n >= 1 && Host.FindAll(name).Count == 0)
                return Host.FindAll(name.Substring(0, hash)).Skip(n - 1).FirstOrDefault();
            return Host.FindAll(name).FirstOrDefault();
        }

        string Click(string name)
        {
            GameObject go = Find(name);
            if (go == null) return "no active object named " + name + "\n";
            Button b = go.GetComponent<Button>();
            if (b != null)
            {
                // A disabled or non-interactable button refuses, as it would on screen.
                if (!b.interactable || !b.enabled) return "refused: " + name + " is not interactable\n";
                b.onClick.Invoke();
            }
            else
                foreach (Component c in go.GetComponents<Component>()) Host.Send(c, "OnMouseDown");
            Host.Frame();
            return "";
        }

        string Drag(string name, float x, float y)
        {
            GameObject go = Find(name);
            if (go == null) return "no active object named " + name + "\n";
            // The pointer moves first, so the drag and the release below both happen at X,Y.
            Input.MoveMouse(new Vector3(x, y, 0));
            foreach (Component c in go.GetComponents<Component>()) Host.Send(c, "OnMouseDrag");
            Host.Frame();
            Host.Touch(go, new Vector3(x, y, 0));
            foreach (Component c in go.GetComponents<Component>()) Host.Send(c, "OnMouseUp");
            Host.Frame();
            return "";
        }

        string WithField<T>(string name, Action<T> act) where T : Component
        {
            GameObject go = Find(name);
            T field = go == null ? null : go.GetComponent<T>();
            if (field == null) return "no active " + typeof(T).Name + " named " + name + "\n";
            // Only Selectables can refuse. InputField, Dropdown and Scrollbar all are.
            if (field is Selectable s && !s.interactable) return "refused: " + name + " is not interactable\n";
            act(field);
            Host.Frame();
            return "";
        }

        /// <summary>Panels that the scene shows and hides by moving them (the builders add them).</summary>
        public static readonly HashSet<GameObject> MovedPanels = new HashSet<GameObject>();

        /// <summary>The scene's name and what a person would see, in the scene's order. Buttons
        /// without a label of their own are listed together on one line.</summary>
        public static string Show()
        {
            StringBuilder sb = new StringBuilder("scene: " + Host.SceneName + "\n");
            List<string> unlabelled = new List<string>();
            // Only roots are walked here. Describe recurses, so children follow in hierarchy
            // order.
            foreach (GameObject go in Host.LiveObjects().Where(g => g.transform.parent == null))
                Describe(go, sb, unlabelled);
            Flush(sb, unlabelled);
            return sb.ToString();
        }

        static void Flush(StringBuilder sb, List<string> unlabelled)
        {
            if (unlabelled.Count > 0) sb.Append("  [buttons] " + string.Join(", ", unlabelled) + "\n");
            unlabelled.Clear();
        }

        static void Describe(GameObject go, StringBuilder sb, List<string> unlabelled)
        {
            // A panel that the game shows by moving it on screen is out of view while moved up past
            // the screen's top edge.
            if (!go.activeInHierarchy || (MovedPanels.Contains(go) && go.transform.position.y >= Screen.height)) return;
            foreach (Component c in go.GetComponents<Component>())
            {
                string state = c is Button b && !b.interactable ? " (not interactable)" : "";
                // The Text search covers the object and its children, so a button with its own
                // Text counts as labelled.
                if (c is Button && go.GetComponentInChildren<Text>() == null) { unlabelled.Add(go.name + state); continue; }
                string line = c switch
                {
                    Text t when t.enabled && t.text != "" => go.name + ": " + t.text.Replace("\n", " / "),
                    Button => "[button] " + go.name + state,
                    Dropdown d => "[dropdown] " + go.name + ": " + d.value + " " + (d.value < d.options.Count ? d.options[d.value].text : "") +
                        " (" + string.Join(" | ", d.options.Select((o, i) => i + " " + o.text)) + ")",
                    InputField f => "[input] " + go.name + ": \"" + f.text + "\"",
                    Scrollbar s => "[scrollbar] " + go.name + ": " + s.value.ToString("0.##", CultureInfo.InvariantCulture),
                    _ => null
                };
                if (line == null) continue;
                // Flushing before every labelled line keeps unlabelled buttons in their place in
                // the order.
                Flush(sb, unlabelled);
                sb.Append("  " + line + "\n");
            }
            // An inactive or moved-away object returned above, so its whole subtree is skipped.
            foreach (Transform child in go.transform) Describe(child.gameObject, sb, unlabelled);
        }
    }
}
