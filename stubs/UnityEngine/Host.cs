// Stand-in for the Unity player: the frame loop (fixed 1/60 s steps), the script lifecycle (Awake,
// Start, Update, LateUpdate, OnGUI, OnTriggerEnter, pause and focus), coroutines, trigger checks,
// deferred destruction and scenes built by the host. Its public members are the host's controls:
// the example and the tests start a fresh player, register scenes, step frames, tap, click and pause.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Action> later = new List<Action>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<Object> toDestroy = new List<Object>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static AsyncOperation loading;
        static string loadingScene;
        static bool tapQueued, inFrame, endOfFrame;
        static Button clickQueued;
        static string guiQueued;
        static int building;
        internal static int frame;
        internal static bool playing, tapped;
        internal static string guiClicked;
        internal static string dataPath;

        /// <summary>A fresh player: every object, scene, asset and service state of the last one is gone.</summary>
        public static void Reset(string persistentDataPath = null)
        {
            playing = false;
            foreach (var go in roots.ToArray()) DestroyNow(go);
            roots.Clear(); coroutines.Clear(); later.Clear(); scenes.Clear(); toDestroy.Clear(); touching.Clear();
            loading = null; clickQueued = null; guiQueued = guiClicked = null; tapQueued = tapped = false;
            frame = 0;
            dataPath = persistentDataPath;
            Time.Reset();
            Random.Seed(1);
            Resources.UnloadUnusedAssets();
            QualitySettings.shadowDistance = 0;
            Debug.History.Clear();
            AndroidDevice.Calls.Clear();
            DG.Tweening.DOTween.Clear();
            Advertisements.Advertisement.Reset();
            Purchasing.UnityPurchasing.Reset();
            ChartboostSDK.Chartboost.Reset();
            playing = true;
        }

        /// <summary>Stops the player: Application.isPlaying turns false, as in the editor outside play mode.</summary>
        public static void Quit() { playing = false; }

        public static void RegisterScene(string name, Action build) { scenes[name] = build; }

        public static void LoadScene(string name)
        {
            foreach (var go in roots.ToArray()) if (!go.keep) DestroyNow(go);
            building++;
            try { scenes[name](); }
            finally { building--; }
            foreach (var go in roots.ToArray()) AwakeTree(go);
        }

        internal static AsyncOperation LoadSceneAsync(string name)
        {
            loading = new AsyncOperation();
            loadingScene = name;
            return loading;
        }

        public static void Step(int frames = 1) { for (int i = 0; i < frames; i++) Frame(); }
        public static void Tap() { tapQueued = true; }
        public static void Gui(string text) { guiQueued = text; }
        /// <summary>Runs the action in the next frame, after the coroutines: how the services answer.</summary>
        public static void Later(Action action) { later.Add(action); }

        /// <summary>The n-th (from 1) button in the hierarchy whose object, named without "(Clone)", is named so.</summary>
        public static Button FindButton(string name, int n)
        {
            foreach (var b in Components<Button>())
                if (b.gameObject.activeInHierarchy && b.name.Replace("(Clone)", "") == name && --n == 0) return b;
            return null;
        }

        /// <summary>As Unity's event system: interactable, and no canvas group above it blocks it.</summary>
        public static bool Reachable(Selectable b)
        {
            if (!b.gameObject.activeInHierarchy || !b.interactable) return false;
            for (var t = b.transform; t != null; t = t.parent)
            {
                var g = t.GetComponent<CanvasGroup>();
                if (g != null && (!g.interactable || !g.blocksRaycasts)) return false;
            }
            return true;
        }

        /// <summary>Clicks the button in the next frame, as the event system would; a blocked click does nothing.</summary>
        public static void Click(Button b) { clickQueued = b; }

        public static void Pause()
        {
            foreach (var b in Behaviours()) Call(b, "OnApplicationPause", true);
            foreach (var b in Behaviours()) Call(b, "OnApplicationFocus", false);
        }

        public static IEnumerable<GameObject> Roots => roots.ToArray();

        /// <summary>Every component of type T in the scene, in hierarchy order.</summary>
        public static List<T> Components<T>()
        {
            var list = new List<T>();
            foreach (var go in roots.ToArray()) Collect(go, list, false);
            return list;
        }

        static void Collect<T>(GameObject go, List<T> list, bool activeOnly)
        {
            if (activeOnly && !go.activeInHierarchy) return;
            foreach (var c in go.components) if (c is T t && !c.destroyed) list.Add(t);
            foreach (var child in go.transform.m_Children.ToArray()) Collect(child.gameObject, list, activeOnly);
        }

        static List<MonoBehaviour> Behaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (var go in roots.ToArray()) Collect(go, list, true);
            return list;
        }

        static void Frame()
        {
            frame++;
            inFrame = true;
            Time.Advance();
            tapped = tapQueued; tapQueued = false;
            var due = later.ToArray();
            later.Clear();
            guiClicked = guiQueued; guiQueued = null;

            CheckTriggers();
            if (clickQueued != null)
            {
                var b = clickQueued;
                clickQueued = null;
                if (Reachable(b)) Guard(() => b.onClick.Invoke());
            }
            for (int pass = 0; pass < 8; pass++)
            {
                bool any = false;
                foreach (var b in Behaviours())
                    if (!b.started && b.enabled && b.gameObject.activeInHierarchy) { b.started = true; any = true; Call(b, "Start"); }
                if (!any) break;
            }
            // No FixedUpdate is broadcast in this stub, whereas Unity calls FixedUpdate on each
            // fixed physics step.
            Broadcast("Update");
            RunCoroutines();
            foreach (var a in due) Guard(a);
            DG.Tweening.DOTween.Step(Time.deltaTime);
            Broadcast("LateUpdate");
            Broadcast("OnGUI");
            endOfFrame = true;
            RunCoroutines();
            endOfFrame = false;
            // Deferred destruction happens here, after the end-of-frame coroutines, whereas Unity
            // destroys such objects after the Update loop and before rendering.
            var dead = toDestroy.ToArray();
            toDestroy.Clear();
            foreach (var o in dead) DestroyNow(o);
            if (loading != null)
            {
                // Progress here rises by a fixed 0.3 each frame rather than with real loading:
                // from 0 to 0.3, 0.6 and 0.9, and the scene loads on the fourth frame after the
                // request.
                if (loading.progress < 0.85f) loading.progress += 0.3f;
                else
                {
                    var op = loading;
                    loading = null;
                    LoadScene(loadingScene);
                    op.progress = 1f;
                    op.isDone = true;
                }
            }
            coroutines.RemoveAll(c => c.done);
            tapped = false;
            guiClicked = null;
            inFrame = false;
        }

        /// <summary>Calls the per-frame method on every started, enabled behaviour of an active object.</summary>
        static void Broadcast(string name)
        {
            foreach (var b in Behaviours()) if (b.started && b.enabled && b.gameObject.activeInHierarchy) Call(b, name);
        }

        // Lifecycle ---------------------------------------------------------------------------------

        internal static void ComponentAdded(Component c)
        {
            if (c is MonoBehaviour b && building == 0 && playing && c.gameObject.activeInHierarchy) Awake(b);
        }

        static void Awake(MonoBehaviour b)
        {
            if (b.awoken) return;
            b.awoken = true;
            Call(b, "Awake");
        }

        internal static void AwakeTree(GameObject root)
        {
            if (building > 0 || !playing) return;
            var all = new List<GameObject>();
            Collect(root, all);
            foreach (var go in all)
                if (go.activeInHierarchy)
                    foreach (var c in go.components.ToArray()) if (c is MonoBehaviour b && !b.destroyed) Awake(b);
        }

        static void Collect(GameObject go, List<GameObject> list)
        {
            list.Add(go);
            foreach (var child in go.transform.m_Children.ToArray()) Collect(child.gameObject, list);
        }

        internal static void Suspend(bool on) { building += on ? 1 : -1; }

        internal static void ActiveChanged(GameObject go)
        {
            if (go.activeInHierarchy) AwakeTree(go);
            else foreach (var c in coroutines) if (!c.owner.gameObject.activeInHierarchy) c.done = true;
        }

        internal static MethodInfo FindMethod(Type type, string name, int args)
        {
            if (methods.TryGetValue((type, name, args), out var found)) return found;
            for (var t = type; t != null && found == null; t = t.BaseType)
                foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && (args < 0 ? m.GetParameters().Length <= 1 : m.GetParameters().Length == args)) { found = m; break; }
            return methods[(type, name, args)] = found;
        }

        static void Call(MonoBehaviour b, string name, object arg)
        {
            var m = FindMethod(b.GetType(), name, 1);
            if (m != null) Call(b, m, new[] { arg });
        }

        static void Call(MonoBehaviour b, string name)
        {
            var m = FindMethod(b.GetType(), name, 0);
            if (m != null && !b.destroyed) Call(b, m, null);
        }

        internal static void Call(MonoBehaviour b, MethodInfo m, object[] args)
        {
            try { m.Invoke(b, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }

        static void Guard(Action a)
        {
            try { a(); }
            catch (Exception e) { Debug.LogException(e); }
        }

        // Coroutines --------------------------------------------------------------------------------

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner };
            c.stack.Push(routine);
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                c.done = true;
                return c;
            }
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (var c in coroutines) if (c.owner == (object)owner) c.done = true;
        }

        static void Advance(Coroutine c)
        {
            while (!c.done)
            {
                var top = c.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); c.done = true; return; }
                if (c.done) return;
                if (!more)
                {
                    c.stack.Pop();
                    if (c.stack.Count == 0) { c.done = true; return; }
                    continue;
                }
                var y = top.Current;
                if (y is IEnumerator inner) { c.stack.Push(inner); continue; }
                if (y is Coroutine other && other.done) continue;
                c.waiting = y;
                c.frame = y is WaitForEndOfFrame && inFrame && !endOfFrame ? frame : frame + 1;
                if (y is WaitForSeconds w) c.until = Time.time + w.seconds;
                return;
            }
        }

        static void RunCoroutines()
        {
            foreach (var c in coroutines.ToArray())
            {
                if (c.done || c.frame > frame) continue;
                bool ready;
                switch (c.waiting)
                {
                    case WaitForEndOfFrame _: ready = endOfFrame; break;
                    case WaitForSeconds _: ready = !endOfFrame && Time.time >= c.until - 1e-5f; break;
                    case Coroutine other: ready = !endOfFrame && other.done; break;
                    case AsyncOperation op: ready = !endOfFrame && op.isDone; break;
                    default: ready = !endOfFrame; break;
                }
                if (ready) Advance(c);
            }
        }

        // Physics triggers --------------------------------------------------------------------------

        static void CheckTriggers()
        {
            var all = new List<Collider>();
            foreach (var go in roots.ToArray()) Collect(go, all, true);
            all.RemoveAll(c => !c.enabled);
            var now = new HashSet<(Collider, Collider)>();
            var enter = new List<(Collider, Collider)>();
            foreach (var body in all)
            {
                if (body.GetComponent<Rigidbody>() == null) continue;
                var bb = body.bounds;
                foreach (var trigger in all)
                {
                    if (!trigger.isTrigger || trigger.gameObject == body.gameObject || !Overlap(bb, trigger.bounds)) continue;
                    now.Add((body, trigger));
                    if (!touching.Contains((body, trigger))) enter.Add((body, trigger));
                }
            }
            touching = now;
            // Only the object with the Rigidbody gets OnTriggerEnter here, and no OnTriggerStay or
            // OnTriggerExit is sent, whereas Unity sends trigger messages to both objects of the
            // pair.
            foreach (var (body, trigger) in enter)
                foreach (var c in body.gameObject.components.ToArray())
                    if (c is MonoBehaviour b && b.gameObject.activeInHierarchy) Call(b, "OnTriggerEnter", trigger);
        }

        static bool Overlap(Bounds a, Bounds b)
        {
            bool solid(Bounds x) => x.size.x > 0 && x.size.y > 0 && x.size.z > 0;
            // Only axis-aligned bounds are compared here, not the collider shapes that Unity's
            // physics tests, and bounds with zero size on any axis never overlap.
            return solid(a) && solid(b) && a.Intersects(b);
        }

        // Destruction and lookup --------------------------------------------------------------------

        internal static void Destroy(Object o, bool now)
        {
            if (o == null) return;
            if (now) DestroyNow(o);
            else toDestroy.Add(o);
        }

        static void DestroyNow(Object o)
        {
            if (o is null || o.destroyed) return;
            if (o is GameObject go)
            {
                foreach (var child in go.transform.m_Children.ToArray()) DestroyNow(child.gameObject);
                go.transform.Detach();
                foreach (var c in go.components) { c.destroyed = true; if (c is MonoBehaviour b) StopCoroutines(b); }
                go.transform.destroyed = true;
            }
            else if (o is Component c && !(o is Transform))
            {
                c.gameObject.components.Remove(c);
                if (c is MonoBehaviour b) StopCoroutines(b);
            }
            o.destroyed = true;
        }

        internal static GameObject Find(string name)
        {
            if (name.StartsWith("/"))
            {
                var parts = name.Substring(1).Split(new[] { '/' }, 2);
                foreach (var go in roots)
                    if (go.name == parts[0] && go.activeInHierarchy)
                    {
                        var t = parts.Length > 1 ? go.transform.Find(parts[1]) : go.transform;
                        if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                    }
                return null;
            }
            var all = new List<GameObject>();
            foreach (var go in roots.ToArray()) Collect(go, all);
            foreach (var go in all) if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
    }
}
