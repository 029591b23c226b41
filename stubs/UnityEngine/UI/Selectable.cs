// Stand-in for Unity's UnityEngine.UI.Selectable, written for this project's build; not the maker's code.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour
    {
        private bool m_Interactable = true;
        private Graphic m_TargetGraphic;
        private bool m_TargetGraphicSet;

        public bool interactable
        {
            get { return m_Interactable; }
            set { m_Interactable = value; }
        }

        public Graphic targetGraphic
        {
            get
            {
                // The first read takes a Graphic from this object unless some value, null
                // included, was ever set; Unity does this lookup in Awake instead.
                if (!m_TargetGraphicSet && m_TargetGraphic == null) m_TargetGraphic = GetComponent<Graphic>();
                return m_TargetGraphic;
            }
            set
            {
                m_TargetGraphic = value;
                m_TargetGraphicSet = true;
            }
        }

        public Image image
        {
            get { return targetGraphic as Image; }
            set { targetGraphic = value; }
        }

        public virtual bool IsInteractable()
        {
            if (!m_Interactable) return false;
            Transform t = transform;
            while (t != null)
            {
                CanvasGroup[] groups = t.GetComponents<CanvasGroup>();
                bool stop = false;
                foreach (CanvasGroup g in groups)
                {
                    if (g == null || !g.enabled) continue;
                    if (!g.interactable) return false;
                    if (g.ignoreParentGroups) stop = true;
                }
                if (stop) break;
                t = t.parent;
            }
            return true;
        }
    }
}
