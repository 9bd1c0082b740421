// Stand-in for Unity's player loop: the objects of the loaded scenes, the messages Unity sends by
// name (Awake, OnEnable, Start, Update, OnGUI, ...), coroutines, InvokeRepeating, deferred Destroy,
// the build list of scenes and the frame loop that the host and the tests step.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.StandIn
{
    public static class Engine
    {
        class Scene { public string Name; public Action Build; }

        class Invocation { public MonoBehaviour Owner; public string Method; public float Next; public float Rate; }

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Scene> buildList = new List<Scene>();
        static readonly List<Object> destroyQueue = new List<Object>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Invocation> invocations = new List<Invocation>();
        static readonly HashSet<Component> awoken = new HashSet<Component>();
        static readonly HashSet<Component> started = new HashSet<Component>();
        static readonly List<AsyncOperation> loading = new List<AsyncOperation>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static int pendingScene = -1;

        /// <summary>Seconds of game time a frame lasts at time scale 1.</summary>
        public static float FrameSeconds = 1f / 30f;

        /// <summary>True while a scene is being built: its objects get their messages once it is whole.</summary>
        public static bool Building { get; private set; }

        public static string ActiveScene { get; private set; } = "";

        public static bool QuitRequested { get; internal set; }

        /// <summary>Every exception a message or coroutine threw, as Unity would log it.</summary>
        public static readonly List<Exception> Exceptions = new List<Exception>();

        /// <summary>Fills the fields that a scene file would fill for the scene just built.</summary>
        public static Action<IList<GameObject>> SceneFields = SceneFieldFiller.Fill;

        /// <summary>Clears every object, scene, pref and setting of the stand-ins.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects) go.destroyed = true;
            objects.Clear(); buildList.Clear(); destroyQueue.Clear(); coroutines.Clear(); invocations.Clear();
            awoken.Clear(); started.Clear(); loading.Clear(); Exceptions.Clear();
            pendingScene = -1; Building = false; ActiveScene = ""; QuitRequested = false;
            Time.Reset();
            PlayerPrefs.DeleteAll();
            if (Settings.PersistentDataPath == Settings.DefaultDataPath && System.IO.Directory.Exists(Settings.DefaultDataPath))
                System.IO.Directory.Delete(Settings.DefaultDataPath, true);
            Input.Reset();
            Resources.Reset();
            Application.Reset();
            GooglePlayGames.PlayGamesPlatform.Reset();
            Facebook.Unity.FB.Reset();
            GoogleMobileAds.Api.InterstitialAd.Loaded.Clear();
            GoogleMobileAds.Api.InterstitialAd.Shown.Clear();
            AppStore.Reset();
        }

        public static void AddScene(string name, Action build) { buildList.Add(new Scene { Name = name, Build = build }); }

        public static int SceneIndex(string name) { return buildList.FindIndex(s => s.Name == name); }

        /// <summary>Loads a scene at once, as the player does with the first scene.</summary>
        public static void Start(string scene)
        {
            RequestLoad(SceneIndex(scene), scene);
            EndOfFrame();
        }

        /// <summary>Runs the given number of frames.</summary>
        public static void Step(int frames = 1)
        {
            for (int i = 0; i < frames && !QuitRequested; i++) Frame();
        }

        /// <summary>Runs frames until the given seconds of unscaled game time have passed.</summary>
        public static void Run(float seconds)
        {
            int frames = (int)Math.Ceiling(seconds / FrameSeconds - 1e-4);
            Step(frames);
        }

        /// <summary>Runs frames until the condition holds or the seconds have passed; returns the condition.</summary>
        public static bool RunUntil(Func<bool> condition, float seconds)
        {
            for (float t = 0; t < seconds && !QuitRequested; t += FrameSeconds)
            {
                if (condition()) return true;
                Frame();
            }
            return condition();
        }

        internal static void Register(GameObject go) { objects.Add(go); }

        internal static IEnumerable<GameObject> SceneObjects()
        {
            return objects.Where(o => !o.destroyed && !o.isPrefab).ToList();
        }

        static void Frame()
        {
            Time.Advance(FrameSeconds);
            List<MonoBehaviour> live = Behaviours();
            foreach (MonoBehaviour mb in live)
                if (Runs(mb) && started.Add(mb)) Send(mb, "Start");
            foreach (MonoBehaviour mb in live)
                if (Runs(mb) && started.Contains(mb)) Send(mb, "Update");
            foreach (GameObject go in objects.ToList())
                if (!go.destroyed && !go.isPrefab && go.activeInHierarchy && go.GetComponent<Animator>() is Animator a && a.enabled) a.Tick(Time.deltaTime);
            RunInvocations();
            RunCoroutines();
            foreach (MonoBehaviour mb in Behaviours())
                if (Runs(mb) && started.Contains(mb)) Send(mb, "OnGUI");
            Input.EndFrame();
            EndOfFrame();
        }

        static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in objects.ToList())
                if (!go.destroyed && !go.isPrefab && go.activeInHierarchy)
                    foreach (Component c in go.components.ToList())
                        if (c is MonoBehaviour mb) list.Add(mb);
            return list;
        }

        static bool Runs(MonoBehaviour mb)
        {
            return !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy && awoken.Contains(mb);
        }

        /// <summary>Sends a message to every script of every live object, as the host's application events do.</summary>
        public static void Broadcast(string message, params object[] args)
        {
            foreach (MonoBehaviour mb in Behaviours())
                if (awoken.Contains(mb)) Send(mb, message, args);
        }

        // ---- messages ----

        static MethodInfo Find(Type type, string name, int args)
        {
            var key = (type, name, args);
            if (methods.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args);
                if (found != null) break;
            }
            methods[key] = found;
            return found;
        }

        /// <summary>Calls a method by name, as Unity sends a message; a returned IEnumerator runs as a coroutine.</summary>
        public static object Send(Component target, string message, params object[] args)
        {
            if (!(target is MonoBehaviour)) return null;
            MethodInfo m = Find(target.GetType(), message, args.Length);
            if (m == null) return null;
            try
            {
                object result = m.Invoke(target, args);
                if (result is IEnumerator routine && m.ReturnType == typeof(IEnumerator))
                    StartCoroutine((MonoBehaviour)target, routine);
                return result;
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        internal static object Call(MonoBehaviour target, string method, object arg)
        {
            MethodInfo m = Find(target.GetType(), method, 1);
            if (m == null) { Debug.LogError("Coroutine '" + method + "' couldn't be started!"); return null; }
            try { return m.Invoke(target, new[] { arg }); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
        }

        internal static void Wake(Component c)
        {
            if (!(c is MonoBehaviour mb) || c.destroyed) return;
            if (awoken.Add(mb)) Send(mb, "Awake");
            if (mb.enabled && mb.gameObject.activeInHierarchy && !mb.destroyed) Send(mb, "OnEnable");
        }

        internal static void ActiveChanged(GameObject go, bool active)
        {
            foreach (GameObject o in Hierarchy(go))
            {
                if (o != go && !o.activeSelf) continue;
                foreach (Component c in o.components.ToList())
                {
                    if (active) Wake(c);
                    else if (c is MonoBehaviour mb)
                    {
                        if (mb.enabled && awoken.Contains(mb)) Send(mb, "OnDisable");
                        coroutines.RemoveAll(r => r.Owner == mb);
                    }
                }
            }
        }

        static List<GameObject> Hierarchy(GameObject root)
        {
            List<GameObject> list = new List<GameObject> { root };
            for (int i = 0; i < list.Count; i++)
                foreach (Transform child in list[i].transform.children) list.Add(child.gameObject);
            return list;
        }

        // ---- coroutines and invocations ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return null;
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine(owner, routine);
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        static void RunCoroutines()
        {
            foreach (Coroutine c in coroutines.ToList())
            {
                if (c.Done || c.Owner.destroyed || !c.Owner.gameObject.activeInHierarchy) { c.Done = true; coroutines.Remove(c); continue; }
                if (Ready(c)) Advance(c);
                if (c.Done) coroutines.Remove(c);
            }
        }

        static bool Ready(Coroutine c)
        {
            object w = c.Waiting;
            if (w == null) return true;
            if (w is WaitForSeconds) return Time.time >= c.Until;
            if (w is WWW www) return www.Wait();
            if (w is AsyncOperation op) return op.isDone;
            if (w is Coroutine other) return other.Done;
            return true;
        }

        static void Advance(Coroutine c)
        {
            while (c.Stack.Count > 0)
            {
                IEnumerator top = c.Stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); c.Done = true; return; }
                if (!moved) { c.Stack.Pop(); continue; }
                object current = top.Current;
                if (current is IEnumerator nested) { c.Stack.Push(nested); continue; }
                c.Waiting = current;
                if (current is WaitForSeconds ws) c.Until = Time.time + ws.seconds;
                return;
            }
            c.Done = true;
        }

        internal static void InvokeRepeating(MonoBehaviour owner, string method, float time, float rate)
        {
            invocations.Add(new Invocation { Owner = owner, Method = method, Next = Time.time + time, Rate = rate });
        }

        static void RunInvocations()
        {
            foreach (Invocation i in invocations.ToList())
            {
                if (i.Owner.destroyed) { invocations.Remove(i); continue; }
                if (Time.time + 1e-5f < i.Next) continue;
                if (i.Rate > 0) i.Next += i.Rate; else invocations.Remove(i);
                Send(i.Owner, i.Method);
            }
        }

        // ---- destroy, instantiate, scenes ----

        internal static void Destroy(Object obj)
        {
            if (!ReferenceEquals(obj, null) && !destroyQueue.Contains(obj)) destroyQueue.Add(obj);
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy) ActiveChanged(go, false);
                foreach (GameObject o in Hierarchy(go))
                {
                    foreach (Component c in o.components) Forget(c);
                    o.destroyed = true;
                    objects.Remove(o);
                }
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            }
            else if (obj is Component c)
            {
                if (c is Transform) { DestroyNow(c.gameObject); return; }
                if (c is MonoBehaviour mb && mb.enabled && mb.gameObject.activeInHierarchy && awoken.Contains(mb)) Send(mb, "OnDisable");
                c.gameObject.components.Remove(c);
                Forget(c);
            }
            else obj.destroyed = true;
        }

        static void Forget(Component c)
        {
            c.destroyed = true;
            awoken.Remove(c); started.Remove(c);
            coroutines.RemoveAll(r => r.Owner == c);
            invocations.RemoveAll(i => i.Owner == c);
        }

        internal static Object Instantiate(Object original)
        {
            if (original is Component comp)
            {
                GameObject copy = (GameObject)Instantiate(comp.gameObject);
                return copy.components[comp.gameObject.components.IndexOf(comp)];
            }
            if (!(original is GameObject source))
            {
                Object o = original.CloneShallow();
                o.name = original.name + "(Clone)";
                return o;
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject root = CloneTree(source, null, map);
            root.name = source.name + "(Clone)";
            root.transform.position = source.transform.position;
            root.transform.rotation = source.transform.rotation;
            foreach (Object o in map.Values)
                if (o is Component c && !(c is Transform)) SceneFieldFiller.Remap(c, map);
            if (root.activeInHierarchy && !Building)
                foreach (GameObject o in Hierarchy(root))
                    if (o.activeInHierarchy)
                        foreach (Component c in o.components.ToList()) Wake(c);
            return root;
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(source.name, source.transform.GetType());
            map[source] = go; map[source.transform] = go.transform;
            go.tag = source.tag; go.layer = source.layer;
            if (!source.activeSelf) go.SetActive(false);
            if (parent != null) go.transform.parent = parent;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localEulerAngles = source.transform.localEulerAngles;
            go.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components.Skip(1))
            {
                Component copy = (Component)c.CloneShallow();
                copy.gameObject = go;
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in source.transform.children.ToList()) CloneTree(child.gameObject, go.transform, map);
            return go;
        }

        internal static AsyncOperation RequestLoad(int index, string name)
        {
            if (index < 0 || index >= buildList.Count)
            {
                Debug.LogError("Scene '" + (name ?? index.ToString()) + "' couldn't be loaded because it has not been added to the build settings");
                return new AsyncOperation();
            }
            pendingScene = index;
            AsyncOperation op = new AsyncOperation();
            loading.Add(op);
            return op;
        }

        static void EndOfFrame()
        {
            while (destroyQueue.Count > 0)
            {
                Object o = destroyQueue[0];
                destroyQueue.RemoveAt(0);
                DestroyNow(o);
            }
            if (pendingScene >= 0) LoadNow();
        }

        static void LoadNow()
        {
            Scene scene = buildList[pendingScene];
            pendingScene = -1;
            foreach (GameObject go in objects.ToList())
                if (!go.destroyed && !go.isPrefab && !go.transform.root.gameObject.dontDestroy) DestroyNow(go);
            ActiveScene = scene.Name;
            Debug.Log("Loaded scene " + scene.Name);
            int first = objects.Count;
            Building = true;
            try
            {
                scene.Build?.Invoke();
                SceneFields?.Invoke(objects.Skip(first).ToList());
            }
            finally { Building = false; }
            foreach (GameObject go in objects.Skip(first).ToList())
                if (!go.destroyed && go.activeInHierarchy)
                    foreach (Component c in go.components.ToList()) Wake(c);
            foreach (AsyncOperation op in loading) op.Complete();
            loading.Clear();
        }
    }
}
