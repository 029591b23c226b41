/*
 * Exercises the scene's visual helpers on the test engine host: a tube mesh built from segment
 * transforms, a follow camera, sprite players, staggered arrow fades, camera capture, a clip
 * player, material swapping, random names and dynamic-object cleanup. Each test builds its objects
 * in code. Most then step or run the host so per-frame logic executes, and assert on meshes,
 * transforms, sprites, colours or lists. The static helpers Tube, Stream, ArrowSet and Swap build
 * the fixture for the tests that follow them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace GameTests
{
    public class VisualToolTests : EngineTest
    {
        /// <summary>
        /// Builds a tube object with a MeshCollider and one child transform per point, added in the
        /// given order. interpolateResolution is fixed at 4, and the interpolation test's ring
        /// count depends on it. Callers either step the host or call BuildMesh before reading the
        /// mesh.
        /// </summary>
        static CurvedMeshBuilder Tube(bool interpolate, params Vector3[] points)
        {
            var go = new GameObject("Tube");
            go.AddComponent<MeshCollider>();
            var tube = go.AddComponent<CurvedMeshBuilder>();
            tube.interpolate = interpolate;
            tube.interpolateResolution = 4;
            tube.segments = new List<Transform>();
            foreach (var p in points)
            {
                var s = new GameObject("segment").transform;
                s.SetParent(go.transform);
                s.position = p;
                tube.segments.Add(s);
            }
            return tube;
        }

        static Mesh MeshOf(CurvedMeshBuilder tube) => tube.GetComponent<MeshFilter>().sharedMesh;

        /// <summary>
        /// Compares vectors by distance rather than exact equality, so float drift under the
        /// tolerance passes. On failure the message shows both values.
        /// </summary>
        static void Near(Vector3 expected, Vector3 actual, float tolerance = 0.01f) =>
            Assert.True(Vector3.Distance(expected, actual) < tolerance, $"expected {expected}, got {actual}");

        [Fact]
        public void TubeMeshBuildsARingPerPointAndFollowsSegmentEdits()
        {
            var tube = Tube(false, Vector3.zero, new Vector3(0, 0, 6));
            Host.Step();
            // Two points six units apart on Z give two rings of 7 vertices. The first vertex lies
            // one unit along X from the first point, and the length is the 0 to 6 distance.
            Assert.Equal(2 * 7, MeshOf(tube).vertices.Length);
            Near(new Vector3(1, 0, 0), MeshOf(tube).vertices[0]);
            Assert.Equal(6f, tube.GetLenght(), 3);

            // Adding a third point at z 12 rebuilds the mesh without any host step: one more ring,
            // and the length becomes 6 + 6 = 12.
            tube.AddSegment(new Vector3(0, 0, 12), Quaternion.identity);
            Assert.Equal(3 * 7, MeshOf(tube).vertices.Length);
            Assert.Equal(12f, tube.GetLenght(), 3);
            // Each of the 7 sides of each of the 2 spans is one quad joining two neighbouring rings.
            var triangles = MeshOf(tube).triangles;
            Assert.Equal(2 * 7 * 6, triangles.Length);
            for (int k = 0; k < triangles.Length; k += 3)
            {
                var t = triangles.Skip(k).Take(3).ToArray();
                // Integer division by 7 gives a vertex's ring, so each triangle must use three
                // different vertices from two adjacent rings. For example, indices 0, 7, 1 sit in
                // rings 0, 1, 0 and pass.
                Assert.True(t.Distinct().Count() == 3 && t.Max() / 7 - t.Min() / 7 == 1);
            }

            // Removing the last segment drops its ring again. UpdateCollider then hands the very
            // same mesh instance to the collider, not a copy.
            tube.RemoveSegment(tube.segments[2]);
            Assert.Equal(2 * 7, MeshOf(tube).vertices.Length);
            tube.UpdateCollider();
            Assert.Same(MeshOf(tube), tube.GetComponent<MeshCollider>().sharedMesh);
        }

        [Fact]
        public void TubeInterpolationAddsArcPointsBetweenSegments()
        {
            var tube = Tube(true, Vector3.zero, new Vector3(0, 0, 6));
            // BuildMesh is called directly here, so the host never steps.
            tube.BuildMesh();
            var vertices = MeshOf(tube).vertices;
            // At resolution 4, interpolation is expected to add five rings between the two points,
            // giving 7 rings of 7 vertices.
            Assert.Equal((2 + 5) * 7, vertices.Length);
            // The ring centres run forward from the first point to the second, and the length is theirs.
            var centres = Enumerable.Range(0, 7).Select(r => vertices.Skip(r * 7).Take(7).Aggregate(Vector3.zero, (a, v) => a + v) / 7).ToList();
            // A centre may not step back along Z by more than 0.01, so the arc never doubles back.
            Assert.True(Enumerable.Range(1, 6).All(r => centres[r].z >= centres[r - 1].z - 0.01f));
            // The length is compared with the summed distances between consecutive centres to two
            // decimals, not with the straight 6 units.
            Assert.Equal(Enumerable.Range(1, 6).Sum(r => Vector3.Distance(centres[r], centres[r - 1])), tube.GetLenght(), 2);
        }

        [Fact]
        public void TubeStartsEmptyTakesItsFirstSegmentAndLosesItsLast()
        {
            // With no points, the mesh exists after a step but has no vertices. A single segment
            // then makes one ring of 7, and removing it empties the mesh again.
            var tube = Tube(true);
            Host.Step();
            Assert.Empty(MeshOf(tube).vertices);
            tube.AddSegment(Vector3.zero, Quaternion.identity);
            Assert.Equal(7, MeshOf(tube).vertices.Length);
            tube.RemoveSegment(tube.segments[0]);
            Assert.Empty(MeshOf(tube).vertices);
        }

        [Fact]
        public void TubeRebuildsOnlyWhenItsOwnTransformMoves()
        {
            var tube = Tube(false, Vector3.zero, new Vector3(0, 0, 6));
            Host.Step();
            // Moving a segment alone does not trigger a rebuild, so the length stays 6. Only
            // moving the tube's own transform makes it pick up the segment now at z 9.
            tube.segments[1].position = new Vector3(0, 0, 9);
            Host.Step();
            Assert.Equal(6f, tube.GetLenght(), 3);
            tube.transform.position = new Vector3(0, 1, 0);
            Host.Step();
            Assert.Equal(9f, tube.GetLenght(), 3);
        }

        [Fact]
        public void FollowCameraTracksItsTargetLooksAtItAndShakeDecays()
        {
            var target = new GameObject("target").transform;
            target.position = new Vector3(10, 0, 0);
            var cam = new GameObject("camera").AddComponent<Follow>();
            cam.target = target;
            // worldMode places the camera at the target position plus the fixed offset: (10,0,0) +
            // (0,5,-10) = (10,5,-10). Two seconds let the smooth damp settle.
            cam.positionMode = Follow.PositionMode.worldMode;
            cam.positionOffset = new Vector3(0, 5, -10);
            cam.positionSmoothDamp = 0.1f;
            // lookAtMode turns the camera so its forward points at the target; this is checked
            // after settling.
            cam.rotationMode = Follow.RotationMode.lookAtMode;
            cam.rotationSmoothDamp = 0.05f;
            cam.rotationSmoothDampMaxSpeed = 1000f;
            Host.Run(2f);
            Near(new Vector3(10, 5, -10), cam.transform.position);
            Near((target.position - cam.transform.position).normalized, cam.transform.forward);

            // ChangeOffset(-20) is expected to replace only the offset's Z, so the resting point
            // becomes (10,5,-20).
            cam.ChangeOffset(-20);
            Host.Run(2f);
            Near(new Vector3(10, 5, -20), cam.transform.position);

            // With these arguments, the first frame pushes the camera more than 0.5 from rest, and
            // one second later it is back within 0.01.
            cam.Shake(1f, 0.5f);
            Host.Step();
            Assert.True(Vector3.Distance(new Vector3(10, 5, -20), cam.transform.position) > 0.5f);
            Host.Run(1f);
            Near(new Vector3(10, 5, -20), cam.transform.position);
        }

        [Theory]
        [InlineData(Follow.PositionMode.localMode, 10f, 2f, 0f)]
        [InlineData(Follow.PositionMode.manualMode, 3f, 3f, 3f)]
        [InlineData(Follow.PositionMode.None, 0f, 0f, 7f)]
        public void FollowPositionModes(Follow.PositionMode mode, float x, float y, float z)
        {
            // The target sits at (10,0,0), yawed 90 degrees, with offset (0,2,0). localMode
            // rotates the offset, which leaves this purely vertical offset unchanged and gives
            // (10,2,0). manualMode moves to targetPosition (3,3,3), and None leaves the camera at
            // its start (0,0,7).
            var target = new GameObject("target").transform;
            target.position = new Vector3(10, 0, 0);
            target.rotation = Quaternion.Euler(0, 90, 0);
            var cam = new GameObject("camera").AddComponent<Follow>();
            cam.transform.position = new Vector3(0, 0, 7);
            cam.target = target;
            cam.positionMode = mode;
            cam.positionOffset = new Vector3(0, 2, 0);
            cam.targetPosition = new Vector3(3, 3, 3);
            Host.Step();
            Near(new Vector3(x, y, z), cam.transform.position);
            // rotationMode is never set here, and the rotation is expected to stay identity in
            // every mode.
            Assert.Equal(Quaternion.identity, cam.transform.rotation);
        }

        /// <summary>
        /// Three named sprites at 10 fps, so each frame lasts 0.1 s. loop decides whether the frame
        /// index wraps or stops at the last sprite.
        /// </summary>
        static SpritePlayer Stream(bool loop, out Sprite[] sprites)
        {
            var go = new GameObject("fx");
            var player = go.AddComponent<SpritePlayer>();
            player.render = go.AddComponent<SpriteRenderer>();
            sprites = new[] { new Sprite { name = "a" }, new Sprite { name = "b" }, new Sprite { name = "c" } };
            player.sprites = sprites;
            player.fps = 10;
            player.loop = loop;
            return player;
        }

        [Fact]
        public void SpriteStreamShowsAFrameEachTenthOfASecondAndLoops()
        {
            var player = Stream(true, out var sprites);
            // Every step uses a 0.01 delta. After 0.01 s the player shows frame 0 and after 0.11 s
            // frame 1. After about 0.31 s the index reaches 3, which wraps to 0 because loop is
            // on.
            Host.Step(0.01f);
            Assert.Same(sprites[0], player.render.sprite);
            Host.Run(0.1f, 0.01f);
            Assert.Same(sprites[1], player.render.sprite);
            Host.Run(0.2f, 0.01f);
            Assert.Same(sprites[0], player.render.sprite);
        }

        [Fact]
        public void SpriteStreamWithoutLoopHoldsTheLastFrame()
        {
            var player = Stream(false, out var sprites);
            // One second at 10 fps passes ten frames, but without loop the index holds at 2.
            Host.Run(1f, 0.01f);
            Assert.Same(sprites[2], player.render.sprite);
        }

        [Fact]
        public void SpritePlayerFacesTheCameraAlongZ()
        {
            // The MainCamera tag makes this the main camera. Although it sits off-axis at
            // (3,4,-10), the expected forward is straight down -Z, so only the Z direction toward
            // the camera is followed.
            var camera = new GameObject("cam") { tag = "MainCamera" }.AddComponent<Camera>();
            camera.transform.position = new Vector3(3, 4, -10);
            var player = Stream(true, out _);
            player.lookAtCamera = true;
            Host.Step();
            Near(new Vector3(0, 0, -1), player.transform.forward);
        }

        [Fact]
        public void TimedSpriteListShowsEachSpriteForItsTimeThenClears()
        {
            var player = new GameObject("ui").AddComponent<SpritePlayer>();
            player.img = player.gameObject.AddComponent<Image>();
            var a = new Sprite();
            var b = new Sprite();
            player.spriteAndTimes = new List<SpriteAndTime> { new SpriteAndTime { sprite = a, time = 0.2f }, new SpriteAndTime { sprite = b, time = 0.5f } };
            player.sprites = new[] { new Sprite() };
            player.render = player.gameObject.AddComponent<SpriteRenderer>();
            // Play shows the first timed sprite at once. At 0.3 s the 0.2 s entry has ended and b
            // shows. At 0.8 s, b's 0.5 s (ending at 0.7) has also passed and the image is cleared
            // to null.
            player.Play();
            Assert.Same(a, player.img.sprite);
            Host.Run(0.3f);
            Assert.Same(b, player.img.sprite);
            Host.Run(0.5f);
            Assert.Null(player.img.sprite);
        }

        static List<MeshRenderer> ArrowSet(int count)
        {
            var list = new List<MeshRenderer>();
            for (int i = 0; i < count; i++)
            {
                // Each arrow gets its own sharedMaterial, and the test reads material.color.a per
                // arrow.
                var r = new GameObject("arrow" + i).AddComponent<MeshRenderer>();
                r.sharedMaterial = new Material();
                list.Add(r);
            }
            return list;
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ArrowsFadeInAStaggeredLoopingWave(bool revers)
        {
            var arrows = new GameObject("arrows").AddComponent<Arrows>();
            arrows.arrows = ArrowSet(3);
            arrows.delay = 0.5f;
            arrows.revers = revers;
            // One step to start, then 0.6 s. With the 0.5 s delay, the leading arrow has faded up
            // most, the middle one is at or above the 0.25 floor, and the last still rests at
            // 0.25.
            Host.Step();
            Host.Run(0.6f);
            var alphas = arrows.arrows.Select(a => a.material.color.a).ToArray();
            // revers swaps which end leads: index 2 when true, index 0 otherwise. The middle arrow
            // is index 1 either way.
            int first = revers ? 2 : 0, second = 1, last = revers ? 0 : 2;
            Assert.True(alphas[first] > alphas[second] && alphas[second] > 0.25f - 0.01f);
            Assert.Equal(0.25f, alphas[last], 2);
            // At 2.0 s in total the leading arrow has dropped back below 0.7, showing that the
            // wave repeats.
            Host.Run(1.4f);
            Assert.True(arrows.arrows[first].material.color.a < 0.8f - 0.1f);
        }

        [Fact]
        public void CaptureRendersTheCameraIntoANewTextureOfItsSize()
        {
            var capture = new GameObject("capture").AddComponent<RealtimeCapture>();
            capture.captureCamera = new GameObject("cam").AddComponent<Camera>();
            capture.captureCamera.targetTexture = new RenderTexture(64, 32, 24);
            capture.captureCamera.backgroundColor = new Color(1, 0, 0, 1);
            // CaptureTexture moves the capture camera to the given pose. It returns a texture
            // sized from the camera's target texture (64 by 32), filled with the background
            // colour.
            var texture = capture.CaptureTexture(new Vector3(1, 2, 3), Quaternion.Euler(0, 90, 0));
            Assert.Equal(new Vector3(1, 2, 3), capture.captureCamera.transform.position);
            Assert.Equal(64, texture.width);
            Assert.Equal(32, texture.height);
            Assert.Equal(new Color(1, 0, 0, 1), texture.GetPixel(5, 5));

            // The static copy of the same render texture is checked at (63,31), its last pixel, so
            // the whole area is copied.
            var copy = CaptureTool.RenderTextureToTexture2D(capture.captureCamera.targetTexture);
            Assert.Equal(new Color(1, 0, 0, 1), copy.GetPixel(63, 31));
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void ClipPlayerPlaysItsClipAndALoopingOneRemovesItsObject(bool looping)
        {
            var go = new GameObject("clip");
            var animator = go.AddComponent<Animator>();
            var play = go.AddComponent<SimplePlay>();
            // A one-second clip is started by the first step. Assigning a new clip and calling
            // Play switches the animator to it.
            play.clip = new AnimationClip("wave", 1f, looping);
            Host.Step();
            Assert.Same(play.clip, animator.playingClip);
            play.clip = new AnimationClip("bow", 1f, looping);
            play.Play();
            Assert.Same(play.clip, animator.playingClip);
            // At 1.1 s the clip has ended. The looping variant is expected to have destroyed the
            // object, which Unity's overloaded == then reports as null; the non-looping one keeps
            // it.
            Host.Run(1.1f);
            Assert.Equal(looping, go == null);
            // The object is destroyed here, again in the looping case, and one step later the
            // animator's playing clip is cleared.
            UnityEngine.Object.Destroy(go);
            Host.Step();
            Assert.Null(animator.playingClip);
        }

        static ReplacementMaterials Swap(out MeshRenderer renderer, out Material old)
        {
            // A root holding a renderer child with two materials and an empty child. The swap
            // component is pointed at the root, and one step lets it collect its object modules.
            var root = new GameObject("house");
            renderer = new GameObject("wall").AddComponent<MeshRenderer>();
            renderer.transform.SetParent(root.transform);
            new GameObject("empty").transform.SetParent(root.transform);
            old = new Material();
            renderer.sharedMaterials = new[] { old, new Material() };
            var swap = new GameObject("swap").AddComponent<ReplacementMaterials>();
            swap.objectModules = new List<ReplacementMaterials.ObjectModule>();
            swap.selectedObject = root;
            Host.Step();
            return swap;
        }

        [Fact]
        public void MaterialSwapReplacesTheDefaultMaterialSlots()
        {
            var swap = Swap(out var renderer, out var old);
            // One module is expected, not one per child.
            Assert.Single(swap.objectModules);
            // Applying with no presets is expected not to throw.
            swap.ApplyMaterials();
            var fresh = new Material();
            var module = new ReplacementMaterials.MaterialModule { defaultMaterial = old, newMaterial = fresh };
            swap.objectModules[0].materialPressets = new List<ReplacementMaterials.MaterialPresset> { new ReplacementMaterials.MaterialPresset { materialModules = new List<ReplacementMaterials.MaterialModule> { module } } };
            // Only slot 0 held defaultMaterial, so only it is replaced; slot 1 keeps its other
            // material.
            swap.ApplyMaterials();
            Assert.Same(fresh, renderer.sharedMaterials[0]);
            Assert.NotSame(fresh, renderer.sharedMaterials[1]);

            // Collecting again adds no duplicate module, and Clear empties the list.
            swap.GetObjects();
            Assert.Single(swap.objectModules);
            swap.Clear();
            Assert.Empty(swap.objectModules);
        }

        [Fact]
        public void MaterialSwapThrowsForAModuleWithoutANewMaterial()
        {
            var swap = Swap(out _, out var old);
            // A module with a defaultMaterial but no newMaterial makes ApplyMaterials throw a
            // plain Exception.
            var module = new ReplacementMaterials.MaterialModule { defaultMaterial = old };
            swap.objectModules[0].materialPressets = new List<ReplacementMaterials.MaterialPresset> { new ReplacementMaterials.MaterialPresset { materialModules = new List<ReplacementMaterials.MaterialModule> { module } } };
            Assert.Throws<Exception>(() => swap.ApplyMaterials());
        }

        [Fact]
        public void NamesComeFromTheTextAssetsWithinTheirLengths()
        {
            var names = new GameObject("names").AddComponent<Names>();
            // Each name list mixes a short entry with a longer one, and the last names include a
            // one-letter entry. The regexes allow only Anna, Bob and Smith after a fixed prefix,
            // so entries outside the accepted lengths are never picked.
            names.femaleNamesAsset = new TextAsset("Anna,Maximiliana Long");
            names.maleNamesAsset = new TextAsset("Bob,Bartholomew the Great");
            names.lastNamesAsset = new TextAsset("X,Smith,Abernathy-Jones");
            // Hobby entries starting with '-' are skipped, and ' chess ' is trimmed.
            names.hobbies = new TextAsset("-hidden, chess ,-none");
            names.countries = new[] { new Sprite { name = "flag" } };
            // Twenty draws, so a random pick of a rejected entry would show up.
            for (int i = 0; i < 20; i++)
            {
                Assert.Matches("^(Vir|Bet|Sech|Kar|Rat) Anna Smith$", names.GetFemaleName());
                Assert.Matches("^(Lex|Het|Oct|Kart|Bef ) Bob Smith$", names.GetMaleName());
                Assert.Equal("chess", names.GetHobby());
            }
            Assert.Equal("flag", names.GetCountries().name);
        }

        [Fact]
        public void DynamicObjectsEditorSetsLoadDistanceAndClearsTilesAndPoints()
        {
            var root = new GameObject("level");
            var editor = new GameObject("editor").AddComponent<DynamicObjectsEditor>();
            editor.transform.SetParent(root.transform);
            // This sibling under the same root as the editor is what DynamicSpawn deactivates.
            var hidden = new GameObject("spawned");
            hidden.transform.SetParent(root.transform);

            // The group prefab has a MiscObjectController whose tileParent is the prefab itself,
            // with two tiles each holding one built child.
            var prefab = new GameObject("group");
            var misc = prefab.AddComponent<MiscObjectController>();
            misc.tileParent = prefab.transform;
            var tiles = new GameObject("tiles").transform;
            tiles.SetParent(prefab.transform);
            for (int i = 0; i < 2; i++)
            {
                var tile = new GameObject("tile" + i).AddComponent<TileController>();
                tile.transform.SetParent(tiles);
                new GameObject("built").transform.SetParent(tile.transform);
            }
            var point = new DynamicObjectsEditor.DynamicPoint();
            editor.groups = new List<DynamicObjectsEditor.DynamicObjectGroup> { new DynamicObjectsEditor.DynamicObjectGroup { prefab = prefab, dynamicPoints = new List<DynamicObjectsEditor.DynamicPoint> { point } } };

            // One step sets the group's load distance to 75. After DynamicSpawn, one more step
            // raises it to 1E+09.
            Host.Step();
            Assert.Equal(75f, editor.groups[0].dynamicLoadDistance);
            // DynamicSpawn hides the sibling and empties the points. It also marks the controller
            // as needing a tile parent, nulls its reference and strips every tile's children.
            editor.DynamicSpawn();
            Assert.False(hidden.activeSelf);
            Assert.Empty(editor.groups[0].dynamicPoints);
            Assert.True(misc.needTileParent);
            Assert.Null(misc.tileParent);
            Assert.All(tiles.GetComponentsInChildren<TileController>(), t => Assert.Equal(0, t.transform.childCount));
            Host.Step();
            Assert.Equal(1E+09f, editor.groups[0].dynamicLoadDistance);

            // Respawn, given a point again, also leaves the point list empty.
            editor.groups[0].dynamicPoints.Add(point);
            editor.Respawn();
            Assert.Empty(editor.groups[0].dynamicPoints);
        }
    }
}
