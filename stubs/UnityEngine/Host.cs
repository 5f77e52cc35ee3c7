// Stand-in for the Unity engine, which cannot run here: the host's part. It holds the loaded
// scene, runs frames, builds the scenes registered by name and takes the input that a host feeds.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Host
    {
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static Action<string> levelLoaded;
        public static bool quitting;
        internal static bool inFrame;
        public static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<KeyValuePair<MonoBehaviour, IEnumerator>> coroutines = new List<KeyValuePair<MonoBehaviour, IEnumerator>>();

        public static void SetAxis(string axisName, float value) { Input.axes[axisName] = value; }

        public static void SetButton(string buttonName, bool held)
        {
            if (held) Input.fedButtons.Add(buttonName); else Input.fedButtons.Remove(buttonName);
        }

        public static void SetMouseButton(bool held) { Input.fedMouse = held; }
        public static void SetMousePosition(Vector3 position) { Input.mousePosition = position; }

        public static void SetTouch(int fingerId, TouchPhase phase, Vector2 position, Vector2 deltaPosition)
        {
            Input.fedTouches.RemoveAll(t => t.fingerId == fingerId);
            Input.fedTouches.Add(new Touch { fingerId = fingerId, phase = phase, position = position, deltaPosition = deltaPosition });
        }

        /// <summary>Forgets the fed input, the preferences, the platform, the pause and the quit.</summary>
        public static void Reset()
        {
            Input.axes.Clear();
            Input.fedButtons.Clear();
            Input.fedTouches.Clear();
            Input.fedMouse = false;
            Input.touches = new Touch[0];
            PlayerPrefs.values.Clear();
            Application.platform = RuntimePlatform.LinuxPlayer;
            Time.timeScale = 1;
            quitting = false;
        }

        public static void SetPlatform(RuntimePlatform platform) { Application.platform = platform; }
        public static void SetScreenSize(int width, int height) { Screen.width = width; Screen.height = height; }

        /// <summary>
        /// One frame of that many seconds: input, Awake and OnEnable of new components, Start, Update,
        /// the coroutines that yielded before this frame, LateUpdate, then a level load that was asked for.
        /// </summary>
        public static void Frame(float seconds)
        {
            inFrame = true;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            Input.NextFrame();
            KeyValuePair<MonoBehaviour, IEnumerator>[] waiting = coroutines.ToArray();
            foreach (MonoBehaviour behaviour in Components<MonoBehaviour>(b => !b.awake))
            {
                if (behaviour.gameObject.activeInHierarchy)
                {
                    behaviour.awake = true;
                    behaviour.Send("Awake");
                    if (behaviour.enabled && behaviour.gameObject.activeInHierarchy)
                    {
                        behaviour.Send("OnEnable");
                    }
                }
            }
            foreach (MonoBehaviour behaviour in Components<MonoBehaviour>(b => b.awake && !b.started))
            {
                if (behaviour.enabled && behaviour.gameObject.activeInHierarchy)
                {
                    behaviour.started = true;
                    behaviour.Send("Start");
                }
            }
            SendToAll("Update");
            foreach (KeyValuePair<MonoBehaviour, IEnumerator> coroutine in waiting)
            {
                if (coroutine.Key.gameObject.activeInHierarchy && !Step(coroutine.Value))
                {
                    coroutines.Remove(coroutine);
                }
            }
            SendToAll("LateUpdate");
            AsyncOperation loading = Application.loading;
            if (loading != null && (loading.progress = Math.Min(1, loading.progress + 0.25f)) == 1)
            {
                loading.isDone = true;
                Application.pendingLevel = loading.level;
            }
            if (Application.pendingLevel != null)
            {
                LoadPendingLevel();
            }
            inFrame = false;
        }

        static void SendToAll(string message)
        {
            foreach (MonoBehaviour behaviour in Components<MonoBehaviour>(b => b.started))
            {
                if (behaviour.enabled && behaviour.gameObject.activeInHierarchy)
                {
                    behaviour.Send(message);
                }
            }
        }

        /// <summary>
        /// The scene's objects get OnDisable and OnDestroy, then the builder of the asked level makes the
        /// new scene; a level with no builder leaves the scene as it is.
        /// </summary>
        internal static void LoadPendingLevel()
        {
            string level = Application.pendingLevel;
            Application.pendingLevel = null;
            Application.loading = null;
            Action build;
            if (!scenes.TryGetValue(level, out build))
            {
                Console.WriteLine("Level '" + level + "' couldn't be loaded because it has no builder");
                return;
            }
            foreach (MonoBehaviour behaviour in Components<MonoBehaviour>(b => b.awake && b.enabled))
            {
                behaviour.Send("OnDisable");
            }
            foreach (GameObject o in objects.ToArray())
            {
                foreach (Component component in o.components)
                {
                    if (component is MonoBehaviour && ((MonoBehaviour)component).awake)
                    {
                        ((MonoBehaviour)component).Send("OnDestroy");
                    }
                }
            }
            objects.Clear();
            coroutines.Clear();
            build();
            Application.loadedLevelName = level;
            if (levelLoaded != null)
            {
                levelLoaded(level);
            }
        }

        /// <summary>The components of that kind on active objects that keep passes.</summary>
        internal static List<T> Components<T>(Predicate<T> keep) where T : Component
        {
            List<T> found = new List<T>();
            foreach (GameObject o in objects)
            {
                if (o.activeInHierarchy)
                {
                    foreach (Component component in o.components)
                    {
                        if (component is T && keep((T)component))
                        {
                            found.Add((T)component);
                        }
                    }
                }
            }
            return found;
        }

        /// <summary>Sends OnEnable or OnDisable to the awake, enabled components of the object and of its active children.</summary>
        internal static void Notify(GameObject o, string message)
        {
            foreach (Component component in o.components.ToArray())
            {
                MonoBehaviour behaviour = component as MonoBehaviour;
                if (behaviour != null && behaviour.awake && behaviour.enabled)
                {
                    behaviour.Send(message);
                }
            }
            foreach (Transform child in o.transform.children.ToArray())
            {
                if (child.gameObject.activeSelf)
                {
                    Notify(child.gameObject, message);
                }
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (Step(routine))
            {
                coroutines.Add(new KeyValuePair<MonoBehaviour, IEnumerator>(owner, routine));
            }
        }

        /// <summary>Runs the coroutine to its next yield; false once it has ended or thrown.</summary>
        static bool Step(IEnumerator routine)
        {
            try
            {
                return routine.MoveNext();
            }
            catch (Exception e)
            {
                Report(e);
                return false;
            }
        }

        /// <summary>An exception in a script is printed as one line, and the frame goes on.</summary>
        internal static void Report(Exception e)
        {
            Console.WriteLine(e.GetType().Name + ": " + e.Message);
        }
    }
}
