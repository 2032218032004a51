// Stand-in for the Unity engine: the player loop and the scene list, which the host drives. Each
// frame (50 a second): Start for new behaviours, FixedUpdate, the physics step, Update,
// coroutines, pending destroys and the pending scene load.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.StandIn
{
    public static class Engine
    {
        public const float FrameTime = 0.02f;

        private static readonly List<GameObject> _objects = new List<GameObject>();
        private static readonly List<Object> _destroys = new List<Object>();
        private static readonly List<Routine> _routines = new List<Routine>();
        private static readonly Dictionary<(Type, string), MethodInfo> _methods = new Dictionary<(Type, string), MethodInfo>();
        private static readonly List<(int index, string name, Action build)> _scenes = new List<(int, string, Action)>();
        private static int _building;
        private static object _pendingScene;

        internal static long frame;
        internal static long levelFrame;

        private sealed class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public long dueFrame;
        }

        /// <summary>
        /// The scene objects, children included, in the order they were made.
        /// </summary>
        public static IReadOnlyList<GameObject> Objects
        {
            get { return _objects; }
        }

        /// <summary>
        /// The content of a scene: build makes its objects when the scene loads.
        /// </summary>
        public static void AddScene(int buildIndex, string name, Action build)
        {
            _scenes.Add((buildIndex, name, build));
        }

        /// <summary>
        /// Takes a template and its children out of the scene: it gets no messages and Find
        /// doesn't see it, but it can be instantiated.
        /// </summary>
        public static T Prefab<T>(T template) where T : Object
        {
            GameObject root = template is Component c ? c.gameObject : template as GameObject;
            root.isPrefab = true;
            Remove(root.transform);
            return template;
        }

        /// <summary>
        /// A fresh start: every object goes, the clock restarts and the scene loads.
        /// </summary>
        public static void Start(int buildIndex)
        {
            foreach (GameObject go in _objects.ToArray())
            {
                go.keptOnLoad = false;
            }
            _routines.Clear();
            _destroys.Clear();
            frame = 0;
            _pendingScene = buildIndex;
            LoadPendingScene();
        }

        public static void Run(float seconds)
        {
            for (int n = (int)Math.Round(seconds / FrameTime); n > 0; n--)
            {
                Frame();
            }
        }

        /// <summary>
        /// Unity runs FixedUpdate zero or more times a frame to keep pace with its fixed step. Here
        /// every frame is exactly one 0.02-second step, so FixedUpdate and the physics step come
        /// once for each Update.
        /// </summary>
        public static void Frame()
        {
            frame++;
            levelFrame++;
            CallStarts();
            Broadcast("FixedUpdate");
            Physics.Step(FrameTime);
            CallStarts();
            Broadcast("Update");
            RunRoutines();
            FlushDestroys();
            LoadPendingScene();
        }

        internal static void LoadScene(object scene)
        {
            _pendingScene = scene;
        }

        private static void LoadPendingScene()
        {
            if (_pendingScene == null)
            {
                return;
            }
            object wanted = _pendingScene;
            _pendingScene = null;
            var scene = _scenes.Find(s => wanted is int i ? s.index == i : s.name == (string)wanted);
            if (scene.build == null)
            {
                Console.Error.WriteLine("Scene '" + wanted + "' couldn't be loaded: it is not in the build.");
                return;
            }
            foreach (GameObject go in _objects.ToArray())
            {
                if (go.transform.parent == null && !go.keptOnLoad)
                {
                    Destroy(go);
                }
            }
            FlushDestroys();
            Physics.Clear();
            levelFrame = 0;
            int first = _objects.Count;
            _building++;
            try
            {
                scene.build();
            }
            finally
            {
                _building--;
            }
            foreach (GameObject go in _objects.GetRange(first, _objects.Count - first))
            {
                Wake(go, true);
            }
        }

        internal static void Register(GameObject go)
        {
            _objects.Add(go);
        }

        private static void Remove(Transform t)
        {
            _objects.Remove(t.gameObject);
            for (int i = 0; i < t.childCount; i++)
            {
                Remove(t.GetChild(i));
            }
        }

        /// <summary>
        /// The object and its children, with only the active children when activeOnly.
        /// </summary>
        private static List<GameObject> Tree(GameObject root, bool activeOnly = false)
        {
            var list = new List<GameObject> { root };
            for (int i = 0; i < list.Count; i++)
            {
                for (int c = 0; c < list[i].transform.childCount; c++)
                {
                    GameObject child = list[i].transform.GetChild(c).gameObject;
                    if (child.activeSelf || !activeOnly)
                    {
                        list.Add(child);
                    }
                }
            }
            return list;
        }

        private static bool InScene(GameObject go)
        {
            return !go.transform.root.gameObject.isPrefab && _building == 0;
        }

        /// <summary>
        /// Awake (once) and OnEnable for the behaviours of an object that is active.
        /// </summary>
        private static void Wake(GameObject go, bool enable)
        {
            if (!go.activeInHierarchy || go.destroyed)
            {
                return;
            }
            foreach (Component component in go.components.ToArray())
            {
                if (component is Behaviour b)
                {
                    Awaken(b, enable);
                }
            }
        }

        private static void Awaken(Behaviour b, bool enable)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake", null);
            }
            if (enable && b.enabled)
            {
                Call(b, "OnEnable", null);
            }
        }

        internal static void Added(GameObject copy)
        {
            if (InScene(copy))
            {
                foreach (GameObject go in Tree(copy))
                {
                    Wake(go, true);
                }
            }
        }

        internal static void ComponentAdded(Component component)
        {
            if (component is Behaviour b && InScene(b.gameObject) && b.gameObject.activeInHierarchy)
            {
                Awaken(b, true);
            }
        }

        internal static void ActiveChanged(GameObject root, bool active)
        {
            if (!InScene(root))
            {
                return;
            }
            foreach (GameObject go in Tree(root, true))
            {
                if (active)
                {
                    Wake(go, true);
                    continue;
                }
                foreach (Component component in go.components)
                {
                    if (component is Behaviour b && b.enabled && b.awoken)
                    {
                        Call(b, "OnDisable", null);
                    }
                }
                _routines.RemoveAll(r => r.owner.gameObject == go);
            }
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (!InScene(b.gameObject) || !b.gameObject.activeInHierarchy)
            {
                return;
            }
            if (!b.awoken)
            {
                Wake(b.gameObject, false);
            }
            Call(b, b.enabled ? "OnEnable" : "OnDisable", null);
        }

        private static List<Behaviour> Live()
        {
            var list = new List<Behaviour>();
            foreach (GameObject go in _objects)
            {
                if (go.activeInHierarchy)
                {
                    foreach (Component component in go.components)
                    {
                        if (component is Behaviour b && b.enabled && b.awoken)
                        {
                            list.Add(b);
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Start for each behaviour that hasn't had it, those that a Start makes included.
        /// </summary>
        private static void CallStarts()
        {
            bool more = true;
            while (more)
            {
                more = false;
                foreach (Behaviour b in Live())
                {
                    if (!b.started && b.enabled && !b.destroyed)
                    {
                        b.started = more = true;
                        Call(b, "Start", null);
                    }
                }
            }
        }

        private static void Broadcast(string message)
        {
            foreach (Behaviour b in Live())
            {
                if (b.started && b.enabled && b.gameObject.activeInHierarchy && !b.destroyed)
                {
                    Call(b, message, null);
                }
            }
        }

        /// <summary>
        /// Calls a script's method of that name, public or not, with the argument if it takes
        /// one. An exception goes to standard error, and the game goes on.
        /// </summary>
        internal static object Call(Behaviour target, string name, object arg)
        {
            Type type = target.GetType();
            if (!_methods.TryGetValue((type, name), out MethodInfo method))
            {
                for (Type t = type; t != null && method == null; t = t.BaseType)
                {
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (m.Name == name && m.GetParameters().Length <= 1)
                        {
                            method = m;
                            break;
                        }
                    }
                }
                _methods[(type, name)] = method;
            }
            if (method == null)
            {
                return null;
            }
            try
            {
                return method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
                return null;
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var routine = new Routine { owner = owner, body = body };
            Advance(routine);
            return new Coroutine();
        }

        /// <summary>
        /// Runs a coroutine to its next yield, and keeps it until then if it hasn't ended.
        /// </summary>
        private static void Advance(Routine routine)
        {
            _routines.Remove(routine);
            try
            {
                if (!routine.body.MoveNext())
                {
                    return;
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                return;
            }
            var wait = routine.body.Current as WaitForSeconds;
            // Unlike Unity, which measures WaitForSeconds in scaled game time, this counts whole
            // frames from the frame that yielded, with at least one. WaitForSeconds(0.1f) gives 5
            // frames, and WaitForSeconds(0) still gives 1. Anything else yielded waits a single
            // frame.
            routine.dueFrame = frame + (wait == null ? 1 : Math.Max(1, (long)Math.Round(wait.seconds / FrameTime)));
            _routines.Add(routine);
        }

        private static void RunRoutines()
        {
            foreach (Routine routine in _routines.ToArray())
            {
                if (routine.dueFrame <= frame && !routine.owner.destroyed)
                {
                    Advance(routine);
                }
            }
        }

        internal static void Destroy(Object obj)
        {
            _destroys.Add(obj);
        }

        /// <summary>
        /// Carries out the destroys asked for since the last frame, as the engine does before it
        /// draws.
        /// </summary>
        public static void FlushDestroys()
        {
            foreach (Object obj in _destroys.ToArray())
            {
                if (obj.destroyed)
                {
                    continue;
                }
                // No OnDestroy is sent here, unlike Unity, which calls it on each destroyed
                // behaviour. A destroyed object only gets OnDisable, through SetActive(false), and
                // only if it was active and in the scene.
                if (obj is GameObject go)
                {
                    if (go.activeInHierarchy)
                    {
                        go.SetActive(false);
                    }
                    go.transform.SetParent(null, false);
                    foreach (GameObject part in Tree(go))
                    {
                        part.destroyed = true;
                        part.components.ForEach(c => c.destroyed = true);
                        _objects.Remove(part);
                    }
                }
                else
                {
                    obj.destroyed = true;
                }
            }
            _destroys.Clear();
        }
    }
}
