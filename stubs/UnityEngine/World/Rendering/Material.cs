// Stand-in for the Unity engine's Material, written for this project's build; not the maker's code.
// A material keeps its own property values (colours, floats, vectors, textures) and keywords;
// new Material(other) and Instantiate copy them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Keeps property values in one dictionary per value type and keywords in a set. Copying
    /// through new Material(other), CopyPropertiesFromMaterial or a clone made by Instantiate gives
    /// the copy its own collections, so later edits to one material do not reach the other.
    /// </summary>
    public class Material : Object
    {
        Dictionary<string, Color> colors = new Dictionary<string, Color>();
        Dictionary<string, float> floats = new Dictionary<string, float>();
        Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();
        Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        HashSet<string> keywords = new HashSet<string>();

        public Shader shader;

        public Material() : this((Shader)null) { }

        public Material(Shader shader)
        {
            this.shader = shader;
            name = shader != null ? shader.name : "New Material";
            colors["_Color"] = Color.white;
            textures["_MainTex"] = null;
        }

        public Material(Material source)
        {
            if (source == null) throw new ArgumentNullException("source");
            name = source.name;
            shader = source.shader;
            CopyPropertiesFromMaterial(source);
        }

        protected internal override void OnCloned()
        {
            colors = new Dictionary<string, Color>(colors);
            floats = new Dictionary<string, float>(floats);
            vectors = new Dictionary<string, Vector4>(vectors);
            textures = new Dictionary<string, Texture>(textures);
            keywords = new HashSet<string>(keywords);
        }

        public void CopyPropertiesFromMaterial(Material mat)
        {
            colors = new Dictionary<string, Color>(mat.colors);
            floats = new Dictionary<string, float>(mat.floats);
            vectors = new Dictionary<string, Vector4>(mat.vectors);
            textures = new Dictionary<string, Texture>(mat.textures);
            keywords = new HashSet<string>(mat.keywords);
        }

        public Color color
        {
            get { return GetColor("_Color"); }
            set { SetColor("_Color", value); }
        }

        public void SetColor(string name, Color value) { colors[name] = value; }

        public Color GetColor(string name)
        {
            Color c;
            if (colors.TryGetValue(name, out c)) return c;
            Vector4 v;
            if (vectors.TryGetValue(name, out v)) return new Color(v.x, v.y, v.z, v.w);
            return default(Color);
        }

        public void EnableKeyword(string keyword) { keywords.Add(keyword); }
    }
}
