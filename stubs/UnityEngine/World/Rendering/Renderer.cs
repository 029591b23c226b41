// Stand-in for the Unity engine's Renderer, MeshRenderer, SkinnedMeshRenderer, SpriteRenderer,
// TrailRenderer and ParticleSystemRenderer, written for this project's build; not the maker's code.
// Nothing is drawn. Materials behave as in the engine: reading `material`/`materials` first makes
// this renderer its own copies of the shared materials; `sharedMaterial(s)` are the assets themselves.
using System;

namespace UnityEngine
{
    public class Renderer : Component
    {
        bool enabledFlag = true;
        Material[] mats = new Material[0];
        // owned[i]: mats[i] is a copy this renderer made, so `material` hands it out again as it is.
        bool[] owned = new bool[0];

        public string sortingLayerName = "Default";
        public int sortingLayerID;
        public int sortingOrder;
        public bool receiveShadows = true;

        public bool enabled
        {
            get { return enabledFlag; }
            set { enabledFlag = value; }
        }

        protected internal override void OnCloned()
        {
            mats = (Material[])mats.Clone();
            owned = new bool[mats.Length];
        }

        public bool isVisible { get { return enabledFlag && gameObject != null && gameObject.activeInHierarchy; } }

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

        // The bounds of what this renderer would draw, in world space.
        public Bounds bounds
        {
            get
            {
                Bounds local;
                if (!LocalBounds(out local)) return new Bounds(transform.position, Vector3.zero);
                Vector3 min = local.min, max = local.max;
                Bounds world = new Bounds(transform.TransformPoint(min), Vector3.zero);
                for (int i = 1; i < 8; i++)
                {
                    Vector3 corner = new Vector3((i & 1) != 0 ? max.x : min.x, (i & 2) != 0 ? max.y : min.y, (i & 4) != 0 ? max.z : min.z);
                    world.Encapsulate(transform.TransformPoint(corner));
                }
                return world;
            }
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
        public Transform rootBone;
        public bool updateWhenOffscreen;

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
        public Color color = Color.white;
        public bool flipX;
        public bool flipY;

        internal override bool LocalBounds(out Bounds local)
        {
            if (sprite != null) { local = sprite.bounds; return true; }
            local = default(Bounds);
            return false;
        }
    }

    public class TrailRenderer : Renderer
    {
        public float time = 5f;
        public bool emitting = true;
        public float widthMultiplier = 1f;
        public float minVertexDistance = 0.1f;
        public bool autodestruct;

        // The trail draws nothing here, so it has no points to clear.
        public void Clear() { }
    }

    public class ParticleSystemRenderer : Renderer
    {
        public Mesh mesh;
    }
}
