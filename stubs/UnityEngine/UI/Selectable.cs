// Stand-in for UnityEngine.UI's Selectable, Button and Toggle: interactable state, colour-tint transitions and real UnityEvents.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [Serializable]
    public struct ColorBlock
    {
        public Color normalColor, highlightedColor, pressedColor, disabledColor;
        public float colorMultiplier;
        public static ColorBlock defaultColorBlock => new ColorBlock
        {
            normalColor = Color.white, highlightedColor = new Color(0.96f, 0.96f, 0.96f, 1f), pressedColor = new Color(0.78f, 0.78f, 0.78f, 1f),
            disabledColor = new Color(0.78f, 0.78f, 0.78f, 0.5f), colorMultiplier = 1f
        };
    }

    public class Selectable : UIBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler
    {
        protected enum SelectionState { Normal, Highlighted, Pressed, Disabled }

        [SerializeField] bool m_Interactable = true;
        [SerializeField] Graphic m_TargetGraphic;
        [SerializeField] ColorBlock m_Colors = ColorBlock.defaultColorBlock;
        bool isPointerInside, isPointerDown;

        public bool interactable { get { return m_Interactable; } set { if (m_Interactable == value) return; m_Interactable = value; EvaluateAndTransition(); } }
        public Graphic targetGraphic { get { return m_TargetGraphic; } set { m_TargetGraphic = value; } }
        public Image image { get { return m_TargetGraphic as Image; } set { m_TargetGraphic = value; } }

        public virtual bool IsInteractable()
        {
            if (!m_Interactable) return false;
            // Unlike Unity, which stops climbing at a group with ignoreParentGroups set, this stub
            // counts every parent CanvasGroup.
            foreach (var g in GetComponentsInParent<CanvasGroup>()) if (!g.interactable) return false;
            return true;
        }

        protected SelectionState currentSelectionState
        {
            get { return !IsInteractable() ? SelectionState.Disabled : isPointerDown ? SelectionState.Pressed : isPointerInside ? SelectionState.Highlighted : SelectionState.Normal; }
        }

        protected override void OnEnable() { base.OnEnable(); DoStateTransition(currentSelectionState, true); }
        protected override void OnDisable() { isPointerInside = isPointerDown = false; DoStateTransition(SelectionState.Normal, true); base.OnDisable(); }

        void EvaluateAndTransition() { if (IsActive()) DoStateTransition(currentSelectionState, false); }

        protected virtual void DoStateTransition(SelectionState state, bool instant)
        {
            if (m_TargetGraphic == null) return;
            var c = state == SelectionState.Pressed ? m_Colors.pressedColor : state == SelectionState.Highlighted ? m_Colors.highlightedColor
                : state == SelectionState.Disabled ? m_Colors.disabledColor : m_Colors.normalColor;
            // Unlike Unity, which cross-fades the colour over the block's fade duration unless
            // instant is set, this stub ignores instant and sets the tint at once.
            m_TargetGraphic.standInTint = c * m_Colors.colorMultiplier;
        }

        public virtual void OnPointerDown(PointerEventData eventData) { if (eventData.button == PointerEventData.InputButton.Left) { isPointerDown = true; EvaluateAndTransition(); } }
        public virtual void OnPointerUp(PointerEventData eventData) { if (eventData.button == PointerEventData.InputButton.Left) { isPointerDown = false; EvaluateAndTransition(); } }
        public virtual void OnPointerEnter(PointerEventData eventData) { isPointerInside = true; EvaluateAndTransition(); }
        public virtual void OnPointerExit(PointerEventData eventData) { isPointerInside = false; EvaluateAndTransition(); }
    }

    public class Button : Selectable, IPointerClickHandler, ISubmitHandler
    {
        [Serializable] public class ButtonClickedEvent : UnityEvent { }
        [SerializeField] ButtonClickedEvent m_OnClick = new ButtonClickedEvent();
        public ButtonClickedEvent onClick { get { return m_OnClick; } set { m_OnClick = value; } }

        bool Press() { if (!IsActive() || !IsInteractable()) return false; m_OnClick.Invoke(); return true; }
        public virtual void OnPointerClick(PointerEventData eventData) { if (eventData.button == PointerEventData.InputButton.Left) Press(); }
        /// <summary>
        /// Unlike Unity, which holds the pressed colour and fades back after the fade duration,
        /// this stub returns to the current state right away.
        /// </summary>
        public virtual void OnSubmit(BaseEventData eventData) { if (Press()) { DoStateTransition(SelectionState.Pressed, false); DoStateTransition(currentSelectionState, false); } }
    }

    public class Toggle : Selectable, IPointerClickHandler, ISubmitHandler
    {
        [Serializable] public class ToggleEvent : UnityEvent<bool> { }
        [SerializeField] bool m_IsOn;
        public ToggleEvent onValueChanged = new ToggleEvent();

        public bool isOn { get { return m_IsOn; } set { if (m_IsOn == value) return; m_IsOn = value; onValueChanged.Invoke(value); } }
        void InternalToggle() { if (IsActive() && IsInteractable()) isOn = !isOn; }
        public virtual void OnPointerClick(PointerEventData eventData) { if (eventData.button == PointerEventData.InputButton.Left) InternalToggle(); }
        public virtual void OnSubmit(BaseEventData eventData) { InternalToggle(); }
    }
}
