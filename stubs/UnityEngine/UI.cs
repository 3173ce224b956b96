// Stands in for the Unity engine: uGUI (UnityEngine.UI) and its pointer events (UnityEngine.EventSystems); nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour { }

    public class PointerEventData
    {
        public enum InputButton { Left, Right, Middle }
        public InputButton button;
    }
}

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        public virtual Color color { get; set; } = Color.white;
        protected virtual void OnFillVBO(List<UIVertex> vbo) { }
        /// <summary>
        /// Always reports a hit in this stub, unlike Unity, where Graphic.Raycast returns false
        /// when the graphic is inactive or a parent CanvasGroup blocks raycasts.
        /// </summary>
        public virtual bool Raycast(Vector2 sp, Camera eventCamera) => true;
    }

    public abstract class MaskableGraphic : Graphic { }

    public class Text : MaskableGraphic
    {
        public virtual string text { get; set; } = "";
        public TextAnchor alignment { get; set; }
    }

    public class Image : MaskableGraphic
    {
        public Sprite sprite { get; set; }
        public float fillAmount { get => _fillAmount; set => _fillAmount = Mathf.Clamp01(value); }
        float _fillAmount = 1f;
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture { get; set; }
    }

    public struct ColorBlock
    {
        public Color disabledColor;
    }

    public class Selectable : UIBehaviour
    {
        public bool interactable { get; set; } = true;
        public ColorBlock colors { get; set; }
        public Graphic targetGraphic { get; set; }
        /// <summary>
        /// Empty in this stub; in Unity, Selectable records that the pointer is inside and updates
        /// its visual transition on enter and exit.
        /// </summary>
        public virtual void OnPointerEnter(PointerEventData eventData) { }
        public virtual void OnPointerExit(PointerEventData eventData) { }
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent
        {
            List<Action> _listeners = new List<Action>();
            public void AddListener(Action call) => _listeners.Add(call);
            public void RemoveAllListeners() => _listeners.Clear();
            public void Invoke() { foreach (Action a in _listeners.ToArray()) a(); }
        }
        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
    }

    public class Toggle : Selectable
    {
        public class ToggleEvent
        {
            List<Action<bool>> _listeners = new List<Action<bool>>();
            public void AddListener(Action<bool> call) => _listeners.Add(call);
            public void RemoveAllListeners() => _listeners.Clear();
            public void Invoke(bool value) { foreach (Action<bool> a in _listeners.ToArray()) a(value); }
        }
        bool _isOn;
        public ToggleEvent onValueChanged = new ToggleEvent();
        public bool isOn
        {
            get => _isOn;
            set { if (_isOn == value) return; _isOn = value; onValueChanged.Invoke(value); }
        }
    }
}
