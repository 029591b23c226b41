// Stand-in for TextMeshPro's TMP_Text, TextMeshProUGUI and TextMeshPro (TMPro), written for this project's build;
// not the maker's code.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    /// <summary>Text that would be drawn by TextMeshPro: keeps its string, colour (alpha) and size.</summary>
    public abstract class TMP_Text : MaskableGraphic
    {
        private string m_Text = string.Empty;
        private float m_FontSize = 36f;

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

        /// <summary>The alpha of <see cref="Graphic.color"/>.</summary>
        public float alpha
        {
            get { return color.a; }
            set
            {
                Color c = color;
                c.a = value;
                color = c;
            }
        }

        public float fontSize
        {
            get { return m_FontSize; }
            set { m_FontSize = value; SetVerticesDirty(); }
        }
    }

    /// <summary>TextMeshPro text inside a Canvas.</summary>
    public class TextMeshProUGUI : TMP_Text
    {
    }

    /// <summary>TextMeshPro text placed in the world.</summary>
    public class TextMeshPro : TMP_Text
    {
    }
}
