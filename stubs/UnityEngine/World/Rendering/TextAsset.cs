// Stand-in for the Unity engine's TextAsset, written for this project's build; not the maker's code.
using System;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly byte[] data;

        public TextAsset() : this(string.Empty) { }

        public TextAsset(string text)
        {
            data = Encoding.UTF8.GetBytes(text ?? string.Empty);
        }

        // Host-side: an asset made from raw bytes.
        public TextAsset(byte[] bytes)
        {
            data = bytes != null ? (byte[])bytes.Clone() : new byte[0];
        }

        public string text { get { return Encoding.UTF8.GetString(data); } }

        public override string ToString() { return text; }
    }
}
