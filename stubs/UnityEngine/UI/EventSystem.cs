// Stand-in for Unity's UnityEngine.EventSystems.EventSystem, written for this project's build; not the maker's code.
namespace UnityEngine.EventSystems
{
    public class EventSystem : UIBehaviour
    {
        private static EventSystem s_Current;

        static EventSystem()
        {
            Host.OnReset += () => s_Current = null;
        }

        public static EventSystem current
        {
            get { return s_Current; }
            set { s_Current = value; }
        }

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
