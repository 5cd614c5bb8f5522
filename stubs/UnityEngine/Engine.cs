// A stand-in for the Unity engine (not Unity itself): the frame loop and scene loading that the
// host drives. All times come from this clock, so runs repeat.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(GameObject obj, double due)> destroys = new List<(GameObject, double)>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static string sceneToLoad;
        internal static int frameCount;
        internal static double gameTime, realTime;

        public static void AddScene(string sceneName, Action build) => scenes[sceneName] = build;

        // Takes a root object out of the scene: it never runs, and each Instantiate gives a running copy.
        public static GameObject Prefab(GameObject original)
        {
            roots.Remove(original);
            return original;
        }

        // Every component of T on the active objects of the scene.
        public static List<T> All<T>()
        {
            var found = new List<T>();
            foreach (var root in roots.ToList())
                root.Collect(found, true);
            return found;
        }

        // Removes every object, kept ones too, so that a new run starts clean.
        public static void Reset()
        {
            foreach (var root in roots.ToList())
                Kill(root);
            coroutines.Clear();
            destroys.Clear();
            Input.axes.Clear();
            sceneToLoad = null;
            Time.timeScale = 1;
        }

        // Runs one frame of the given real length, in Unity's order.
        public static void Frame(float seconds)
        {
            frameCount++;
            realTime += seconds;
            Time.deltaTime = seconds * Time.timeScale;
            gameTime += Time.deltaTime;

            var scripts = All<MonoBehaviour>();
            foreach (var script in scripts.Where(s => !s.started))
            {
                script.started = true;
                script.Call("Start", null);
            }
            foreach (var script in scripts)
                script.Call("Update", null);
            Input.pressed.Clear();

            coroutines.RemoveAll(c => !c.owner);
            foreach (var coroutine in coroutines.ToList())
            {
                if (coroutines.Contains(coroutine) && coroutine.Due && !coroutine.Step())
                    coroutines.Remove(coroutine);
            }

            foreach (var body in All<Rigidbody2D>())
                body.transform.position += (Vector3)(body.velocity * Time.deltaTime);

            foreach (var destroy in destroys.Where(d => d.due <= gameTime).ToList())
            {
                destroys.Remove(destroy);
                Kill(destroy.obj);
            }

            if (sceneToLoad != null)
            {
                foreach (var root in roots.Where(r => !r.keep).ToList())
                    Kill(root);
                scenes[sceneToLoad]();
                sceneToLoad = null;
                Awake(All<MonoBehaviour>());
            }
        }

        internal static void Awake(IEnumerable<MonoBehaviour> scripts)
        {
            foreach (var script in scripts.Where(s => !s.awoken))
            {
                script.awoken = true;
                script.Call("Awake", null);
            }
        }

        static void Kill(GameObject obj)
        {
            if (!obj)
                return;
            if (obj.transform.parent == null)
                roots.Remove(obj);
            else
                obj.transform.parent.children.Remove(obj.transform);
            MarkDestroyed(obj);
        }

        static void MarkDestroyed(GameObject obj)
        {
            obj.destroyed = obj.transform.destroyed = true;
            obj.components.ForEach(c => c.destroyed = true);
            obj.transform.children.ForEach(child => MarkDestroyed(child.gameObject));
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Loads at the end of the frame, as in Unity.
        public static void LoadScene(string sceneName) => Engine.sceneToLoad = sceneName;
    }
}
