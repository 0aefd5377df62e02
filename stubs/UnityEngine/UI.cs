// Stand-in for the Unity engine: the UI components and the event system, written from what src/
// calls. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; }
    }

    public class Text : Behaviour
    {
        public string text { get; set; }
    }

    public class Slider : Behaviour
    {
        float current;
        public float maxValue { get; set; } = 1;
        /// <summary>
        /// Unlike Unity, the minimum is fixed at 0, and setting maxValue later does not re-clamp
        /// value.
        /// </summary>
        public float value { get => current; set => current = Math.Clamp(value, 0, maxValue); }
    }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent
        {
            readonly List<Action> calls = new List<Action>();
            public void AddListener(Action call) => calls.Add(call);
            public void RemoveAllListeners() => calls.Clear();
            public void Invoke() => calls.ToList().ForEach(call => call());
        }

        public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();
    }

    public class GraphicRaycaster : Behaviour
    {
        /// <summary>The active Images and Texts under this Canvas at the pointer, the later in the hierarchy first.</summary>
        public void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
        {
            // A hit needs an exact position match here, whereas Unity tests whether the pointer
            // lies inside each graphic's rectangle.
            foreach (var graphic in Enumerable.Reverse(GetComponentsInChildren<Behaviour>()))
                if ((graphic is Image || graphic is Text) && graphic.transform.position.x == eventData.position.x && graphic.transform.position.y == eventData.position.y)
                    resultAppendList.Add(new RaycastResult { gameObject = graphic.gameObject });
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour
    {
        public static EventSystem current { get; set; }
    }

    public class PointerEventData
    {
        public Vector2 position { get; set; }
        public PointerEventData(EventSystem eventSystem) { }
    }

    public struct RaycastResult
    {
        public GameObject gameObject { get; set; }
    }
}
