// Host side of the Unity engine stand-in: what the engine does unseen. It runs frames (Start,
// FixedUpdate with the physics step, Update, coroutines, timed destroys), takes key presses,
// loads scenes through the host's builder, holds prefabs and resets everything for tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        class Routine { public MonoBehaviour owner; public IEnumerator body; public int frame; public float until; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static string scene = "";
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<(Object target, float at)> timedDestroys = new List<(Object, float)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static int frame;

        /// <summary>Builds the objects of the scene named, as the scene file would.</summary>
        public static Action<string> SceneBuilder;
        /// <summary>Set by Application.Quit.</summary>
        public static bool quit;

        /// <summary>An object outside the scene: it never runs and outlives loads; Instantiate copies it.</summary>
        public static GameObject Prefab(string name) => new GameObject(name, true);

        /// <summary>The key counts as pressed during the next frame.</summary>
        public static void Press(KeyCode key) => keys.Add(key);

        public static void Frame(float seconds)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            Each("Start");
            if (Time.deltaTime > 0)
            {
                // FixedUpdate and the physics step run exactly once per frame with that frame's
                // time, whereas Unity runs them zero or more times per frame on a fixed step.
                Each("FixedUpdate");
                foreach (Rigidbody body in Object.FindObjectsOfType<Rigidbody>()) body.Step(Time.deltaTime);
            }
            Each("Update");
            foreach (Routine routine in routines.ToArray())
                if (routines.Contains(routine) && routine.frame < frame && routine.until <= Time.time) Advance(routine);
            foreach (var due in timedDestroys.Where(d => d.at <= Time.time).ToArray())
            {
                timedDestroys.Remove(due);
                Destroy(due.target);
            }
            keys.Clear();
        }

        public static void Reset()
        {
            foreach (GameObject o in objects.ToArray()) Destroy(o);
            routines.Clear();
            timedDestroys.Clear();
            keys.Clear();
            PlayerPrefs.DeleteAll();
            Time.timeScale = 1;
            Time.time = 0;
            Random.InitState(0);
            SocialPlatforms.Social.Active = null;
            SceneBuilder = null;
            scene = "";
            quit = false;
        }

        internal static void Load(string name)
        {
            foreach (GameObject o in objects.Where(o => !o.kept).ToArray()) Destroy(o);
            scene = name;
            SceneBuilder?.Invoke(name);
        }

        static void Each(string method)
        {
            foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>())
            {
                if (behaviour.destroyed || !behaviour.enabled || !behaviour.gameObject.activeInHierarchy) continue;
                if (method == "Start" ? behaviour.started : !behaviour.started) continue;
                behaviour.started = true;
                Call(behaviour, method);
            }
        }

        internal static object Call(object target, string method)
        {
            var key = (target.GetType(), method);
            if (!methods.TryGetValue(key, out MethodInfo info))
                methods[key] = info = key.Item1.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return info?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        internal static void Wake(GameObject o)
        {
            foreach (MonoBehaviour behaviour in o.components.OfType<MonoBehaviour>().ToArray())
                if (!behaviour.awoken && !o.prefab && !o.destroyed && o.activeInHierarchy)
                {
                    behaviour.awoken = true;
                    Call(behaviour, "Awake");
                }
        }

        internal static void WakeAll()
        {
            foreach (GameObject o in objects.ToArray()) Wake(o);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            Advance(routine);
        }

        static void Advance(Routine routine)
        {
            routine.frame = frame;
            // Any value yielded other than WaitForSeconds, a nested coroutine included, resumes
            // the next frame, whereas Unity waits for a yielded coroutine to finish.
            if (!routine.body.MoveNext()) routines.Remove(routine);
            else routine.until = routine.body.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
        }

        // A coroutine ends with its object's deactivation or destruction.
        internal static void StopCoroutines() => routines.RemoveAll(r => r.owner.destroyed || !r.owner.gameObject.activeInHierarchy);

        internal static void DestroyAt(Object target, float at) => timedDestroys.Add((target, at));

        internal static void Destroy(Object target)
        {
            if (target is null || target.destroyed) return;
            target.destroyed = true;
            if (target is GameObject o)
            {
                objects.Remove(o);
                o.components.ForEach(c => c.destroyed = true);
                foreach (MonoBehaviour behaviour in o.components.OfType<MonoBehaviour>())
                    if (behaviour.awoken) Call(behaviour, "OnDestroy");
            }
            StopCoroutines();
        }
    }
}
