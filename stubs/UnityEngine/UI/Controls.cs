// Stand-in for the Unity engine: Slider, ScrollRect and InputField.
using System;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Slider : Selectable
    {
        [SerializeField] float m_MinValue;
        [SerializeField] float m_MaxValue = 1f;
        [SerializeField] protected float m_Value;

        public float minValue => m_MinValue;
        public float maxValue => m_MaxValue;

        public virtual float value
        {
            get => m_Value;
            set => Set(value);
        }

        protected virtual void Set(float input)
        {
            m_Value = Mathf.Clamp(input, Math.Min(m_MinValue, m_MaxValue), Math.Max(m_MinValue, m_MaxValue));
        }
    }

    /// <summary>
    /// Holds the scroll state. The content's anchoredPosition is the scroll offset: y grows as the view
    /// moves down the content (0 at the top), x shrinks as it moves right (0 at the left).
    /// </summary>
    public class ScrollRect : UIBehaviour
    {
        [SerializeField] RectTransform m_Content;
        [SerializeField] RectTransform m_Viewport;

        public RectTransform content { get => m_Content; set => m_Content = value; }
        public RectTransform viewport { get => m_Viewport; set => m_Viewport = value; }

        protected RectTransform viewRect => m_Viewport != null ? m_Viewport : (RectTransform)transform;

        /// <summary>No inertia here: nothing moves the content but the calls below.</summary>
        public virtual void StopMovement() { }

        protected virtual void SetContentAnchoredPosition(Vector2 position)
        {
            if (m_Content == null) return;
            m_Content.anchoredPosition = position;
        }

        protected virtual void LateUpdate() { }
    }
}

namespace UnityEngine.UI
{
    /// <summary>A text field, shown through its text component: while focused it takes the typed characters, and Return ends the edit.</summary>
    public class InputField : Selectable, ISubmitHandler
    {
        /// <summary>Unity's passes the text; the view binds methods without arguments.</summary>
        [Serializable]
        public class SubmitEvent : UnityEngine.Events.UnityEvent { }

        [SerializeField] Text m_TextComponent;
        [SerializeField] string m_Text = string.Empty;
        [SerializeField] SubmitEvent m_OnEndEdit = new SubmitEvent();

        public string text
        {
            get => m_Text;
            set
            {
                m_Text = value ?? string.Empty;
                if (m_TextComponent != null) m_TextComponent.text = m_Text;
            }
        }

        protected virtual void LateUpdate()
        {
            if (Input.inputString.Length > 0 && EventSystem.current != null && EventSystem.current.currentSelectedGameObject == gameObject)
                text += Input.inputString;
        }

        public virtual void OnSubmit(BaseEventData eventData) => m_OnEndEdit.Invoke();
    }
}
