// The host's part of the Unity engine stand-in, written for this project's build (not the maker's code).
// The real engine drives frames itself; here the example and the tests call Host.Step to advance one frame
// (starts, fixed updates, updates, coroutines, Invoke timers, tweens, late updates, end of frame, destroys,
// scene loads). Game code never calls it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        internal static bool creatingAsset;
        static bool inStep;
        static float fixedAccumulator;
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<MonoBehaviour> pendingStart = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
        static readonly List<KeyValuePair<string, Object>> resources = new List<KeyValuePair<string, Object>>();
        static readonly Dictionary<string, MethodInfo[]> methodCache = new Dictionary<string, MethodInfo[]>();
        static readonly List<Exception> frameExceptions = new List<Exception>();
        internal static string pendingScene;

        class InvokeEntry
        {
            public MonoBehaviour target;
            public string method;
            public float due;
            public float repeat;
        }

        public static readonly List<Exception> Exceptions = new List<Exception>();

        public static bool ThrowFrameExceptions = true;

        public static readonly List<string> OpenedUrls = new List<string>();

        public static readonly List<string> LoadedScenes = new List<string>();

        public static bool EchoLog;

        // The Debug messages of this run, "Level: message".
        public static IReadOnlyList<string> Log { get { return Debug.messages; } }

        public static string DataPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "unity-standin-data");

        internal static event Action<float, float> TweenUpdate;
        internal static event Action OnReset;

        // ---------------------------------------------------------------- frames

        public static void Run(float seconds, float dt = 0.02f)
        {
            int frames = Mathf.Max(1, Mathf.RoundToInt(seconds / dt));
            for (int i = 0; i < frames; i++) Step(dt);
        }

        public static void Step(float dt = 0.02f)
        {
            inStep = true;
            frameExceptions.Clear();
            try
            {
                Time.BeginFrame(dt);
                RunStarts();
                fixedAccumulator += Time.deltaTime;
                while (Time.fixedDeltaTime > 0f && fixedAccumulator >= Time.fixedDeltaTime - 1e-5f)
                {
                    fixedAccumulator -= Time.fixedDeltaTime;
                    Time.inFixedStep = true;
                    CallAll("FixedUpdate");
                    Time.inFixedStep = false;
                    ResumeCoroutines(y => y is WaitForFixedUpdate);
                    RunStarts();
                }
                CallAll("Update");
                ResumeCoroutines(y => !(y is WaitForFixedUpdate) && !(y is WaitForEndOfFrame));
                RunInvokes();
                Guard(() => TweenUpdate?.Invoke(Time.deltaTime, Time.unscaledDeltaTime));
                CallAll("LateUpdate");
                ResumeCoroutines(y => y is WaitForEndOfFrame);
                RunDestroys();
                RunSceneLoad();
            }
            finally
            {
                inStep = false;
                Time.inFixedStep = false;
            }
            // Unlike Unity, which logs an exception from a script callback and carries on, this
            // stub runs the whole frame and then rethrows the first exception raised during it,
            // while ThrowFrameExceptions is true. Every exception is still added to Exceptions and
            // logged through Debug.LogException first.
            if (ThrowFrameExceptions && frameExceptions.Count > 0)
                ExceptionDispatchInfo.Capture(frameExceptions[0]).Throw();
        }

        public static void Reset(string sceneName = "")
        {
            foreach (GameObject go in objects)
            {
                foreach (Component c in go.components) c.destroyed = true;
                go.destroyed = true;
            }
            objects.Clear();
            behaviours.Clear();
            pendingStart.Clear();
            coroutines.Clear();
            invokes.Clear();
            destroyQueue.Clear();
            resources.Clear();
            Exceptions.Clear();
            frameExceptions.Clear();
            OpenedUrls.Clear();
            LoadedScenes.Clear();
            Debug.messages.Clear();
            pendingScene = null;
            fixedAccumulator = 0f;
            creatingAsset = false;
            Time.ResetClock();
            SceneManager.activeSceneName = sceneName;
            PlayerPrefs.Forget();
            OnReset?.Invoke();
        }

        // ---------------------------------------------------------------- assets

        public static GameObject NewPrefab(string name)
        {
            creatingAsset = true;
            try { return new GameObject(name); }
            finally { creatingAsset = false; }
        }

        public static void RegisterResource(string path, Object asset)
        {
            if (asset is GameObject go && go.transform.parent == null) go.isAssetRoot = true;
            resources.Add(new KeyValuePair<string, Object>(path, asset));
        }

        internal static IEnumerable<KeyValuePair<string, Object>> Resources { get { return resources; } }

        // Names a user layer, as the project's settings would.
        public static void RegisterLayer(int layer, string name) { LayerMask.RegisterLayer(layer, name); }

        // ---------------------------------------------------------------- registry

        internal static void Register(GameObject go) { objects.Add(go); }

        internal static IEnumerable<GameObject> SceneObjects()
        {
            return objects.Where(g => !g.destroyed && !g.IsAsset).ToList();
        }

        internal static IEnumerable<Object> FindAll(Type type, bool includeInactive)
        {
            List<Object> found = new List<Object>();
            foreach (GameObject go in SceneObjects())
            {
                if (!includeInactive && !go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) found.Add(go);
                foreach (Component c in go.components)
                    if (!c.destroyed && type.IsInstanceOfType(c)) found.Add(c);
            }
            return found;
        }

        // ---------------------------------------------------------------- lifecycle

        internal static void ComponentAdded(Component c)
        {
            if (c is MonoBehaviour mb) behaviours.Add(mb);
            if (!c.gameObject.IsLive) return;
            Wake(c);
            if ((!(c is Behaviour b) || b.enabled) && c.gameObject.IsLive && !c.destroyed) Enable(c);
        }

        static void Wake(Component c)
        {
            c.awoken = true;
            // Instantiate's copies join the frame loop here.
            if (c is MonoBehaviour mb) { if (!behaviours.Contains(mb)) behaviours.Add(mb); Message(mb, "Awake"); }
        }

        static void Enable(Component c)
        {
            c.enabledCalled = true;
            if (!(c is MonoBehaviour mb)) return;
            Message(mb, "OnEnable");
            if (!mb.started && !pendingStart.Contains(mb)) pendingStart.Add(mb);
        }

        static void Disable(Component c)
        {
            c.enabledCalled = false;
            if (c is MonoBehaviour mb) Message(mb, "OnDisable");
        }

        // Called after SetActive or a re-parenting: wakes, enables or disables what changed state.
        internal static void HierarchyActivationChanged(GameObject root)
        {
            foreach (Transform t in root.transform.SelfAndDescendants().ToList())
            {
                GameObject go = t.gameObject;
                foreach (Component c in go.components.ToArray())
                {
                    if (c.destroyed || c is Transform) continue;
                    if (go.IsLive)
                    {
                        if (!c.awoken)
                        {
                            Wake(c);
                            if ((!(c is Behaviour b0) || b0.enabled) && go.IsLive && !c.destroyed) Enable(c);
                        }
                        else if ((!(c is Behaviour b) || b.enabled) && !c.enabledCalled) Enable(c);
                    }
                    else if (c.enabledCalled)
                    {
                        Disable(c);
                        if (c is MonoBehaviour mb) StopCoroutines(mb, co => true);
                    }
                }
            }
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (b.gameObject == null || !b.gameObject.IsLive || !b.awoken) return;
            if (b.enabled && !b.enabledCalled) Enable(b);
            else if (!b.enabled && b.enabledCalled) Disable(b);
        }

        static void RunStarts()
        {
            while (pendingStart.Count > 0)
            {
                MonoBehaviour[] batch = pendingStart.ToArray();
                pendingStart.Clear();
                foreach (MonoBehaviour mb in batch)
                {
                    if (mb.destroyed || mb.started || !mb.enabled || !mb.gameObject.IsLive) continue;
                    mb.started = true;
                    Message(mb, "Start");
                }
            }
        }

        static void CallAll(string message)
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (!mb.destroyed && mb.started && mb.enabled && mb.gameObject.IsLive)
                    Message(mb, message);
        }

        static void Message(MonoBehaviour mb, string name)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, null, false);
            if (m == null) return;
            object result = Invoke(mb, m, null);
            // Any message whose method returns an IEnumerator becomes a coroutine here, Awake and
            // Update included; Unity accepts this only for some messages, such as Start, and
            // reports a script error for others, such as Update.
            if (result is IEnumerator routine && mb.gameObject.IsLive) StartCoroutine(mb, routine, name);
        }

        // ---------------------------------------------------------------- reflection calls

        static MethodInfo FindMethod(Type type, string name, object arg, bool withArg)
        {
            string key = type.FullName + "::" + name;
            if (!methodCache.TryGetValue(key, out MethodInfo[] candidates))
            {
                List<MethodInfo> list = new List<MethodInfo>();
                for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                    list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(m => (m.Name == name || m.Name.EndsWith("." + name)) && m.GetParameters().Length <= 1));
                candidates = list.ToArray();
                methodCache[key] = candidates;
            }
            if (withArg)
                foreach (MethodInfo m in candidates)
                {
                    ParameterInfo[] ps = m.GetParameters();
                    if (ps.Length == 1 && (arg == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(arg))) return m;
                }
            return candidates.FirstOrDefault(m => m.GetParameters().Length == 0);
        }

        static object Invoke(MonoBehaviour target, MethodInfo m, object arg)
        {
            try
            {
                return m.Invoke(target, m.GetParameters().Length == 1 ? new[] { arg } : null);
            }
            catch (TargetInvocationException e)
            {
                Fail(e.InnerException ?? e);
                return null;
            }
        }

        static void Fail(Exception e)
        {
            // Outside Step, for example Awake or OnEnable run from an AddComponent call made by a
            // test, the exception is rethrown straight to the caller; Unity would log it and
            // return normally.
            if (!inStep) ExceptionDispatchInfo.Capture(e).Throw();
            Exceptions.Add(e);
            frameExceptions.Add(e);
            Debug.LogException(e);
        }

        static void Guard(Action action)
        {
            try { action(); }
            catch (Exception e) { Fail(e); }
        }

        internal static bool SendTo(MonoBehaviour mb, string methodName, object value)
        {
            MethodInfo m = FindMethod(mb.GetType(), methodName, value, true);
            if (m == null) return false;
            object result = Invoke(mb, m, value);
            if (result is IEnumerator routine && mb.gameObject.IsLive) StartCoroutine(mb, routine, methodName);
            return true;
        }

        internal static object CallMethod(MonoBehaviour mb, string methodName, object value, bool require)
        {
            MethodInfo m = FindMethod(mb.GetType(), methodName, value, value != null);
            if (m == null)
            {
                if (require) Debug.LogError("Trying to call method " + mb.GetType().Name + "." + methodName + " couldn't be called.");
                return null;
            }
            return Invoke(mb, m, value);
        }

        // ---------------------------------------------------------------- coroutines

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            Coroutine co = new Coroutine { owner = owner, routine = routine, methodName = methodName };
            co.stack.Add(routine);
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        static void Advance(Coroutine co)
        {
            while (!co.done)
            {
                if (co.stack.Count == 0) { Finish(co); return; }
                IEnumerator top = co.stack[co.stack.Count - 1];
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Finish(co); Fail(e); return; }
                if (co.done) return;
                if (!more) { co.stack.RemoveAt(co.stack.Count - 1); continue; }
                object y = top.Current;
                if (y is IEnumerator nested && !(y is CustomYieldInstruction))
                {
                    co.stack.Add(nested);
                    continue;
                }
                co.waitingFor = y;
                co.yieldedFrame = Time.frameCount;
                co.customDone = false;
                if (y is WaitForSeconds w) co.resumeAt = Time.time + w.seconds;
                if (y is CustomYieldInstruction cy) co.customDone = !cy.keepWaiting;
                return;
            }
        }

        static void Finish(Coroutine co)
        {
            co.done = true;
            coroutines.Remove(co);
        }

        static bool Ready(Coroutine co)
        {
            object y = co.waitingFor;
            if (y is Coroutine other) return other.done;
            if (y is WaitForEndOfFrame || y is WaitForFixedUpdate) return true;
            if (co.yieldedFrame >= Time.frameCount) return false;
            if (y is WaitForSeconds) return Time.time >= co.resumeAt - 1e-5f;
            if (y is CustomYieldInstruction cy) return co.customDone || !cy.keepWaiting;
            return true;
        }

        static void ResumeCoroutines(Func<object, bool> phase)
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.done || !phase(co.waitingFor)) continue;
                if (co.owner.destroyed || !co.owner.gameObject.IsLive) { Finish(co); continue; }
                if (Ready(co)) Advance(co);
            }
        }

        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> match)
        {
            foreach (Coroutine co in coroutines.ToArray())
                if (co.owner == (object)owner && match(co)) Finish(co);
        }

        // ---------------------------------------------------------------- Invoke

        internal static void AddInvoke(MonoBehaviour target, string method, float time, float repeat)
        {
            invokes.Add(new InvokeEntry { target = target, method = method, due = Time.time + time, repeat = repeat });
        }

        internal static void CancelInvoke(MonoBehaviour target, string method)
        {
            invokes.RemoveAll(e => e.target == (object)target && (method == null || e.method == method));
        }

        internal static bool IsInvoking(MonoBehaviour target, string method)
        {
            return invokes.Any(e => e.target == (object)target && (method == null || e.method == method));
        }

        static void RunInvokes()
        {
            foreach (InvokeEntry e in invokes.Where(i => i.due <= Time.time + 1e-5f).OrderBy(i => i.due).ToList())
            {
                if (!invokes.Contains(e)) continue;
                if (e.target.destroyed) { invokes.Remove(e); continue; }
                if (!e.target.gameObject.IsLive) continue;
                if (e.repeat > 0f) e.due += e.repeat;
                else invokes.Remove(e);
                CallMethod(e.target, e.method, null, true);
            }
        }

        // ---------------------------------------------------------------- destroy

        internal static void ScheduleDestroy(Object obj, float time)
        {
            destroyQueue.Add(new KeyValuePair<Object, float>(obj, time));
        }

        static void RunDestroys()
        {
            foreach (KeyValuePair<Object, float> e in destroyQueue.Where(d => d.Value <= Time.time + 1e-5f).ToList())
            {
                destroyQueue.Remove(e);
                if (e.Key) DestroyNow(e.Key);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj is GameObject go)
            {
                List<Transform> all = go.transform.SelfAndDescendants().ToList();
                foreach (Transform t in all)
                    foreach (Component c in t.gameObject.components.ToArray())
                        TearDown(c);
                foreach (Transform t in all)
                {
                    t.gameObject.destroyed = true;
                    t.destroyed = true;
                    objects.Remove(t.gameObject);
                }
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            }
            else if (obj is Transform)
            {
                Debug.LogError("Destroying the transform component is not permitted.");
            }
            else if (obj is Component c)
            {
                TearDown(c);
                c.gameObject.components.Remove(c);
            }
            else
            {
                obj.destroyed = true;
            }
        }

        static void TearDown(Component c)
        {
            if (c.destroyed || c is Transform) return;
            if (c.enabledCalled) Disable(c);
            if (c is MonoBehaviour mb)
            {
                if (c.awoken) Message(mb, "OnDestroy");
                StopCoroutines(mb, co => true);
                CancelInvoke(mb, null);
                behaviours.Remove(mb);
                pendingStart.Remove(mb);
            }
            c.destroyed = true;
        }

        // ---------------------------------------------------------------- scenes

        static void RunSceneLoad()
        {
            if (pendingScene == null) return;
            string sceneName = pendingScene;
            pendingScene = null;
            foreach (GameObject go in SceneObjects().Where(g => g.transform.parent == null && !g.keepOnLoad).ToList())
                DestroyNow(go);
            SceneManager.activeSceneName = sceneName;
            LoadedScenes.Add(sceneName);
            Guard(() => SceneManager.RaiseLoaded());
        }
    }
}
