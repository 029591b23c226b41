// Stand-in for Unity's UnityEngine.EventSystems.EventSystem, written for this project's build; not the maker's code.
namespace UnityEngine.EventSystems
{
    /// <summary>
    /// Plain event system: remembers the selected object and which system is current. Input is not
    /// polled; pointer events reach components by messages (OnPointerDown...) that the host sends.
    /// </summary>
    public class EventSystem : UIBehaviour
    {
        private static EventSystem s_Current;
        private GameObject m_Selected;

        static EventSystem()
        {
            Host.OnReset += () => s_Current = null;
        }

        /// <summary>The live event system (the last one enabled), or null.</summary>
        public static EventSystem current
        {
            get { return s_Current; }
            set { s_Current = value; }
        }

        public GameObject currentSelectedGameObject
        {
            get { return m_Selected; }
        }

        public void SetSelectedGameObject(GameObject selected)
        {
            m_Selected = selected;
        }

        public void SetSelectedGameObject(GameObject selected, BaseEventData pointer)
        {
            m_Selected = selected;
        }

        /// <summary>
        /// Whether the pointer is over a UI object. The stand-in has no pointer of its own: it answers what
        /// the host last said with <see cref="pointerOverGameObject"/> (false by default).
        /// </summary>
        public bool IsPointerOverGameObject()
        {
            return pointerOverGameObject;
        }

        public bool IsPointerOverGameObject(int pointerId)
        {
            return pointerOverGameObject;
        }

        /// <summary>Host-side switch for IsPointerOverGameObject.</summary>
        public bool pointerOverGameObject { get; set; }

        private void OnEnable()
        {
            s_Current = this;
        }

        private void OnDisable()
        {
            if (ReferenceEquals(s_Current, this)) s_Current = null;
        }
    }
}
