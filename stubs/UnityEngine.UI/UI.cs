// Stand-in for UnityEngine.UI and UnityEngine.EventSystems: the UI components the scripts bind,
// holding their values. Nothing is drawn; a text's preferred size comes from its length.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;

        public RectTransform rectTransform => (RectTransform)transform;
    }

    public class Image : Graphic
    {
        public Sprite sprite;

        public void SetNativeSize()
        {
            if (sprite != null) rectTransform.sizeDelta = new Vector2(sprite.textureRect.width, sprite.textureRect.height);
        }
    }

    public class Text : Graphic
    {
        public string text = "";

        /// <summary>
        /// In this stub width is 20 per character and height 40 per line; Unity measures the font's
        /// glyphs.
        /// </summary>
        public float preferredWidth => text.Length * 20;
        public float preferredHeight => text.Split('\n').Length * 40;
    }

    public struct SpriteState
    {
        public Sprite pressedSprite;
    }

    /// <summary>A click (OnPointerClick) runs the listeners while the button is interactable.</summary>
    public class Button : Behaviour, EventSystems.IPointerClickHandler
    {
        public bool interactable = true;
        public SpriteState spriteState;

        [NonSerialized] public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            readonly List<Action> m_Listeners = new List<Action>();

            public void AddListener(Action call) => m_Listeners.Add(call);
            public void Invoke() => m_Listeners.ForEach(call => call());
        }

        /// <summary>
        /// This stub ignores the event data and whether the button is active; Unity reacts only to
        /// a left click on an active, interactable button.
        /// </summary>
        public void OnPointerClick(EventSystems.PointerEventData eventData)
        {
            if (interactable) onClick.Invoke();
        }
    }

    /// <summary>
    /// A new text shows in the text component and runs the calls wired to onValueChanged.
    /// </summary>
    public class InputField : Behaviour
    {
        public Text textComponent;
        public OnChangeEvent onValueChanged = new OnChangeEvent();

        private string m_Text = "";

        public string text
        {
            get => m_Text;
            set
            {
                if (m_Text == value) return;
                m_Text = value;
                if (textComponent != null) textComponent.text = value;
                onValueChanged.Invoke();
            }
        }

        /// <summary>The calls wired in the editor: a script and its method without arguments.</summary>
        [Serializable]
        public class OnChangeEvent
        {
            private List<PersistentCall> m_Calls = new List<PersistentCall>();

            public void AddPersistentListener(MonoBehaviour target, string methodName) =>
                m_Calls.Add(new PersistentCall { m_Target = target, m_MethodName = methodName });

            internal void Invoke() => m_Calls.ForEach(call => call.m_Target.SendMessage(call.m_MethodName));
        }

        [Serializable]
        private class PersistentCall
        {
            public MonoBehaviour m_Target;
            public string m_MethodName;
        }
    }

    /// <summary>
    /// Empty in this stub; Unity's ScrollRect scrolls its content.
    /// </summary>
    public class ScrollRect : Behaviour
    {
    }

    public class VerticalLayoutGroup : Behaviour
    {
        public float spacing;
    }

    public class LayoutElement : Behaviour
    {
        public bool ignoreLayout;
    }

    public class AspectRatioFitter : Behaviour
    {
        public float aspectRatio = 1;
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}
