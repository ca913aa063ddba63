// Stand-in for Unity's UI (UnityEngine.UI, UnityEngine.Events, UnityEngine.EventSystems,
// RectTransform, CanvasGroup, Canvas). As in Unity, setting a control's value in code fires its
// onValueChanged when the value changes; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction call) => calls.Add(call);
        public void RemoveAllListeners() => calls.Clear();
        public void Invoke() { foreach (var c in calls.ToList()) c(); }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) => calls.Add(call);
        public void RemoveAllListeners() => calls.Clear();
        public void Invoke(T0 arg) { foreach (var c in calls.ToList()) c(arg); }
    }
}

namespace UnityEngine
{
    public class RectTransform : Transform
    {
        /// <summary>
        /// anchoredPosition here reads and writes only localPosition's x and y, with no anchors or
        /// pivot involved; Unity measures it from the anchor reference point.
        /// </summary>
        public Vector2 anchoredPosition { get => localPosition; set => localPosition = new Vector3(value.x, value.y, localPosition.z); }
        public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
    }

    public class Canvas : Behaviour { }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Graphic : MonoBehaviour
    {
        public Color color { get; set; } = Color.white;
    }

    public class Text : Graphic
    {
        string t = "";
        public string text { get => t; set => t = value ?? ""; }
        public int fontSize { get; set; } = 14;
    }

    public class Image : Graphic { }

    public class Selectable : MonoBehaviour
    {
        public bool interactable { get; set; } = true;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();
    }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }
        float v, min, max = 1f;
        bool whole;
        public SliderEvent onValueChanged { get; } = new SliderEvent();
        public float minValue { get => min; set { min = value; Set(v); } }
        public float maxValue { get => max; set { max = value; Set(v); } }
        public bool wholeNumbers { get => whole; set { whole = value; Set(v); } }
        public float value { get => whole ? Mathf.Round(v) : v; set => Set(value); }
        void Set(float input)
        {
            float n = Mathf.Clamp(input, Math.Min(min, max), Math.Max(min, max));
            if (whole) n = Mathf.Round(n);
            if (v == n) return;
            v = n;
            onValueChanged.Invoke(n);
        }
    }

    public class Toggle : Selectable
    {
        public class ToggleEvent : UnityEvent<bool> { }
        bool on;
        public ToggleEvent onValueChanged { get; } = new ToggleEvent();
        public bool isOn { get => on; set { if (on == value) return; on = value; onValueChanged.Invoke(value); } }
    }

    public class Dropdown : Selectable
    {
        public class DropdownEvent : UnityEvent<int> { }
        public class OptionData
        {
            public OptionData() { }
            public OptionData(string text) { this.text = text; }
            public string text { get; set; }
        }
        int v;
        public DropdownEvent onValueChanged { get; } = new DropdownEvent();
        public List<OptionData> options { get; set; } = new List<OptionData>();
        public Text captionText { get; set; }
        public int value
        {
            get => v;
            set
            {
                int n = options.Count == 0 ? 0 : Mathf.Clamp(value, 0, options.Count - 1);
                if (n == v) return;
                v = n;
                RefreshShownValue();
                onValueChanged.Invoke(n);
            }
        }
        public void ClearOptions() { options.Clear(); v = 0; RefreshShownValue(); }
        public void AddOptions(List<string> texts) { options.AddRange(texts.Select(t => new OptionData(t))); RefreshShownValue(); }
        public void AddOptions(List<OptionData> list) { options.AddRange(list); RefreshShownValue(); }
        public string shownText { get; private set; } = "";
        public void RefreshShownValue()
        {
            shownText = options.Count > v ? options[v].text ?? "" : "";
            if (captionText != null) captionText.text = shownText;
        }
    }

    public class InputField : Selectable
    {
        public class OnChangeEvent : UnityEvent<string> { }
        public class SubmitEvent : UnityEvent<string> { }
        string t = "";
        public OnChangeEvent onValueChanged { get; } = new OnChangeEvent();
        /// <summary>
        /// Nothing in this stub invokes onEndEdit. In Unity it fires when the user finishes editing
        /// the field.
        /// </summary>
        public SubmitEvent onEndEdit { get; } = new SubmitEvent();
        public string text { get => t; set { value = value ?? ""; if (t == value) return; t = value; onValueChanged.Invoke(value); } }
    }
}

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }

    public class BaseEventData { public BaseEventData(EventSystem eventSystem) { } }
    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
        public Vector2 position { get; set; }
        public Vector2 delta { get; set; }
        public GameObject pointerDrag { get; set; }
    }

    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current { get; set; }
        /// <summary>Set by the player while the pointer is on a UI element.</summary>
        public GameObject PointerOver { get; set; }
        void OnEnable() => current = this;
        public bool IsPointerOverGameObject() => PointerOver != null;
    }
}
