// Stand-in for the Unity engine's Material, written for this project's build; not the maker's code.
// A material keeps its own property values (colours, floats, vectors, textures) and keywords;
// new Material(other) and Instantiate copy them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Material : Object
    {
        Dictionary<string, Color> colors = new Dictionary<string, Color>();
        Dictionary<string, float> floats = new Dictionary<string, float>();
        Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();
        Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        HashSet<string> keywords = new HashSet<string>();
        int queue = -1;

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
            queue = mat.queue;
        }

        public Color color
        {
            get { return GetColor("_Color"); }
            set { SetColor("_Color", value); }
        }

        public Texture mainTexture
        {
            get { return GetTexture("_MainTex"); }
            set { SetTexture("_MainTex", value); }
        }

        // -1 means "the shader's queue".
        public int renderQueue
        {
            get { return queue >= 0 ? queue : (shader != null ? shader.renderQueue : 2000); }
            set { queue = value; }
        }

        public bool HasProperty(string name)
        {
            return colors.ContainsKey(name) || floats.ContainsKey(name) || vectors.ContainsKey(name) || textures.ContainsKey(name);
        }

        public bool HasProperty(int nameID) { return HasProperty(Shader.IDToName(nameID)); }

        public void SetColor(string name, Color value) { colors[name] = value; }
        public void SetColor(int nameID, Color value) { SetColor(Shader.IDToName(nameID), value); }

        public Color GetColor(string name)
        {
            Color c;
            if (colors.TryGetValue(name, out c)) return c;
            Vector4 v;
            if (vectors.TryGetValue(name, out v)) return new Color(v.x, v.y, v.z, v.w);
            return default(Color);
        }

        public Color GetColor(int nameID) { return GetColor(Shader.IDToName(nameID)); }

        public void SetFloat(string name, float value) { floats[name] = value; }
        public void SetFloat(int nameID, float value) { SetFloat(Shader.IDToName(nameID), value); }

        public float GetFloat(string name)
        {
            float f;
            return floats.TryGetValue(name, out f) ? f : 0f;
        }

        public float GetFloat(int nameID) { return GetFloat(Shader.IDToName(nameID)); }

        public void SetInt(string name, int value) { SetFloat(name, value); }
        public void SetInt(int nameID, int value) { SetFloat(nameID, value); }
        public int GetInt(string name) { return (int)GetFloat(name); }
        public int GetInt(int nameID) { return (int)GetFloat(nameID); }

        public void SetVector(string name, Vector4 value) { vectors[name] = value; }
        public void SetVector(int nameID, Vector4 value) { SetVector(Shader.IDToName(nameID), value); }

        public Vector4 GetVector(string name)
        {
            Vector4 v;
            if (vectors.TryGetValue(name, out v)) return v;
            Color c;
            if (colors.TryGetValue(name, out c)) return new Vector4(c.r, c.g, c.b, c.a);
            return Vector4.zero;
        }

        public Vector4 GetVector(int nameID) { return GetVector(Shader.IDToName(nameID)); }

        public void SetTexture(string name, Texture value) { textures[name] = value; }
        public void SetTexture(int nameID, Texture value) { SetTexture(Shader.IDToName(nameID), value); }

        public Texture GetTexture(string name)
        {
            Texture t;
            return textures.TryGetValue(name, out t) ? t : null;
        }

        public Texture GetTexture(int nameID) { return GetTexture(Shader.IDToName(nameID)); }

        public void EnableKeyword(string keyword) { keywords.Add(keyword); }
        public void DisableKeyword(string keyword) { keywords.Remove(keyword); }
        public bool IsKeywordEnabled(string keyword) { return keywords.Contains(keyword); }

        public string[] shaderKeywords
        {
            get { return keywords.ToArray(); }
            set { keywords = new HashSet<string>(value ?? new string[0]); }
        }
    }
}
