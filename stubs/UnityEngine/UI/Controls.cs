// Stand-in for Unity's UnityEngine.UI controls (Button, Slider, InputField, Dropdown, ScrollRect): values and events
// as Unity keeps them; the host presses and types through Unity's own members (OnPointerClick, value, text). Not the game.
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour { }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
        /// <summary>
        /// Unity also ignores clicks that are not the left button or on a non-interactable button;
        /// this stub checks only isActiveAndEnabled.
        /// </summary>
        public void OnPointerClick(PointerEventData eventData) { if (isActiveAndEnabled) onClick.Invoke(); }
    }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }
        public SliderEvent onValueChanged = new SliderEvent();
        public float minValue, maxValue = 1f;
        float _value;
        public float value
        {
            get { return _value; }
            set
            {
                value = Mathf.Clamp(value, Mathf.Min(minValue, maxValue), Mathf.Max(minValue, maxValue));
                if (value == _value) return;
                _value = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class InputField : Selectable
    {
        public class OnChangeEvent : UnityEvent<string> { }
        public OnChangeEvent onValueChanged = new OnChangeEvent();
        string _text = "";
        public string text
        {
            get { return _text; }
            set
            {
                value = value ?? "";
                if (value == _text) return;
                _text = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class Dropdown : Selectable
    {
        /// <summary>
        /// The text argument is dropped in this stub, unlike Unity, which keeps it on the option.
        /// </summary>
        public class OptionData { public OptionData(string text) { } }
        public class DropdownEvent : UnityEvent<int> { }
        public List<OptionData> options = new List<OptionData>();
        public DropdownEvent onValueChanged = new DropdownEvent();
        int _value;
        public int value
        {
            get { return _value; }
            set
            {
                value = Mathf.Clamp(value, 0, Mathf.Max(0, options.Count - 1));
                if (value == _value) return;
                _value = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class ScrollRect : UIBehaviour { }
}
