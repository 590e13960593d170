// Stand-in for the Unity engine: UIBehaviour, EventSystem and the keyboard input modules.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        protected virtual void Awake() { }
        protected virtual void OnEnable() { }
        protected virtual void Start() { }
        protected virtual void OnDisable() { }
        protected virtual void OnDestroy() { }

        public virtual bool IsActive() => isActiveAndEnabled;

        /// <summary>Sends an event to the components of an object that implement the handler and are active and enabled, as ExecuteEvents does.</summary>
        internal static bool Execute<T>(GameObject target, Action<T> send) where T : IEventSystemHandler
        {
            if (target == null) return false;
            bool any = false;
            foreach (Component c in target.GetComponents<Component>())
            {
                if (!(c is T handler)) continue;
                if (c is Behaviour b && !b.isActiveAndEnabled) continue;
                any = true;
                try { send(handler); }
                catch (Exception e) { Debug.LogException(e); }
            }
            return any;
        }
    }

    public class EventSystem : UIBehaviour
    {
        [NonSerialized] GameObject m_CurrentSelected;
        [NonSerialized] bool m_SelectionGuard;

        public static EventSystem current { get; set; }

        public GameObject currentSelectedGameObject => m_CurrentSelected;

        public BaseInputModule currentInputModule
        {
            get
            {
                foreach (BaseInputModule m in GetComponents<BaseInputModule>())
                    if (m.isActiveAndEnabled) return m;
                return null;
            }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            current = this;
        }

        protected override void OnDisable()
        {
            // Unity keeps every enabled event system in a list and, when the current one is
            // disabled, passes current to another enabled one. This stub sets current to null
            // instead, and OnEnable makes the most recently enabled system current.
            if (current == this) current = null;
            base.OnDisable();
        }

        public void SetSelectedGameObject(GameObject selected) => SetSelectedGameObject(selected, new BaseEventData(this));

        public void SetSelectedGameObject(GameObject selected, BaseEventData pointer)
        {
            if (m_SelectionGuard)
            {
                Debug.LogError("Attempting to select " + (selected != null ? selected.name : "null") + " while already selecting an object.");
                return;
            }
            m_SelectionGuard = true;
            try
            {
                if (ReferenceEquals(selected, m_CurrentSelected) && selected == m_CurrentSelected) return;
                GameObject old = m_CurrentSelected;
                if (old != null) Execute<IDeselectHandler>(old, h => h.OnDeselect(pointer));
                m_CurrentSelected = selected;
                if (selected != null) Execute<ISelectHandler>(selected, h => h.OnSelect(pointer));
            }
            finally { m_SelectionGuard = false; }
        }

        /// <summary>The current event system runs the first active input module on its own object.</summary>
        protected virtual void Update()
        {
            if (current != this) return;
            BaseInputModule module = currentInputModule;
            if (module == null) return;
            module.Process();
        }
    }

    public abstract class BaseInputModule : UIBehaviour
    {
        public EventSystem eventSystem => GetComponent<EventSystem>();
        public virtual void Process() { }
    }

    public abstract class PointerInputModule : BaseInputModule
    {
    }

    public class StandaloneInputModule : PointerInputModule
    {
        [SerializeField] string m_SubmitButton = "Submit";
        [SerializeField] string m_CancelButton = "Cancel";

        /// <summary>Arrow keys move the selection along the Selectables' navigation; Submit and Cancel go to the selected object.</summary>
        public override void Process()
        {
            // Unity's StandaloneInputModule first sends an update event to the selected object and
            // also handles mouse and touch input. This stub handles only keyboard move, submit and
            // cancel.
            EventSystem es = eventSystem;
            if (es == null) return;
            if (!SendMoveEventToSelectedObject())
                SendSubmitEventToSelectedObject();
        }

        protected bool SendMoveEventToSelectedObject()
        {
            EventSystem es = eventSystem;
            MoveDirection dir = MoveDirection.None;
            // The direction comes only from arrow key presses. Unity instead reads the Horizontal
            // and Vertical axes and applies a repeat delay.
            if (Input.GetKeyDown(KeyCode.UpArrow)) dir = MoveDirection.Up;
            else if (Input.GetKeyDown(KeyCode.DownArrow)) dir = MoveDirection.Down;
            else if (Input.GetKeyDown(KeyCode.LeftArrow)) dir = MoveDirection.Left;
            else if (Input.GetKeyDown(KeyCode.RightArrow)) dir = MoveDirection.Right;
            if (dir == MoveDirection.None) return false;

            GameObject selected = es.currentSelectedGameObject;
            if (selected == null || !selected.activeInHierarchy) return false;
            AxisEventData data = new AxisEventData(es)
            {
                moveDir = dir,
            };
            UIBehaviour.Execute<IMoveHandler>(selected, h => h.OnMove(data));
            return data.used;
        }

        protected bool SendSubmitEventToSelectedObject()
        {
            EventSystem es = eventSystem;
            GameObject selected = es.currentSelectedGameObject;
            if (selected == null || !selected.activeInHierarchy) return false;
            BaseEventData data = new BaseEventData(es);
            if (Input.GetButtonDown(m_SubmitButton)) UIBehaviour.Execute<ISubmitHandler>(selected, h => h.OnSubmit(data));
            if (Input.GetButtonDown(m_CancelButton)) UIBehaviour.Execute<ICancelHandler>(selected, h => h.OnCancel(data));
            return data.used;
        }
    }
}
