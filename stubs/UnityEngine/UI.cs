// Stand-in for the game engine's UI, events, event system and TextMeshPro text, written for this
// project: UI elements sit in screen pixels on a RectTransform, and the engine hands them presses and
// clicks. Nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase { }

    public class UnityEvent : UnityEventBase
    {
        readonly List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction call) => calls.Add(call);
        public void Invoke() { foreach (var call in calls.ToArray()) call(); }
    }
}

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public class PointerEventData { public Vector2 position; }
}

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
    }

    public class Image : Graphic { public Sprite sprite; }
    public class RawImage : Graphic { public Texture texture; }
    public class Text : Graphic { public string text = ""; }

    [RequireComponent(typeof(RectTransform))]
    public class Selectable : Behaviour { public bool interactable = true; }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : Events.UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Scrollbar : Selectable
    {
        float v;
        public float value { get => v; set => v = Math.Clamp(value, 0f, 1f); }
    }

    public class InputField : Selectable { public string text = ""; }

    /// <summary>
    /// A horizontal scroll view: while enabled, a change of the scrollbar's value moves the content and a move
    /// of the content sets the scrollbar, value 0 at x 0 and 1 at x -(content width - view width).
    /// </summary>
    [RequireComponent(typeof(RectTransform))]
    public class ScrollRect : MonoBehaviour
    {
        public RectTransform content;
        public Scrollbar horizontalScrollbar;
        float seenValue, seenX;

        float Range => content.sizeDelta.x - GetComponent<RectTransform>().sizeDelta.x;

        void OnEnable()
        {
            if (content == null || horizontalScrollbar == null) return;
            horizontalScrollbar.value = -content.anchoredPosition.x / Range;
            Seen();
        }

        void LateUpdate()
        {
            if (content == null || horizontalScrollbar == null) return;
            if (horizontalScrollbar.value != seenValue)
                content.anchoredPosition = new Vector2(-horizontalScrollbar.value * Range, content.anchoredPosition.y);
            else if (content.anchoredPosition.x != seenX) horizontalScrollbar.value = -content.anchoredPosition.x / Range;
            Seen();
        }

        void Seen() { seenValue = horizontalScrollbar.value; seenX = content.anchoredPosition.x; }
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.UI.Graphic { public string text = ""; }
}
