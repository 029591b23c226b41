// Stand-in for the Unity engine's Mesh and MeshFilter, written for this project's build; not the maker's code.
// A mesh keeps copies of the arrays it is given; normals and bounds are computed from them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Mesh : Object
    {
        Vector3[] verts = new Vector3[0];
        Vector3[] norms = new Vector3[0];
        Vector4[] tans = new Vector4[0];
        Vector2[] uvs = new Vector2[0];
        Vector2[] uvs2 = new Vector2[0];
        Color[] cols = new Color[0];
        List<int[]> submeshes = new List<int[]> { new int[0] };
        Bounds box;

        public Mesh() { }

        protected internal override void OnCloned()
        {
            verts = (Vector3[])verts.Clone();
            norms = (Vector3[])norms.Clone();
            tans = (Vector4[])tans.Clone();
            uvs = (Vector2[])uvs.Clone();
            uvs2 = (Vector2[])uvs2.Clone();
            cols = (Color[])cols.Clone();
            List<int[]> copy = new List<int[]>();
            foreach (int[] s in submeshes) copy.Add((int[])s.Clone());
            submeshes = copy;
        }

        static T[] Copy<T>(T[] a) { return a != null ? (T[])a.Clone() : new T[0]; }

        public Vector3[] vertices
        {
            get { return Copy(verts); }
            set { verts = Copy(value); RecalculateBounds(); }
        }

        // All sub-meshes' triangles together; setting makes one sub-mesh.
        public int[] triangles
        {
            get
            {
                List<int> all = new List<int>();
                foreach (int[] s in submeshes) all.AddRange(s);
                return all.ToArray();
            }
            set
            {
                CheckIndices(value);
                submeshes = new List<int[]> { Copy(value) };
            }
        }

        public Bounds bounds { get { return box; } set { box = value; } }

        void CheckIndices(int[] indices)
        {
            if (indices == null) return;
            if (indices.Length % 3 != 0) throw new ArgumentException("Triangle index count must be a multiple of 3.");
            foreach (int i in indices)
                if (i < 0 || i >= verts.Length) throw new ArgumentException("Triangle index " + i + " is out of the vertex range.");
        }

        public void Clear() { Clear(true); }

        public void Clear(bool keepVertexLayout)
        {
            verts = new Vector3[0];
            norms = new Vector3[0];
            tans = new Vector4[0];
            uvs = new Vector2[0];
            uvs2 = new Vector2[0];
            cols = new Color[0];
            submeshes = new List<int[]> { new int[0] };
            box = new Bounds(Vector3.zero, Vector3.zero);
        }

        public void RecalculateBounds()
        {
            if (verts.Length == 0) { box = new Bounds(Vector3.zero, Vector3.zero); return; }
            Vector3 min = verts[0], max = verts[0];
            foreach (Vector3 v in verts)
            {
                min = Vector3.Min(min, v);
                max = Vector3.Max(max, v);
            }
            box = new Bounds((min + max) * 0.5f, max - min);
        }

        // Each vertex gets the normalised sum of the (area-weighted) normals of the triangles that use it.
        public void RecalculateNormals()
        {
            Vector3[] sum = new Vector3[verts.Length];
            foreach (int[] tris in submeshes)
            {
                for (int i = 0; i + 2 < tris.Length; i += 3)
                {
                    int a = tris[i], b = tris[i + 1], c = tris[i + 2];
                    Vector3 n = Vector3.Cross(verts[b] - verts[a], verts[c] - verts[a]);
                    sum[a] += n;
                    sum[b] += n;
                    sum[c] += n;
                }
            }
            for (int i = 0; i < sum.Length; i++) sum[i] = sum[i].normalized;
            norms = sum;
        }
    }

    public class MeshFilter : Component
    {
        Mesh shared;
        Mesh owned;

        // A copy made by Instantiate shares the mesh until its own first read of `mesh`.
        protected internal override void OnCloned() { owned = null; }

        public Mesh sharedMesh
        {
            get { return shared; }
            set { shared = value; }
        }

        // The first read copies a shared mesh, so changes stay on this object; a mesh assigned here
        // is this filter's own and is not copied.
        public Mesh mesh
        {
            get
            {
                if (shared == null) return null;
                if (!ReferenceEquals(shared, owned))
                {
                    Mesh copy = Object.Instantiate(shared);
                    copy.name = shared.name + " Instance";
                    shared = copy;
                    owned = copy;
                }
                return shared;
            }
            set
            {
                shared = value;
                owned = value;
            }
        }
    }
}
