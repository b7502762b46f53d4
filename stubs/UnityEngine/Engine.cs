// A plain stand-in for the Unity engine: the frame loop, time, input, the cursor, quitting and
// scene loading. Engine is the stand-in's own: the host runs the game through it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// The host's side of the engine: it names the scene builder, runs the frames and passes the
    /// mouse and the keys on to the scripts.
    /// </summary>
    public static class Engine
    {
        /// <summary>
        /// Builds the named scene in code; SceneManager.LoadScene calls it once every object is gone.
        /// </summary>
        public static Action<string> buildScene;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<string> buttonsDown = new HashSet<string>();
        private static bool loading;
        private static GameObject held;

        /// <summary>
        /// Runs one frame of that many seconds: Start where it has not run, the drag of a held mouse,
        /// Update on every active script, then the animators. Time.timeScale scales the frame.
        /// </summary>
        public static void frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            startPending();
            if (held != null)
            {
                send(held, "OnMouseDrag");
            }
            foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>())
            {
                if (behaviour.started)
                {
                    behaviour.send("Update");
                }
            }
            foreach (Animator animator in Object.FindObjectsOfType<Animator>())
            {
                animator.advance(Time.deltaTime);
            }
            buttonsDown.Clear();
        }

        /// <summary>
        /// The mouse goes down on that object: the pointer moves onto it, which gets OnMouseEnter and
        /// OnMouseDown, then OnMouseDrag each frame until release.
        /// </summary>
        public static void press(GameObject o)
        {
            startPending();
            Input.mousePosition = o.transform.position;
            held = o;
            send(o, "OnMouseEnter");
            send(o, "OnMouseDown");
        }

        public static void release()
        {
            if (held != null)
            {
                send(held, "OnMouseUp");
                send(held, "OnMouseExit");
            }
            held = null;
        }

        /// <summary>
        /// A key goes down: Input.GetButtonDown answers true for it in the next frame only.
        /// </summary>
        public static void buttonDown(string buttonName)
        {
            buttonsDown.Add(buttonName);
        }

        internal static void load(string sceneName)
        {
            objects.Clear();
            held = null;
            loading = true;
            buildScene(sceneName);
            loading = false;
            awake(Object.FindObjectsOfType<MonoBehaviour>());
            startPending();
        }

        internal static void awake(MonoBehaviour[] behaviours)
        {
            if (loading)
            {
                return;
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (!behaviour.awake)
                {
                    behaviour.awake = true;
                    behaviour.send("Awake");
                }
            }
        }

        private static void startPending()
        {
            foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>())
            {
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    behaviour.send("Start");
                }
            }
        }

        /// <summary>
        /// Mouse messages go to the scripts of an active object only.
        /// </summary>
        private static void send(GameObject o, string message)
        {
            if (!o.activeInHierarchy)
            {
                return;
            }
            foreach (Component c in o.components)
            {
                if (c is MonoBehaviour behaviour)
                {
                    behaviour.send(message);
                }
            }
        }
    }

    public static class Time
    {
        public static float timeScale { get; set; } = 1;

        /// <summary>
        /// The frame's seconds times timeScale.
        /// </summary>
        public static float deltaTime { get; internal set; }
    }

    public static class Input
    {
        /// <summary>
        /// Where the host put the pointer; screen and world coordinates are the same.
        /// </summary>
        public static Vector3 mousePosition { get; set; }

        public static bool GetButtonDown(string buttonName)
        {
            return Engine.buttonsDown.Contains(buttonName);
        }
    }

    public static class Random
    {
        private static readonly System.Random generator = new System.Random();

        /// <summary>
        /// From min up to max, max left out.
        /// </summary>
        public static int Range(int min, int max)
        {
            return generator.Next(min, max);
        }

        public static float value
        {
            get { return (float)generator.NextDouble(); }
        }
    }

    public static class Application
    {
        /// <summary>
        /// The host ends the program on it.
        /// </summary>
        public static event Action quitting;

        public static void Quit()
        {
            if (quitting != null)
            {
                quitting();
            }
        }
    }

    public enum CursorMode
    {
        Auto,
        ForceSoftware
    }

    public static class Cursor
    {
        /// <summary>
        /// The cursor set last; null is the plain arrow.
        /// </summary>
        public static Texture2D texture { get; private set; }

        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode)
        {
            Cursor.texture = texture;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Unloads every object and has the host build the named scene; its scripts wake and start.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            Engine.load(sceneName);
        }
    }
}
