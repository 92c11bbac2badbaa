// Stand-in for the Unity engine's player loop. The host (the start and the tests) runs frames,
// presses keys and reads what the game asked of the device.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> toDestroy = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static int frame;

        /// <summary>
        /// The addresses Application.OpenURL was asked to open, in order.
        /// </summary>
        public static readonly List<string> OpenedURLs = new List<string>();

        public static bool QuitCalled { get; internal set; }

        /// <summary>
        /// One frame of the player loop: Start, Update, coroutines, LateUpdate, then the destroys.
        /// None runs once the game has quit.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            if (QuitCalled)
            {
                return;
            }
            frame++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            foreach (MonoBehaviour behaviour in LiveBehaviours())
            {
                if (behaviour.live && !behaviour.started)
                {
                    behaviour.started = true;
                    if (Call(behaviour, "Start") is IEnumerator routine)
                    {
                        behaviour.StartCoroutine(routine);
                    }
                }
            }
            Each("Update");
            foreach (Coroutine coroutine in coroutines.ToList())
            {
                if (!coroutine.done && Ready(coroutine))
                {
                    Step(coroutine);
                }
            }
            coroutines.RemoveAll(c => c.done);
            Each("LateUpdate");
            while (toDestroy.Count > 0)
            {
                Object obj = toDestroy[0];
                toDestroy.RemoveAt(0);
                DestroyNow(obj);
            }
            down.Clear();
            up.Clear();
        }

        public static void Run(float seconds, float deltaTime = 1f / 30f)
        {
            for (float t = 0; t < seconds - 0.0001f; t += deltaTime)
            {
                Frame(deltaTime);
            }
        }

        public static void Press(KeyCode key)
        {
            held.Add(key);
            down.Add(key);
        }

        public static void Release(KeyCode key)
        {
            held.Remove(key);
            up.Add(key);
        }

        /// <summary>
        /// Loads PlayerPrefs from the file and writes every change back to it.
        /// </summary>
        public static void UsePrefsFile(string path)
        {
            PlayerPrefs.Load(path);
        }

        /// <summary>
        /// Destroys every object and sets time, input and PlayerPrefs back to a new start.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject obj in objects.ToList())
            {
                DestroyNow(obj);
            }
            toDestroy.Clear();
            coroutines.Clear();
            held.Clear();
            down.Clear();
            up.Clear();
            OpenedURLs.Clear();
            QuitCalled = false;
            Time.time = 0;
            Application.platform = RuntimePlatform.LinuxPlayer;
            Screen.width = 1080;
            Screen.height = 1920;
            PlayerPrefs.Load(null);
        }

        static IEnumerable<MonoBehaviour> LiveBehaviours()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
        }

        static void Each(string methodName)
        {
            foreach (MonoBehaviour behaviour in LiveBehaviours())
            {
                if (behaviour.live && behaviour.started && !behaviour.destroyed)
                {
                    Call(behaviour, methodName);
                }
            }
        }

        /// <summary>
        /// Runs Awake, OnEnable and OnDisable as the object and its children become active or not.
        /// </summary>
        internal static void Refresh(GameObject obj)
        {
            if (obj.destroyed)
            {
                return;
            }
            bool active = obj.activeInHierarchy;
            foreach (MonoBehaviour behaviour in obj.components.OfType<MonoBehaviour>().ToList())
            {
                if (active && !behaviour.awoken)
                {
                    behaviour.awoken = true;
                    Call(behaviour, "Awake");
                }
                bool live = active && behaviour.enabledField && !behaviour.destroyed;
                if (live != behaviour.live)
                {
                    behaviour.live = live;
                    Call(behaviour, live ? "OnEnable" : "OnDisable");
                }
                if (!active)
                {
                    coroutines.Where(c => c.owner == behaviour).ToList().ForEach(c => c.done = true);
                }
            }
            foreach (Transform child in obj.transform.children.ToList())
            {
                Refresh(child.gameObject);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed)
            {
                return;
            }
            if (obj is GameObject gameObject)
            {
                foreach (Transform child in gameObject.transform.children.ToList())
                {
                    DestroyNow(child.gameObject);
                }
                foreach (Component component in gameObject.components.ToList())
                {
                    DestroyNow(component);
                }
                gameObject.transform.parent?.children.Remove(gameObject.transform);
                objects.Remove(gameObject);
            }
            else if (obj is MonoBehaviour behaviour)
            {
                if (behaviour.live)
                {
                    behaviour.live = false;
                    Call(behaviour, "OnDisable");
                }
                if (behaviour.awoken)
                {
                    Call(behaviour, "OnDestroy");
                }
                coroutines.Where(c => c.owner == behaviour).ToList().ForEach(c => c.done = true);
            }
            obj.destroyed = true;
        }

        /// <summary>
        /// Calls a method with no parameters by name, private or inherited; an exception is logged
        /// and the game goes on, as in the engine.
        /// </summary>
        internal static object Call(Component component, string methodName)
        {
            Type type = component.GetType();
            if (!methods.TryGetValue((type, methodName), out MethodInfo method))
            {
                for (Type t = type; method == null && t != null; t = t.BaseType)
                {
                    method = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                methods[(type, methodName)] = method;
            }
            try
            {
                return method?.Invoke(component, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
                return null;
            }
        }

        static bool Ready(Coroutine coroutine)
        {
            object current = coroutine.routine.Current;
            if (current is WaitForSeconds)
            {
                return Time.time >= coroutine.resumeTime - 0.0001f;
            }
            if (current is WWW www)
            {
                // This waits here until the download ends, so the whole frame stalls, whereas
                // Unity keeps running frames and resumes the coroutine on a later frame once the
                // request is done.
                www.Wait();
                return true;
            }
            return frame > coroutine.yieldFrame;
        }

        internal static void Step(Coroutine coroutine)
        {
            if (!coroutine.owner || !coroutine.owner.gameObject.activeInHierarchy)
            {
                coroutine.done = true;
                return;
            }
            bool more;
            try
            {
                more = coroutine.routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogError(e);
                more = false;
            }
            if (!more)
            {
                coroutine.done = true;
                return;
            }
            coroutine.yieldFrame = frame;
            if (coroutine.routine.Current is WaitForSeconds wait)
            {
                coroutine.resumeTime = Time.time + wait.seconds;
            }
        }
    }
}
