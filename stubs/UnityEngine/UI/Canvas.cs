// Stand-in for Unity's Canvas (UnityEngine), written for this project's build; not the maker's code.
namespace UnityEngine
{

    [RequireComponent(typeof(RectTransform))]
    public sealed class Canvas : Behaviour
    {
        private Camera m_WorldCamera;

        public Camera worldCamera
        {
            get { return m_WorldCamera; }
            set { m_WorldCamera = value; }
        }
    }
}
