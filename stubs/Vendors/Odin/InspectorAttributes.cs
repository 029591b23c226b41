// Stand-in for Odin Inspector's inspector attributes (Sirenix.OdinInspector), written for this project's build; not the maker's code.
// They only describe how the editor lays out fields and methods; at run time they are plain markers that keep what they were given.
using System;

namespace Sirenix.OdinInspector
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = true)]
    public abstract class PropertyGroupAttribute : Attribute
    {
        public string GroupID;
        public float Order;

        protected PropertyGroupAttribute(string groupId, float order = 0f)
        {
            GroupID = groupId;
            Order = order;
        }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = true)]
    public class BoxGroupAttribute : PropertyGroupAttribute
    {
        public bool CenterLabel;

        public BoxGroupAttribute(string group, float order = 0f) : base(group, order) { }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = true)]
    public class HorizontalGroupAttribute : PropertyGroupAttribute
    {
        public float LabelWidth;
        public float PaddingRight;
        public float PaddingBottom;
        public bool CenterLabel;

        public HorizontalGroupAttribute(string group, float order = 0f) : base(group, order) { }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = true)]
    public class VerticalGroupAttribute : PropertyGroupAttribute
    {
        public float LabelWidth;
        public float PaddingLeft;
        public float PaddingRight;

        public VerticalGroupAttribute(string group, float order = 0f) : base(group, order) { }
    }

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
    public class ButtonAttribute : Attribute
    {
        public ButtonAttribute() { }
    }
}
