// Stand-in for TextMeshPro's TMP_InputField (TMPro), written for this project's build; not the maker's code.
using System;
using UnityEngine.Events;
using UnityEngine.UI;

namespace TMPro
{
    /// <summary>An editable text field: setting text raises onValueChanged; EndEdit (the host's call) raises onEndEdit.</summary>
    public class TMP_InputField : Selectable
    {
        [Serializable]
        public class OnChangeEvent : UnityEvent<string>
        {
        }

        [Serializable]
        public class SubmitEvent : UnityEvent<string>
        {
        }

        private string m_Text = string.Empty;
        private OnChangeEvent m_OnValueChanged = new OnChangeEvent();
        private SubmitEvent m_OnEndEdit = new SubmitEvent();

        public TMP_Text textComponent;

        public OnChangeEvent onValueChanged
        {
            get { return m_OnValueChanged; }
            set { m_OnValueChanged = value; }
        }

        public SubmitEvent onEndEdit
        {
            get { return m_OnEndEdit; }
            set { m_OnEndEdit = value; }
        }

        public string text
        {
            get { return m_Text; }
            set { Set(value, true); }
        }

        public void SetTextWithoutNotify(string input)
        {
            Set(input, false);
        }

        /// <summary>Ends an edit as the user leaving the field would: raises onEndEdit with the text.</summary>
        public void EndEdit()
        {
            m_OnEndEdit.Invoke(m_Text);
        }

        private void Set(string input, bool sendCallback)
        {
            string v = input ?? string.Empty;
            if (m_Text == v) return;
            m_Text = v;
            if (textComponent != null) textComponent.text = v;
            if (sendCallback) m_OnValueChanged.Invoke(v);
        }
    }
}
