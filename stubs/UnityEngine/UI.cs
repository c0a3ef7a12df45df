// A plain stand-in for the engine's UI and events: only the members that src/ and the host call.
// Nothing is drawn; the host prints what would be.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        readonly List<UnityAction> _listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) { _listeners.Add(call); }

        public void Invoke()
        {
            foreach (var l in _listeners.ToArray())
                l();
        }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> _listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) { _listeners.Add(call); }

        public void Invoke(T0 arg0)
        {
            foreach (var l in _listeners.ToArray())
                l(arg0);
        }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Text : Graphic
    {
        public string text;
        public int fontSize = 14;
    }

    public class Button : MonoBehaviour
    {
        public class ButtonClickedEvent : UnityEvent { }

        /// <summary>The image that shows the button.</summary>
        public Image image;
        public bool interactable = true;
        [NonSerialized] public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Toggle : MonoBehaviour
    {
        public class ToggleEvent : UnityEvent<bool> { }

        [NonSerialized] public ToggleEvent onValueChanged = new ToggleEvent();
        bool _isOn;

        /// <summary>A change of value is reported to onValueChanged.</summary>
        public bool isOn
        {
            get { return _isOn; }
            set
            {
                if (_isOn == value)
                    return;
                _isOn = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class RectOffset
    {
        public int left, right, top, bottom;
    }

    /// <summary>Lays its active children out in rows of cells from the top left, inside the padding.</summary>
    public class GridLayoutGroup : MonoBehaviour
    {
        public Vector2 cellSize = new Vector2(100, 100);
        public Vector2 spacing;
        public RectOffset padding = new RectOffset();

        internal void Layout()
        {
            var rect = (RectTransform)transform;
            float room = rect.rect.width - padding.left - padding.right + spacing.x;
            int columns = Math.Max(1, (int)(room / (cellSize.x + spacing.x)));
            int index = 0;
            for (int i = 0; i < transform.childCount; i++)
            {
                var child = (RectTransform)transform.GetChild(i);
                if (!child.gameObject.activeSelf)
                    continue;
                child.anchorMin = child.anchorMax = new Vector2(0, 1);
                child.sizeDelta = cellSize;
                child.anchoredPosition = new Vector2(padding.left + index % columns * (cellSize.x + spacing.x) + cellSize.x / 2,
                    -(padding.top + index / columns * (cellSize.y + spacing.y) + cellSize.y / 2));
                index++;
            }
        }
    }

    /// <summary>Keeps its content inside the view: it scrolls only as far as the content reaches past it.</summary>
    public class ScrollRect : MonoBehaviour
    {
        public RectTransform content;

        internal void Clamp()
        {
            if (content == null)
                return;
            var view = ((RectTransform)transform).rect;
            var p = content.anchoredPosition;
            float reach = Math.Max(0, content.rect.height - view.height);
            content.anchoredPosition = new Vector2(0, Math.Clamp(p.y, 0, reach));
        }
    }

    internal static class Layout
    {
        /// <summary>The engine's layout pass, run at the end of each frame.</summary>
        internal static void Run()
        {
            foreach (var o in Engine._objects.ToArray())
                if (o.isLive && o.activeInHierarchy)
                {
                    o.GetComponent<GridLayoutGroup>()?.Layout();
                    o.GetComponent<ScrollRect>()?.Clamp();
                }
        }
    }
}
