// Stand-in for the Unity engine (UnityEngine, UnityEngine.SceneManagement): the player loop that
// hosts the game's scripts, with Time, Input, Physics.Raycast and SceneManager. Not Unity's code.
// Engine itself is not part of Unity's API: it is the host's side, which the example drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameStep = 0.02f;
        /// <summary>Builders of the scenes in the build, by name.</summary>
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static string SceneName { get; private set; }

        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<(MonoBehaviour owner, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static string pendingScene;
        static int frame;
        static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public float wakeAt;
            public int frame;
        }

        public static IEnumerable<GameObject> Objects
        {
            get { return scene; }
        }

        public static GameObject Find(string name)
        {
            return scene.FirstOrDefault(g => g.name == name);
        }

        /// <summary>A fresh start of the game: engine settings and clocks as at launch, then the scene.</summary>
        public static void Boot(string sceneName)
        {
            Time.time = 0;
            Time.timeScale = 1;
            AudioListener.volume = 1;
            QualitySettings.shadows = ShadowQuality.All;
            pressed.Clear();
            Load(sceneName);
        }

        /// <summary>Replaces the scene's objects with the named scene's.</summary>
        public static void Load(string sceneName)
        {
            if (!Scenes.TryGetValue(sceneName, out Action build))
            {
                Console.WriteLine("Scene '" + sceneName + "' couldn't be loaded: it is not in the build settings.");
                return;
            }
            foreach (GameObject root in scene.Where(g => g.transform.parent == null).ToList())
                root.DestroyTree();
            routines.Clear();
            invokes.Clear();
            pendingScene = null;
            SceneName = sceneName;
            build();
        }

        /// <summary>Takes an object and its children out of the scene, to be copied by Instantiate.</summary>
        public static GameObject Prefab(GameObject root)
        {
            scene.Remove(root);
            foreach (Transform child in root.transform.children)
                Prefab(child.gameObject);
            return root;
        }

        /// <summary>GetKeyDown is true for this key during the next frame.</summary>
        public static void Press(KeyCode key)
        {
            pressed.Add(key);
        }

        /// <summary>Sends OnTriggerEnter or OnTriggerExit to both objects' scripts, each with the
        /// other's collider; false when either has no enabled collider or is not active.</summary>
        public static bool Trigger(GameObject a, GameObject b, bool enter)
        {
            Collider colliderA = a.EnabledCollider(), colliderB = b.EnabledCollider();
            if (colliderA == null || colliderB == null || !a.activeInHierarchy || !b.activeInHierarchy)
                return false;
            string message = enter ? "OnTriggerEnter" : "OnTriggerExit";
            foreach (MonoBehaviour script in a.components.OfType<MonoBehaviour>().ToList())
                Send(script, message, colliderB);
            foreach (MonoBehaviour script in b.components.OfType<MonoBehaviour>().ToList())
                Send(script, message, colliderA);
            return true;
        }

        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / FrameStep); i++)
                Frame();
        }

        /// <summary>One frame: Start where due, Update, coroutines, Invoke timers, then a pending
        /// scene load.</summary>
        public static void Frame()
        {
            frame++;
            Time.deltaTime = FrameStep * Time.timeScale;
            Time.time += Time.deltaTime;
            keysDown.UnionWith(pressed);
            pressed.Clear();

            List<MonoBehaviour> scripts = scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour script in scripts.Where(s => !s.started && Live(s)))
            {
                script.started = true;
                if (Send(script, "Start") is IEnumerator routine)
                    StartCoroutine(script, routine);
            }
            foreach (MonoBehaviour script in scripts.Where(s => s.started && Live(s)))
                Send(script, "Update");

            foreach (Routine routine in routines.ToList())
                if (routine.owner.destroyed)
                    routines.Remove(routine);
                else if (routine.owner.gameObject.activeInHierarchy && routine.frame < frame && Time.time >= routine.wakeAt)
                    Advance(routine);

            foreach (var invoke in invokes.Where(i => Time.time >= i.at).ToList())
            {
                invokes.Remove(invoke);
                if (!invoke.owner.destroyed)
                    Send(invoke.owner, invoke.method);
            }

            keysDown.Clear();
            if (pendingScene != null)
                Load(pendingScene);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            var routine = new Routine { owner = owner, steps = steps };
            routines.Add(routine);
            Advance(routine);
        }

        static void Advance(Routine routine)
        {
            try
            {
                if (routine.steps.MoveNext())
                {
                    routine.frame = frame;
                    routine.wakeAt = Time.time + (routine.steps.Current is WaitForSeconds wait ? wait.seconds : 0);
                    return;
                }
            }
            catch (Exception e)
            {
                Report(routine.owner, "coroutine", e);
            }
            routines.Remove(routine);
        }

        static bool Live(MonoBehaviour script)
        {
            return !script.destroyed && script.enabled && script.gameObject.activeInHierarchy;
        }

        /// <summary>Calls a message method, private ones too; an exception is printed, as Unity
        /// logs it, and the loop goes on.</summary>
        static object Send(MonoBehaviour script, string message, Collider other = null)
        {
            var key = (script.GetType(), message, other != null);
            if (!methods.TryGetValue(key, out MethodInfo method))
                methods[key] = method = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                    null, other == null ? Type.EmptyTypes : new[] { typeof(Collider) }, null);
            if (method == null)
                return null;
            try
            {
                return method.Invoke(script, other == null ? null : new object[] { other });
            }
            catch (TargetInvocationException e)
            {
                Report(script, message, e.InnerException);
                return null;
            }
        }

        static void Report(MonoBehaviour script, string where, Exception e)
        {
            Console.WriteLine(e.GetType().Name + " in " + script.GetType().Name + "." + where + " on " + script.name + ": " + e.Message);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
        public static float time { get; internal set; }
    }

    public enum KeyCode { None = 0, F = 102 }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.keysDown.Contains(key);
        }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
    }

    public static class Physics
    {
        const int IgnoreRaycastLayer = 2;

        /// <summary>The nearest enabled collider of an active object whose position the ray passes
        /// within 0.5 units of, within maxDistance; objects on layer 2 are skipped.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            Vector3 unit = direction * (1 / direction.magnitude);
            float nearest = float.MaxValue;
            foreach (GameObject gameObject in Engine.scene)
            {
                Collider collider = gameObject.EnabledCollider();
                if (collider == null || gameObject.layer == IgnoreRaycastLayer || !gameObject.activeInHierarchy)
                    continue;
                Vector3 toObject = gameObject.transform.position - origin;
                float along = Vector3.Dot(toObject, unit);
                if (along < 0 || along > maxDistance || along >= nearest)
                    continue;
                if ((toObject - unit * along).magnitude <= 0.5f)
                {
                    nearest = along;
                    hitInfo.collider = collider;
                }
            }
            return hitInfo.collider != null;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Both loads replace the scene at the end of the frame; an unknown name is reported at
    /// once and loads nothing.</summary>
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            if (Engine.Scenes.ContainsKey(sceneName))
                Engine.pendingScene = sceneName;
            else
                Engine.Load(sceneName);
        }

        public static void LoadSceneAsync(string sceneName)
        {
            LoadScene(sceneName);
        }
    }
}
