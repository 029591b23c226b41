// Stand-in for Unity's UnityEngine.UI.Graphic and MaskableGraphic, written for this project's build; not the maker's code.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : UIBehaviour
    {
        private Color m_Color = Color.white;
        private bool m_RaycastTarget = true;

        public virtual Color color
        {
            get { return m_Color; }
            set
            {
                if (m_Color.Equals(value)) return;
                m_Color = value;
                SetVerticesDirty();
            }
        }

        public virtual bool raycastTarget
        {
            get { return m_RaycastTarget; }
            set { m_RaycastTarget = value; }
        }

        public RectTransform rectTransform
        {
            get
            {
                RectTransform rt = transform as RectTransform;
                return rt != null ? rt : GetComponent<RectTransform>();
            }
        }

        internal int dirtyCount { get; private set; }

        /// <summary>
        /// Unity's SetAllDirty also marks layout dirty, but this stub only adds two to dirtyCount
        /// and rebuilds nothing.
        /// </summary>
        public virtual void SetAllDirty()
        {
            SetVerticesDirty();
            SetMaterialDirty();
        }

        public virtual void SetVerticesDirty()
        {
            dirtyCount++;
        }

        public virtual void SetMaterialDirty()
        {
            dirtyCount++;
        }
    }

    public abstract class MaskableGraphic : Graphic
    {
    }
}
