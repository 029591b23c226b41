// Stand-in for the Unity engine's Shader, written for this project's build; not the maker's code.
// Shaders are assets, not code: Find hands out one Shader object per name; PropertyToID gives each
// property name a stable number.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Shader : Object
    {

        public Shader() { }
    }
}
