/*
 * Builds a tube mesh along an ordered list of transforms. Each rebuild copies their world
 * positions and rotations into working lists, can insert arc points between each pair, places a
 * ring of pipeSegmentCount vertices around every point and joins neighbouring rings with quads.
 * The working lists are shared state, rebuilt from scratch on every BuildMesh, and GetLenght and
 * the triangle step read whatever the last build left. Awake must create the mesh before any build
 * writes into it. Builds run from Update only when this object's transform reports a change, and
 * also after AddSegment and RemoveSegment.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;
using Random = UnityEngine.Random;

[RequireComponent(typeof(MeshFilter))]
[RequireComponent(typeof(MeshRenderer))]
public class CurvedMeshBuilder : MonoBehaviour
{
    public float pipeRadius = 1; // Circle radius for the pipe.
    /// <summary>
    /// With 7, ring vertices are spaced 360/7 ≈ 51.4 degrees apart, and the mesh gets 7 vertices
    /// per path point.
    /// </summary>
    public int pipeSegmentCount = 7; // How many curve the circle have.

    public bool smoothNormals;
    public bool autoBuild = false; // Automatic/Manual build
    public MeshCollider tubeCollider; // Only when auto build

    public List<Transform> segments; // Transform list where the Tube get built from.

    /// <summary>
    /// When set, each pair of segments becomes an arc of interpolateResolution + 1 points; 3
    /// segments at resolution 4 give 3 + 2 × 5 = 13 path points.
    /// </summary>
    public bool interpolate;
    public int interpolateResolution;

    /// <summary>
    /// Used as a position offset: arc ends are pulled toward the pair's start minus a tenth of it
    /// and toward its end plus a tenth of it.
    /// </summary>
    public Vector3 eulerOffset;
    public Vector3 firstPoint;
    public Vector3 lastPoint;

    private bool showSegmentsGizmos = true;
    private bool showVertsGizmos = true;

    /// <summary>
    /// Path points from the last build, with position and rotation at the same index; ring i of the
    /// mesh is built from entry i of each.
    /// </summary>
    private List<Vector3> segmentsPosition;
    private List<Quaternion> segmentsRotation;
    private List<Vector3> temporalSegmentsPosition;
    private List<Quaternion> temporalSegmentsRotation;
    private List<Vector3> vertices;
    private List<int> triangles;

    private Mesh mesh;

    void Awake()
    {
        InitializeMesh();
    }

    private void Update()
    {
        BuildMeshOnChange();
    }

    public void InitializeMesh()
    {
        var filter = GetComponent<MeshFilter>();
        mesh = new Mesh();
        mesh.name = "Tube Mesh";
        filter.mesh = mesh;
    }

    /// <summary>
    /// Sums straight distances between consecutive path points of the last build, so with
    /// interpolation the arc points count too; points (0,0,0), (3,4,0), (3,4,2) give 5 + 2 = 7.
    /// Before any build the list is null and this throws.
    /// </summary>
    public float GetLenght()
    {
        var meshTheretically = segmentsPosition;
        float lenght = 0;
        for (int i = 0; i < meshTheretically.Count - 1; i++)
        {
            lenght += Vector3.Distance(meshTheretically[i], meshTheretically[i + 1]);
        }


        return lenght;
    }

    public void AddSegment(Vector3 position, Quaternion rotation)
    {
        // The new object takes the world pose first, and SetParent keeps that world pose by
        // default.
        var segment = new GameObject();
        segment.transform.position = position;
        segment.transform.rotation = rotation;
        segment.transform.SetParent(transform);
        segments.Add(segment.transform);

        BuildMesh();
    }

    public void RemoveSegment(Transform segment)
    {
        // Unity's null check also skips an already destroyed transform, leaving the list and mesh
        // untouched.
        if (segment)
        {
            segments.Remove(segment);
            DestroyImmediate(segment.gameObject);
            BuildMesh();
        }
    }

    public void UpdateCollider()
    {
        if (tubeCollider == null)
            tubeCollider = GetComponent<MeshCollider>();

        tubeCollider.sharedMesh = mesh;
    }

    public void BuildMeshOnChange()
    {
        // Unity sets hasChanged whenever this transform moves, turns or scales; clearing it after
        // the build makes the next frames skip rebuilding until another change.
        if (transform.hasChanged)
        {
            BuildMesh();
            transform.hasChanged = false;
        }
    }

    public void BuildMesh()
    {
        // Order matters: Save creates the working lists that PrepareSegments clears, and
        // SetVertices fills the vertices whose count the triangle index clamping reads.
        Save();
        InterpolateSegments();
        SetVertices();
        SetTriangles();
    }

    private void OnDrawGizmos()
    {
        if (segments.Count <= 1) return;

        Gizmos.color = Color.black;
        for (int i = 0; i < segments.Count - 1; i++)
        {
            var a = new Vector3(segments[i].position.x, segments[i].position.y,
                segments[i].position.z);
            var b = new Vector3(segments[i + 1].position.x, segments[i + 1].position.y,
                segments[i + 1].position.z);
            Gizmos.DrawLine(a, b);
        }
    }

    private bool CheckMesh()
    {
        var filter = GetComponent<MeshFilter>();
        if (filter == null || filter.sharedMesh == null)
            return false;

        return true;
    }

    private void PrepareSegments()
    {
        // Reached through BuildMesh after Save, so both main lists already exist; they are then
        // replaced by new lists sized for segments × interpolateResolution entries.
        segmentsPosition.Clear();
        segmentsRotation.Clear();
        temporalSegmentsPosition?.Clear();
        temporalSegmentsRotation?.Clear();

        int index = 0;
        //segment direction for rotate 
        var angle = segments.Count > 1 ? Vector3.SignedAngle(Vector3.forward, segments[1].position - segments[0].position,
            Vector3.up) : 0;
        var rotation = Quaternion.AngleAxis(angle, Vector3.up);

        segmentsPosition = new List<Vector3>(segments.Count * interpolateResolution);
        segmentsRotation = new List<Quaternion>(segments.Count * interpolateResolution);

        foreach (Transform seg in segments)
        {
            segmentsPosition.Add(seg.position);
            segmentsRotation.Add(seg.rotation);
            index++;
            if (index == segments.Count)
                continue;

            angle = Vector3.SignedAngle(Vector3.forward, segments[index].position - seg.position,
                Vector3.up);

            if (angle != 0)
                rotation = Quaternion.AngleAxis(angle, Vector3.up);
        }


        if (interpolate)
        {
            temporalSegmentsPosition = new List<Vector3>(segments.Count * interpolateResolution);
            temporalSegmentsRotation = new List<Quaternion>(segments.Count * interpolateResolution);

            // Each pass turns the pair (i-1, i) into an arc; the list grows while it runs, so
            // segmentsPosition.Count is read afresh on every pass.
            for (int i = 1; i < segmentsPosition.Count; i++)
            {
                int insertOffset = 1;
                temporalSegmentsPosition.Clear();
                temporalSegmentsRotation.Clear();
                var defaultPoint = segmentsRotation[i - 1];
                var firstRotation = segmentsRotation[i - 1];
                var secondRotation = segmentsRotation[i];

                for (int k = i;
                     k < segmentsPosition.Count + 1;
                     k++) //save the remaining points from segments list
                {
                    temporalSegmentsPosition.Add(segmentsPosition[k - 1]);
                    temporalSegmentsRotation.Add(segmentsRotation[k - 1]);
                }

                // Runs interpolateResolution + 1 times with t stepping evenly from 0 to 1; at
                // resolution 4, t is 0, 0.25, 0.5, 0.75 and 1.
                for (int j = 0; j <= interpolateResolution; j++) //cashing my segment
                {
                    var t = Mathf.InverseLerp(0, interpolateResolution, j);
                    // The raw arc point comes from MathParabola.Parabola between the pair, given
                    // half their distance as its third argument; the rotation is a straight Lerp
                    // between the pair's rotations at the same t.
                    var position = MathParabola.Parabola(segmentsPosition[i - 1], segmentsPosition[i],
                        Vector3.Distance(segmentsPosition[i - 1], segmentsPosition[i]) / 2, t);
                    var rotationResult = Quaternion.Lerp(firstRotation, secondRotation, t);
                    int startBlendCount = 0;
                    int endBlendCount = 0;
                    var rotFromLastTo1 =
                        Quaternion.Euler(segmentsRotation[i - 1].eulerAngles.x, segmentsRotation[i - 1].eulerAngles.y,
                            segmentsRotation[i - 1].eulerAngles.z);
                    var rotToLast =
                        Quaternion.Euler(segmentsRotation[i].eulerAngles.x, segmentsRotation[i].eulerAngles.y,
                            segmentsRotation[i].eulerAngles.z);

                    // Near the start, within 0.3 of the start minus eulerOffset, the point is bent
                    // toward the pulled-in start. Within 0.15 it snaps there with the start
                    // rotation; otherwise it is Lerped from there toward itself, weighted by its
                    // distance from the start.
                    if (Vector3.Distance(position, segmentsPosition[i - 1] - eulerOffset) <= 0.3 && startBlendCount == 0)
                    {
                        if (Vector3.Distance(position, segmentsPosition[i - 1] - eulerOffset) <= 0.15)
                        {
                            position = segmentsPosition[i - 1] - eulerOffset * 0.1f;
                            rotationResult = rotFromLastTo1;
                        }
                        else
                        {
                            position = Vector3.Lerp(segmentsPosition[i - 1] - eulerOffset * 0.1f, position,
                                Vector3.Distance(position, segmentsPosition[i - 1]));
                            rotationResult = Quaternion.Lerp(rotFromLastTo1, rotationResult,
                                Vector3.Distance(position, segmentsPosition[i - 1]));
                        }
                    }
                    else if (startBlendCount == 0)
                    {
                        position = MathParabola.Parabola(segmentsPosition[i - 1] - eulerOffset * 0.1f, position,
                            Vector3.Distance(segmentsPosition[i - 1] - eulerOffset * 0.1f, position) / 2, t);
                        rotationResult = Quaternion.Lerp(rotFromLastTo1, rotationResult,
                            Vector3.Distance(segmentsPosition[i - 1] - eulerOffset * 0.1f, position) / 2);
                        startBlendCount++;
                    }

                    // The same tests repeat at the pair's end using the end plus eulerOffset and
                    // the end rotation. They act on the position already changed above, and the
                    // in-between case weights by half the distance from the start point.
                    if (Vector3.Distance(position, segmentsPosition[i] + eulerOffset) <= 0.3 && endBlendCount == 0)
                    {
                        if (Vector3.Distance(position, segmentsPosition[i] + eulerOffset) <= 0.15)
                        {
                            position = segmentsPosition[i] + eulerOffset * 0.1f;
                            rotationResult = rotToLast;
                        }
                        else
                        {
                            position = Vector3.Lerp(segmentsPosition[i] + eulerOffset * 0.1f, position,
                                Vector3.Distance(position, segmentsPosition[i - 1]) / 2);
                            rotationResult = Quaternion.Lerp(rotToLast, rotationResult,
                                Vector3.Distance(position, segmentsPosition[i - 1]) / 2);
                        }
                    }
                    else if (endBlendCount == 0)
                    {
                        position = MathParabola.Parabola(position, segmentsPosition[i] + eulerOffset * 0.1f,
                            Vector3.Distance(position, segmentsPosition[i] + eulerOffset * 0.1f) / 2, t);
                        rotationResult = Quaternion.Lerp(rotationResult, rotToLast,
                            Vector3.Distance(position, segmentsPosition[i] + eulerOffset * 0.1f) / 2);
                        endBlendCount++;
                    }


                    // insertOffset starts at 1, so the arc points go in right after point i, at
                    // i+1, i+2 and onward, in t order.
                    segmentsPosition.Insert(insertOffset + i, position);
                    segmentsRotation.Insert(insertOffset + i, rotationResult);
                    insertOffset++;
                }

                // Point i moves after its arc, so the arc stands between point i-1 and point i.
                segmentsPosition.Insert(insertOffset + i, segmentsPosition[i]);
                segmentsRotation.Insert(insertOffset + i, segmentsRotation[i]);
                // Removing the original at i shifts the arc down to i..i+interpolateResolution and
                // the end copy to i+interpolateResolution+1. Together with the loop's own i++, the
                // step below moves the next pair to start at that end point.
                segmentsPosition.RemoveAt(i);
                segmentsRotation.RemoveAt(i);

                // Skips the interpolateResolution + 1 points that were just inserted.
                i += interpolateResolution + 1;
            }
        }
    }

    /// <summary>
    /// Resets the working lists from the segment transforms; an empty list leaves them empty.
    /// </summary>
    private void Save()
    {
        if (segments == null)
            return;

        // The lists are created once and reused, and later calls only clear them; a null segments
        // list returns early and keeps the previous build's points.
        if (segmentsPosition == null)
            segmentsPosition = new List<Vector3>(segments.Count);
        
        if (segmentsRotation == null)
            segmentsRotation = new List<Quaternion>(segments.Count);
        
        if (temporalSegmentsPosition == null)
            temporalSegmentsPosition = new List<Vector3>(segments.Count);
        
        if (temporalSegmentsRotation == null)
            temporalSegmentsRotation = new List<Quaternion>(segments.Count);
        
        
        segmentsPosition.Clear();
        segmentsRotation.Clear();
        temporalSegmentsPosition.Clear();
        temporalSegmentsRotation.Clear();

        int index = 0;
        //segment direction for rotate 
        var angle = segments.Count > 1 ? Vector3.SignedAngle(Vector3.forward, segments[1].position - segments[0].position,
            Vector3.up) : 0;
        var rotation = Quaternion.AngleAxis(angle, Vector3.up);

        foreach (Transform seg in segments)
        {
            segmentsPosition.Add(seg.position);
            segmentsRotation.Add(seg.rotation);
            index++;
            if (index == segments.Count)
                continue;

            angle = Vector3.SignedAngle(Vector3.forward, segments[index].position - seg.position,
                Vector3.up);

            if (angle != 0)
                rotation = Quaternion.AngleAxis(angle, Vector3.up);
        }
    }

    private void Save(List<Vector3> position, List<Quaternion> rotation)
    {
        // position needs at least two entries, since its second one is read below, and rotation
        // needs at least as many entries as position; the working lists must already exist from an
        // earlier Save.
        if (segments == null || position.Count <= 0)
            return;

        segmentsPosition.Clear();
        segmentsRotation.Clear();
        temporalSegmentsPosition.Clear();
        temporalSegmentsRotation.Clear();

        int index = 0;
        //segment direction for rotate 
        var angle = Vector3.SignedAngle(Vector3.forward, position[1] - position[0],
            Vector3.up);
        var rotation0 = Quaternion.AngleAxis(angle, Vector3.up);

        foreach (Vector3 seg in position)
        {
            segmentsPosition.Add(seg);
            segmentsRotation.Add(rotation[index]);
            index++;
            if (index == position.Count)
                continue;

            angle = Vector3.SignedAngle(Vector3.forward, position[index] - seg,
                Vector3.up);

            if (angle != 0)
                rotation0 = Quaternion.AngleAxis(angle, Vector3.up);
        }
    }

    private void InterpolateSegments()
    {
        if (!interpolate)
        {
            return;
        }

        PrepareSegments();
    }

    private int ClampSegmentsIndex(int index)
    {
        return Mathf.Clamp(index, 0, vertices.Count - 1);
    }

    private void SetVertices()
    {
        // Vertex i × pipeSegmentCount + j is the j-th vertex of ring i, the layout CreateQuadRing
        // relies on.
        vertices = new List<Vector3>();

        for (int i = 0; i < segmentsPosition.Count; i++)
        {
            for (int j = 0; j < pipeSegmentCount; j++)
            {
                //vertice location is calculated around a circle - rotated by the segment rotation
                var rotation =
                    Quaternion.Euler(segmentsRotation[i].eulerAngles.x, segmentsRotation[i].eulerAngles.y,
                        segmentsRotation[i].eulerAngles.z);
                // Vertices go around the local Z axis, starting on local X; with 4 sides they sit
                // at 0, 90, 180 and 270 degrees, so each ring lies in its point's local XY plane
                // and the tube runs along local Z.
                var angle = 360f / pipeSegmentCount * j;
                var rotaionDelta = Quaternion.AngleAxis(angle, Vector3.forward);
                var direction = rotaionDelta * Vector3.right;
                var vertice = segmentsPosition[i] + rotation * direction * pipeRadius;

                vertices.Add(vertice);
            }
        }
    }

    private void SetTriangles()
    {
        triangles = new List<int>();
        
        // One band of quads per pair of neighbouring points, so P points give P-1 bands and no end
        // caps; fewer than two points leaves the mesh empty.
        for (int i = 0; i < segmentsPosition.Count - 1; ++i)
        {
            CreateQuadRing(segmentsPosition[i], segmentsRotation[i], segmentsPosition[i+1], segmentsRotation[i+1], i * pipeSegmentCount);
        }

        // Clear comes before the new vertices so old triangles never point past a shorter vertex
        // array; it also drops normals, which are rebuilt only with smoothNormals.
        mesh.Clear();
        mesh.vertices = vertices.ToArray();
        mesh.triangles = triangles.ToArray();
        if (smoothNormals)
            mesh.RecalculateNormals();
    }

    private Vector3 GetPointOnSegment(Vector3 position, Quaternion direction, float v)
    {
        return position + direction * Vector3.right * v;
    }

    /// <summary>
    /// Adds two triangles for each of the pipeSegmentCount sides, joining the ring that starts at
    /// index to the next ring, which starts pipeSegmentCount later.
    /// </summary>
    private void CreateQuadRing(Vector3 segmentA, Quaternion segmentDirectionA, Vector3 segmentB,
        Quaternion segmentDirectionB, int index)
    {
        //index calculation for vertices set
        int nextIndex = index + 1;

        for (int i = 1; i <= pipeSegmentCount; i++)
        {
            // The last side closes back to the ring's first vertex.
            if (i == pipeSegmentCount)
                nextIndex = index - (i - 1);

            // With 4 sides and index 8, the sides join vertices 8-9, 9-10, 10-11 and 11-8, and the
            // first side's triangles are (8, 9, 12) and (9, 13, 12).
            triangles.Add(ClampSegmentsIndex(index));
            triangles.Add(ClampSegmentsIndex(nextIndex));
            triangles.Add(ClampSegmentsIndex(index + pipeSegmentCount));

            triangles.Add(ClampSegmentsIndex(nextIndex));
            triangles.Add(ClampSegmentsIndex(nextIndex + pipeSegmentCount));
            triangles.Add(ClampSegmentsIndex(index + pipeSegmentCount));

            index++;
            nextIndex = index + 1;
        }
    }
}
//https://discussions.unity.com/t/way-to-stop-procedurally-generated-mesh-from-being-skewed-on-sharp-curves/665400
