// Stand-in for the Unity engine: its own side, which the host (example/) drives. The host hands in
// the scenes of the build settings; loading one makes its objects and sends Awake and Start; a frame
// sends Update and OnGUI by reflection, as Unity does, and carries out the timed Destroys.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<(Object obj, float due)> timedDestroys = new List<(Object, float)>();
        static float clock;
        internal static int activeScene;

        /// <summary>The build settings: each scene's name and the method that makes its objects.</summary>
        public static (string name, Action build)[] scenes = new (string, Action)[0];

        /// <summary>Keeps an object out of the scene, as a prefab asset is.</summary>
        public static GameObject Prefab(GameObject gameObject)
        {
            gameObject.transform.Detach();
            return gameObject;
        }

        /// <summary>Every object of the scene, in hierarchy order.</summary>
        internal static IEnumerable<GameObject> All() =>
            roots.ToList().SelectMany(r => r.GetComponentsInChildren<Transform>(true)).Select(t => t.gameObject);

        internal static void Load(int buildIndex)
        {
            roots.Clear();
            timedDestroys.Clear();
            activeScene = buildIndex;
            scenes[buildIndex].build();
            Send("Awake");
            Send("Start");
        }

        internal static void DestroyLater(Object obj, float seconds) => timedDestroys.Add((obj, clock + seconds));

        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds;
            Send("Update");
            Send("OnGUI");
            clock += seconds;
            foreach (var timed in timedDestroys.FindAll(d => d.due <= clock))
            {
                timedDestroys.Remove(timed);
                Object.Destroy(timed.obj);
            }
        }

        static void Send(string message)
        {
            foreach (var behaviour in roots.ToList().SelectMany(r => r.GetComponentsInChildren<MonoBehaviour>()).ToList())
            {
                var method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
                if (method != null) Run(() => method.Invoke(behaviour, null));
            }
        }

        /// <summary>Runs a message or a click; an exception is written out and the game goes on.</summary>
        public static void Run(Action call)
        {
            try
            {
                call();
            }
            catch (Exception e)
            {
                if (e is TargetInvocationException invocation) e = invocation.InnerException;
                Console.WriteLine(e.GetType().Name + ": " + e.Message);
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
        public GameObject[] GetRootGameObjects() => Engine.roots.ToArray();
    }

    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Engine.Load(sceneBuildIndex);

        public static void LoadSceneAsync(string sceneName) => Engine.Load(Array.FindIndex(Engine.scenes, s => s.name == sceneName));

        public static Scene GetActiveScene() => new Scene { buildIndex = Engine.activeScene };
    }
}
