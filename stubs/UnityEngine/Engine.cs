// Stand-in for the Unity engine (not the engine itself): the player loop that a host drives. It
// keeps the scene's objects, calls the scripts' messages in Unity's order, runs Invoke and
// coroutines on scaled time, and takes the host's input, contacts and focus changes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string methodName;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done, endOfFrame;
        internal int resumeFrame;
        internal double resumeTime = double.MinValue;
        internal Coroutine waitingFor;
    }

    public static class Engine
    {
        internal class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public double time;
            public float repeat;
        }

        internal static readonly List<GameObject> sceneObjects = new List<GameObject>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<MonoBehaviour> pendingStart = new List<MonoBehaviour>();
        static readonly List<Object> pendingDestroy = new List<Object>();
        static readonly List<Action> nextFrame = new List<Action>();
        static readonly Dictionary<Type, object> services = new Dictionary<Type, object>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        internal static bool makingAsset;
        static bool loaded;

        public static int frameCount { get; private set; }

        /// <summary>Exceptions thrown by scripts; the engine logs them and goes on, as Unity does.</summary>
        public static readonly List<Exception> exceptions = new List<Exception>();

        /// <summary>Empties the scene and every engine state, as a new start of the program.</summary>
        public static void Reset()
        {
            foreach (var go in sceneObjects.ToList()) MarkDestroyed(go);
            sceneObjects.Clear();
            invokes.Clear();
            coroutines.Clear();
            pendingStart.Clear();
            pendingDestroy.Clear();
            nextFrame.Clear();
            services.Clear();
            exceptions.Clear();
            loaded = false;
            frameCount = 0;
            Time.Reset();
            Input.Reset();
            Resources.Reset();
            PlayerPrefs.Reset();
            Application.Reset();
        }

        /// <summary>One state object a run, for the stand-ins of outside services.</summary>
        public static T Service<T>() where T : new()
        {
            if (!services.TryGetValue(typeof(T), out var s)) services[typeof(T)] = s = new T();
            return (T)s;
        }

        /// <summary>Runs an action at the start of the next frame (a service's late answer).</summary>
        public static void NextFrame(Action action) => nextFrame.Add(action);

        /// <summary>The built scene starts: Awake, then OnEnable, object by object in creation order.</summary>
        public static void LoadScene()
        {
            loaded = true;
            foreach (var go in sceneObjects.ToList()) Refresh(go, false);
        }

        internal static void Refresh(GameObject go, bool recursive)
        {
            if (go.destroyed) return;
            if (loaded && go.inScene)
            {
                foreach (var b in go.components.OfType<MonoBehaviour>().ToList())
                {
                    if (b.destroyed) continue;
                    bool active = go.activeInHierarchy;
                    if (active && !b.awoken)
                    {
                        b.awoken = true;
                        Call(b, "Awake");
                    }
                    bool on = go.activeInHierarchy && b.enabled && !b.destroyed;
                    if (on && !b.isOn)
                    {
                        b.isOn = true;
                        if (!b.started && !pendingStart.Contains(b)) pendingStart.Add(b);
                        Call(b, "OnEnable");
                    }
                    else if (!on && b.isOn)
                    {
                        b.isOn = false;
                        if (!go.activeInHierarchy) StopCoroutines(c => c.owner == b);
                        Call(b, "OnDisable");
                    }
                }
            }
            if (recursive)
                foreach (var child in go.transform.children.ToList()) Refresh(child.gameObject, true);
        }

        internal static MethodInfo Method(Type type, string name, int argCount)
        {
            var key = (type, name, argCount);
            if (methods.TryGetValue(key, out var m)) return m;
            for (var t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == argCount);
            return methods[key] = m;
        }

        /// <summary>Calls a message by name if the behaviour has it; a script's exception is logged.</summary>
        internal static void Call(MonoBehaviour b, string name, params object[] args)
        {
            var m = Method(b.GetType(), name, args.Length);
            if (m == null) return;
            try
            {
                m.Invoke(b, args);
            }
            catch (TargetInvocationException e)
            {
                exceptions.Add(e.InnerException);
                Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + b.GetType().Name + "." + name + ")");
            }
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat) =>
            invokes.Add(new Invocation { owner = owner, method = method, time = Time.exactTime + time, repeat = repeat });

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            var c = new Coroutine { owner = owner, routine = routine, methodName = methodName };
            c.stack.Push(routine);
            coroutines.Add(c);
            Step(c);
            return c;
        }

        internal static void StopCoroutines(Predicate<Coroutine> match)
        {
            foreach (var c in coroutines.Where(c => match(c))) c.done = true;
            coroutines.RemoveAll(c => c.done);
        }

        static void Step(Coroutine c)
        {
            c.endOfFrame = false;
            c.waitingFor = null;
            c.resumeTime = double.MinValue;
            c.resumeFrame = int.MaxValue;
            while (!c.done)
            {
                bool more;
                try
                {
                    more = c.stack.Peek().MoveNext();
                }
                catch (Exception e)
                {
                    exceptions.Add(e);
                    Debug.LogError(e.GetType().Name + ": " + e.Message + " (coroutine of " + c.owner.GetType().Name + ")");
                    more = false;
                    c.stack.Clear();
                }
                if (!more)
                {
                    if (c.stack.Count > 0) c.stack.Pop();
                    if (c.stack.Count == 0) c.done = true;
                    continue;
                }
                switch (c.stack.Peek().Current)
                {
                    case IEnumerator nested:
                        c.stack.Push(nested);
                        continue;
                    case WaitForSeconds w:
                        c.resumeTime = Time.exactTime + w.seconds;
                        break;
                    case WaitForEndOfFrame _:
                        c.endOfFrame = true;
                        break;
                    case Coroutine other:
                        c.waitingFor = other;
                        break;
                    default:
                        c.resumeFrame = frameCount + 1;
                        break;
                }
                return;
            }
        }

        static bool Ready(Coroutine c) =>
            !c.done && !c.endOfFrame &&
            (c.waitingFor != null ? c.waitingFor.done : c.resumeTime > double.MinValue ? Time.exactTime >= c.resumeTime : frameCount >= c.resumeFrame);

        internal static void Destroy(Object obj)
        {
            if (obj != null && !pendingDestroy.Contains(obj)) pendingDestroy.Add(obj);
        }

        /// <summary>
        /// Destroying an object or a component here sends no OnDestroy message, unlike Unity, which
        /// sends OnDestroy to each script of a destroyed object. Clean-up that scripts do in
        /// OnDestroy never runs under this stub.
        /// </summary>
        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                if (go.activeSelf) go.SetActive(false);
                go.transform.SetParent(null, true);
                MarkDestroyed(go);
            }
            else if (obj is Component c)
            {
                if (c is Behaviour b) b.enabled = false;
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
            else obj.destroyed = true;
        }

        static void MarkDestroyed(GameObject go)
        {
            foreach (var child in go.transform.children.ToList()) MarkDestroyed(child.gameObject);
            go.destroyed = true;
            foreach (var c in go.components) c.destroyed = true;
            sceneObjects.Remove(go);
            invokes.RemoveAll(i => i.owner.gameObject == go);
            StopCoroutines(c => c.owner.gameObject == go);
        }

        internal static Object Instantiate(Object original)
        {
            // Only a GameObject can be cloned: any other Object fails this cast with an
            // InvalidCastException. Unity's Instantiate also clones a component (together with its
            // whole object) or an asset.
            var source = (GameObject)original;
            var map = new Dictionary<Object, Object>();
            var root = CloneObject(source, map);
            root.name = source.name + "(Clone)";
            foreach (var pair in map.Where(p => p.Key is Component))
                Serializer.CopyFields(pair.Key, pair.Value, map);
            root.transform.SetParent(null, false);
            return root;
        }

        static GameObject CloneObject(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name, true) { tag = source.tag };
            copy.components.Clear();
            foreach (var c in source.components)
            {
                var cc = (Component)Activator.CreateInstance(c.GetType());
                cc.gameObject = copy;
                copy.components.Add(cc);
                map[c] = cc;
            }
            map[source] = copy;
            var t = source.transform;
            copy.transform.localPosition = t.localPosition;
            copy.transform.rotation = t.rotation;
            copy.transform.localScale = t.localScale;
            ((RectTransform)copy.transform).sizeDelta = ((RectTransform)t).sizeDelta;
            copy.active = source.activeSelf;
            foreach (var child in t.children)
            {
                var cc = CloneObject(child.gameObject, map);
                cc.transform.parent = copy.transform;
                copy.transform.children.Add(cc.transform);
            }
            return copy;
        }

        internal static T[] FindObjectsOfType<T>() where T : Object =>
            sceneObjects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>()
                .Where(c => !(c is Behaviour b) || b.enabled).ToArray();

        static IEnumerable<MonoBehaviour> Running() =>
            sceneObjects.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>().ToList()).Where(b => b.isOn && b.started && !b.destroyed);

        /// <summary>One frame of the player loop.</summary>
        public static void Frame()
        {
            frameCount++;
            Time.Advance();
            var actions = nextFrame.ToList();
            nextFrame.Clear();
            foreach (var a in actions) a();

            StartNew();

            foreach (var b in Running().ToList()) if (b.isOn) Call(b, "Update");

            foreach (var i in invokes.Where(i => i.time <= Time.exactTime).ToList())
            {
                if (!invokes.Contains(i) || i.owner.destroyed) continue;
                if (i.repeat < 0) invokes.Remove(i);
                else i.time += Math.Max(i.repeat, 0.0001);
                Call(i.owner, i.method);
            }

            foreach (var c in coroutines.Where(Ready).ToList()) if (!c.done) Step(c);

            foreach (var b in Running().ToList()) if (b.isOn) Call(b, "LateUpdate");

            // Rigidbodies only move by their velocity, once per frame, after LateUpdate and with
            // the frame's delta time. Unity's physics steps in FixedUpdate, before Update, and
            // applies gravity, drag, collisions and angularVelocity; none of these happen here.
            foreach (var r in FindObjectsOfType<Rigidbody>())
                r.transform.position += r.velocity * Time.deltaTime;

            foreach (var c in coroutines.Where(c => c.endOfFrame && !c.done).ToList()) Step(c);
            coroutines.RemoveAll(c => c.done);

            while (pendingDestroy.Count > 0)
            {
                var list = pendingDestroy.ToList();
                pendingDestroy.Clear();
                foreach (var o in list) DestroyNow(o);
            }
            Input.EndFrame();
            // What appeared during the frame starts before anything else can reach it.
            StartNew();
        }

        static void StartNew()
        {
            for (int guard = 0; guard < 100 && pendingStart.Any(b => b.isOn); guard++)
                foreach (var b in pendingStart.Where(b => b.isOn).ToList())
                {
                    pendingStart.Remove(b);
                    if (b.destroyed || b.started) continue;
                    b.started = true;
                    Call(b, "Start");
                }
        }

        public static void Frames(int count)
        {
            for (int i = 0; i < count; i++) Frame();
        }

        /// <summary>The physics engine's contact between the object and a collider on an object with
        /// the given tag: the scripts of each get OnTriggerEnter with the other's collider. A
        /// disabled collider on either side makes no contact.</summary>
        public static void Trigger(GameObject target, string otherTag)
        {
            var col = target.GetComponent<Collider>();
            if (col != null && !col.enabled) return;
            var other = sceneObjects.FirstOrDefault(g => g.tag == otherTag && g.GetComponent<Collider>() != null);
            if (other == null)
            {
                other = new GameObject(otherTag, false) { tag = otherTag };
                other.AddComponent<BoxCollider>();
            }
            var otherCol = other.GetComponent<Collider>();
            if (!otherCol.enabled) return;
            TriggerEnter(target, otherCol);
            if (col != null) TriggerEnter(other, col);
        }

        static void TriggerEnter(GameObject go, Collider other)
        {
            foreach (var b in go.components.OfType<MonoBehaviour>().Where(b => b.isOn).ToList())
                Call(b, "OnTriggerEnter", other);
        }

        /// <summary>The application loses or regains focus.</summary>
        public static void Focus(bool focus)
        {
            foreach (var b in Running().ToList()) Call(b, "OnApplicationFocus", focus);
        }

        public static void PressKey(KeyCode key) => Input.keys.Add(key);

        public static void Touch(TouchPhase phase, Vector2 position) =>
            Input.touches.Add(new Touch { phase = phase, position = position });

        /// <summary>Finds an object by name or by a path of names ("Canvas/Shop/Back").</summary>
        public static GameObject Find(string path)
        {
            var parts = path.Split('/');
            foreach (var go in sceneObjects.Where(g => g.name == parts[parts.Length - 1]).Reverse()
                         .OrderByDescending(g => g.activeInHierarchy))
            {
                var t = go.transform;
                bool match = true;
                for (int i = parts.Length - 2; i >= 0 && match; i--)
                {
                    t = t.parent;
                    match = t != null && t.gameObject.name == parts[i];
                }
                if (match) return go;
            }
            return null;
        }
    }
}
