// Stand-in for Unity UI's Selectable, Button, InputField, Slider and Scrollbar: a Button's click calls
// onClick; a pressed or Select()ed Selectable becomes the EventSystem's selection (an InputField's focus).
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class Selectable : MonoBehaviour, IPointerDownHandler
    {
        public bool interactable = true;

        public virtual void Select()
        {
            if (EventSystem.current == null) return;
            EventSystem.current.selected = gameObject;
        }

        public virtual void OnPointerDown(PointerEventData eventData)
        {
            if (isActiveAndEnabled && interactable) Select();
        }

        void OnDisable()
        {
            if (EventSystem.current != null && EventSystem.current.selected == gameObject) EventSystem.current.selected = null;
        }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (!isActiveAndEnabled || !interactable) return;
            onClick.Invoke();
        }
    }

    public class InputField : Selectable
    {
        public enum CharacterValidation { None = 0, Integer = 1, Decimal = 2 }

        string textValue = "";
        public CharacterValidation characterValidation;
        public TouchScreenKeyboardType keyboardType;

        /// <summary>Never null; with a validation set, the characters it refuses are dropped, as when typed.</summary>
        public string text
        {
            get { return textValue; }
            set
            {
                value = value ?? "";
                if (characterValidation == CharacterValidation.None) { textValue = value; return; }
                textValue = "";
                foreach (char c in value)
                    if (Accepts(c)) textValue += c;
            }
        }

        bool Accepts(char c)
        {
            if (c >= '0' && c <= '9') return true;
            if (c == '-') return textValue.Length == 0;
            return c == '.' && characterValidation == CharacterValidation.Decimal && !textValue.Contains(".");
        }

        /// <summary>True while this field is the selection (it was selected or pressed last) and can take input.</summary>
        public bool isFocused
        {
            get { return isActiveAndEnabled && interactable && EventSystem.current != null && EventSystem.current.selected == gameObject; }
        }
    }

    public class Slider : Selectable
    {
        float valueValue;
        /// <summary>Kept between 0 and 1.</summary>
        public float value { get { return valueValue; } set { valueValue = Mathf.Clamp01(value); } }
    }

    public class Scrollbar : Selectable
    {
        float valueValue;
        /// <summary>Kept between 0 and 1.</summary>
        public float value { get { return valueValue; } set { valueValue = Mathf.Clamp01(value); } }
    }
}
