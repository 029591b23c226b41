// Stand-in for Unity's UnityEngine.UI.Graphic and MaskableGraphic, written for this project's build; not the maker's code.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>A UI element that would be drawn: keeps its colour, material and raycast flag. Nothing is drawn.</summary>
    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : UIBehaviour
    {
        private Color m_Color = Color.white;
        private Material m_Material;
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

        /// <summary>The material set on this graphic, or null when it uses the default one.</summary>
        public virtual Material material
        {
            get { return m_Material; }
            set
            {
                if (ReferenceEquals(m_Material, value)) return;
                m_Material = value;
                SetMaterialDirty();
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

        /// <summary>Counts the rebuild requests (nothing is drawn, so a rebuild is only recorded).</summary>
        internal int dirtyCount { get; private set; }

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

    /// <summary>A Graphic that a Mask may clip.</summary>
    public abstract class MaskableGraphic : Graphic
    {
        private bool m_Maskable = true;

        public bool maskable
        {
            get { return m_Maskable; }
            set { m_Maskable = value; }
        }
    }
}
