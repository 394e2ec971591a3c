// Stand-in for the Unity engine: the UI components (UnityEngine.UI). They keep their state; the
// player reads it to show the screen and sets it for a person's clicks and typing.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        string shown = "";
        // As in Unity, a null text is kept as an empty one.
        public string text { get { return shown; } set { shown = value ?? ""; } }
        public int fontSize = 14;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
        public Image image { get { return GetComponent<Image>(); } }
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Dropdown : Selectable
    {
        public class OptionData
        {
            public string text;
            public OptionData() { }
            public OptionData(string text) { this.text = text; }
        }
        public class DropdownEvent : UnityEvent<int> { }

        public List<OptionData> options = new List<OptionData>();
        public DropdownEvent onValueChanged = new DropdownEvent();
        /// <summary>
        /// The caption is a plain string here, whereas Unity's Dropdown holds a Text component for
        /// it.
        /// </summary>
        public string captionText = "";
        int _value;
        public int value
        {
            get { return _value; }
            set
            {
                // Values outside the options are stored as given here, whereas Unity's Dropdown
                // clamps them to the option range.
                if (_value == value) return;
                _value = value;
                RefreshShownValue();
                onValueChanged.Invoke(value);
            }
        }
        public void RefreshShownValue()
        {
            captionText = _value >= 0 && _value < options.Count ? options[_value].text : "";
        }
    }

    public class Scrollbar : Selectable
    {
        public class ScrollEvent : UnityEvent<float> { }
        public ScrollEvent onValueChanged = new ScrollEvent();
        float _value;
        public float value
        {
            get { return _value; }
            set
            {
                float v = value < 0 ? 0 : value > 1 ? 1 : value;
                if (_value == v) return;
                _value = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    public class InputField : Selectable
    {
        public class OnChangeEvent : UnityEvent<string> { }
        public OnChangeEvent onValueChanged = new OnChangeEvent();
        string typed = "";
        // As in Unity, setting the text sends onValueChanged.
        public string text
        {
            get { return typed; }
            set
            {
                if (typed == (value ?? "")) return;
                typed = value ?? "";
                onValueChanged.Invoke(typed);
            }
        }
    }

    public class Shadow : Behaviour
    {
        public Vector2 effectDistance = new Vector2(1, -1);
    }

    public class Outline : Shadow { }
}
