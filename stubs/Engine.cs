// Stand-in for the Unity engine's player loop, time, scenes and input (UnityEngine.Time,
// Application, AsyncOperation, WaitForSeconds, Input, UnityEngine.SceneManagement). The host
// registers a builder per scene name, runs frames with Engine.Frame() and sets the input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>Host-facing: the loaded objects, the scene builders and the frame loop.</summary>
    public static class Engine
    {
        class Coroutine
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public float resumeAt;
        }

        public const float DeltaTime = 1f / 30;

        /// <summary>The scene builders, by scene name.</summary>
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Object> pendingDestroys = new List<Object>();
        static readonly List<AsyncOperation> loading = new List<AsyncOperation>();

        internal static void Register(GameObject go) { objects.Add(go); }

        internal static IEnumerable<GameObject> SceneObjects() { return objects.Where(o => !o.Dead).ToList(); }

        internal static void Destroy(Object obj)
        {
            if ((object)obj != null) pendingDestroys.Add(obj);
        }

        internal static void Call(MonoBehaviour behaviour, string method)
        {
            MethodInfo info = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (info != null)
            {
                info.Invoke(behaviour, null);
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = owner, routine = routine };
            Step(coroutine);
        }

        static void Step(Coroutine coroutine)
        {
            coroutines.Remove(coroutine);
            if (coroutine.routine.MoveNext())
            {
                WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
                // Any yielded value other than WaitForSeconds, a nested IEnumerator included, just
                // resumes the routine on the next frame here, whereas Unity waits for a nested
                // routine to finish.
                coroutine.resumeAt = wait == null ? 0 : Time.time + wait.seconds;
                coroutines.Add(coroutine);
            }
        }

        /// <summary>Replaces the loaded objects with the named scene.</summary>
        internal static void LoadScene(string name)
        {
            // The switch happens at once inside this call, whereas Unity's SceneManager.LoadScene
            // completes on the next frame; a name with no builder throws KeyNotFoundException from
            // Scenes.
            foreach (GameObject go in objects) go.destroyed = true;
            objects.Clear();
            coroutines.Clear();
            pendingDestroys.Clear();
            loading.Clear();
            SceneManager.activeScene = new Scene { name = name };
            Scenes[name]();
        }

        internal static AsyncOperation LoadSceneAdditive(string name)
        {
            AsyncOperation operation = new AsyncOperation { sceneName = name };
            loading.Add(operation);
            return operation;
        }

        static List<MonoBehaviour> Running()
        {
            return SceneObjects().Where(o => o.activeInHierarchy)
                .SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
        }

        /// <summary>
        /// One frame: scene loading, Start, Update, coroutine steps, the animators, LateUpdate,
        /// then the destroys.
        /// </summary>
        public static void Frame()
        {
            // Time advances by a fixed 1/30 s per frame, unlike Unity's measured frame time.
            Time.time += DeltaTime;
            foreach (AsyncOperation operation in loading.ToList())
            {
                // Progress is simulated as 0.3, 0.6 and 0.9 on the first three frames, and the
                // builder runs and isDone is set on the fourth; progress stays at 0.9, where Unity
                // reports 1 once the load is done.
                if (operation.progress < 0.9f)
                {
                    operation.progress = Math.Min(0.9f, operation.progress + 0.3f);
                }
                else
                {
                    loading.Remove(operation);
                    Scenes[operation.sceneName]();
                    operation.isDone = true;
                }
            }
            foreach (MonoBehaviour behaviour in Running())
            {
                if (!behaviour.started && !behaviour.Dead)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in Running())
            {
                if (!behaviour.Dead) Call(behaviour, "Update");
            }
            foreach (Coroutine coroutine in coroutines.ToList())
            {
                if (!coroutine.owner.Dead && coroutine.owner.gameObject.activeInHierarchy && Time.time >= coroutine.resumeAt)
                {
                    Step(coroutine);
                }
            }
            foreach (GameObject go in SceneObjects().Where(o => o.activeInHierarchy))
            {
                foreach (Animator animator in go.components.OfType<Animator>()) animator.Advance(DeltaTime);
            }
            foreach (MonoBehaviour behaviour in Running())
            {
                if (!behaviour.Dead) Call(behaviour, "LateUpdate");
            }
            foreach (Object obj in pendingDestroys.ToList())
            {
                Kill(obj);
            }
            pendingDestroys.Clear();
            coroutines.RemoveAll(c => c.owner.Dead);
        }

        static void Kill(Object obj)
        {
            obj.destroyed = true;
            GameObject go = obj as GameObject;
            if ((object)go != null)
            {
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                foreach (Transform child in go.transform.children.ToList()) Kill(child.gameObject);
                objects.Remove(go);
            }
        }
    }

    public static class Time
    {
        public static float time;
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation
    {
        internal string sceneName;
        public bool isDone;
        public float progress;
    }

    public static class Application
    {
        /// <summary>A folder under the user's home unless the host sets another.</summary>
        public static string persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".bone-viewer");

        public static AsyncOperation LoadLevelAdditiveAsync(string name)
        {
            return Engine.LoadSceneAdditive(name);
        }
    }

    public struct Touch
    {
        public Vector2 position;
    }

    /// <summary>Input as the host sets it.</summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        public static readonly bool[] mouseButtons = new bool[3];
        public static readonly List<Touch> touches = new List<Touch>();

        public static bool GetMouseButton(int button) { return mouseButtons[button]; }
        public static int touchCount { get { return touches.Count; } }
        public static Touch GetTouch(int index) { return touches[index]; }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        internal static Scene activeScene;

        public static void LoadScene(string sceneName)
        {
            Engine.LoadScene(sceneName);
        }

        public static Scene GetActiveScene() { return activeScene; }
    }
}
