// Stand-in for the Unity engine: the UI and event-system types that the scripts use, keeping their state.
using UnityEngine;

namespace UnityEngine.UI
{
    /// <summary>
    /// These UI components only store values: unlike Unity, Slider.value is not clamped, and
    /// neither it nor Toggle.isOn raises a change event.
    /// </summary>
    public class Text : Behaviour
    {
        public string text { get; set; }
    }

    public class Image : Behaviour
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public class Slider : Behaviour
    {
        public float value { get; set; }
    }

    public class Toggle : Behaviour
    {
        public bool isOn { get; set; }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour
    {
        public static EventSystem current { get; set; }
        public GameObject currentSelectedGameObject { get; private set; }

        public EventSystem() { current = this; }

        public void SetSelectedGameObject(GameObject selected) => currentSelectedGameObject = selected;
    }

    public class PointerEventData
    {
        public Vector2 position { get; set; }

        public PointerEventData(EventSystem eventSystem) { }
    }

    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
}
