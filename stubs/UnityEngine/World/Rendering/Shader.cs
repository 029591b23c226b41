// Stand-in for the Unity engine's Shader, written for this project's build; not the maker's code.
// Shaders are assets, not code: a shader is a plain object.

namespace UnityEngine
{
    public sealed class Shader : Object
    {

        public Shader() { }
    }
}
