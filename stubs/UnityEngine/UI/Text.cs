// Stand-in for Unity's UnityEngine.UI.Text, written for this project's build; not the maker's code.
namespace UnityEngine.UI
{
    /// <summary>Legacy UI text: keeps its string and size.</summary>
    public class Text : MaskableGraphic
    {
        private string m_Text = string.Empty;
        private int m_FontSize = 14;

        public virtual string text
        {
            get { return m_Text; }
            set
            {
                string v = value ?? string.Empty;
                if (m_Text == v) return;
                m_Text = v;
                SetVerticesDirty();
            }
        }

        public int fontSize
        {
            get { return m_FontSize; }
            set { m_FontSize = value; SetVerticesDirty(); }
        }
    }
}
