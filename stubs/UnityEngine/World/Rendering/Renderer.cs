// Stand-in for the Unity engine's Renderer, MeshRenderer, SkinnedMeshRenderer, SpriteRenderer,
// TrailRenderer and ParticleSystemRenderer, written for this project's build; not the maker's code.
// Nothing is drawn. Materials behave as in the engine: reading `material`/`materials` first makes
// this renderer its own copies of the shared materials; `sharedMaterial(s)` are the assets themselves.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Keeps the material slots in one array, with a parallel owned flag for each slot that marks a
    /// copy this renderer made itself. A clone made by Instantiate copies the array but clears
    /// every flag, so its first `material` or `materials` read makes fresh copies instead of
    /// handing out the original renderer's instances.
    /// </summary>
    public class Renderer : Component
    {
        Material[] mats = new Material[0];
        // owned[i]: mats[i] is a copy this renderer made, so `material` hands it out again as it is.
        bool[] owned = new bool[0];

        public string sortingLayerName = "Default";

        protected internal override void OnCloned()
        {
            mats = (Material[])mats.Clone();
            owned = new bool[mats.Length];
        }

        public Material sharedMaterial
        {
            get { return mats.Length > 0 ? mats[0] : null; }
            set { SetSlot0(value, false); }
        }

        public Material[] sharedMaterials
        {
            get { return (Material[])mats.Clone(); }
            set { SetAll(value); }
        }

        public Material material
        {
            get
            {
                if (mats.Length == 0) return null;
                Own(0);
                return mats[0];
            }
            set { SetSlot0(value, false); }
        }

        public Material[] materials
        {
            get
            {
                for (int i = 0; i < mats.Length; i++) Own(i);
                return (Material[])mats.Clone();
            }
            set { SetAll(value); }
        }

        void Own(int i)
        {
            if (owned[i] || mats[i] == null) return;
            Material copy = new Material(mats[i]);
            copy.name = mats[i].name + " (Instance)";
            mats[i] = copy;
            owned[i] = true;
        }

        void SetSlot0(Material m, bool isOwn)
        {
            if (mats.Length == 0)
            {
                mats = new Material[1];
                owned = new bool[1];
            }
            mats[0] = m;
            owned[0] = isOwn;
        }

        void SetAll(Material[] value)
        {
            mats = value != null ? (Material[])value.Clone() : new Material[0];
            owned = new bool[mats.Length];
        }

        internal virtual bool LocalBounds(out Bounds local) { local = default(Bounds); return false; }
    }

    public class MeshRenderer : Renderer
    {
        internal override bool LocalBounds(out Bounds local)
        {
            MeshFilter filter = GetComponent<MeshFilter>();
            if (filter != null && filter.sharedMesh != null) { local = filter.sharedMesh.bounds; return true; }
            local = default(Bounds);
            return false;
        }
    }

    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh;
        public Transform[] bones = new Transform[0];

        protected internal override void OnCloned()
        {
            base.OnCloned();
            if (bones != null) bones = (Transform[])bones.Clone();
        }

        internal override bool LocalBounds(out Bounds local)
        {
            if (sharedMesh != null) { local = sharedMesh.bounds; return true; }
            local = default(Bounds);
            return false;
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;

        internal override bool LocalBounds(out Bounds local)
        {
            if (sprite != null) { local = sprite.bounds; return true; }
            local = default(Bounds);
            return false;
        }
    }

    public class TrailRenderer : Renderer
    {
    }

    public class ParticleSystemRenderer : Renderer
    {
    }
}
