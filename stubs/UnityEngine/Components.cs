// A plain stand-in for the Unity engine: vectors, the camera, the animator, sound, sprites and the
// UI parts the game's scripts use. Sprites, clips and textures are blank placeholders with a name.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector2
    {
        public static Vector2 zero
        {
            get { return new Vector2(); }
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static float Distance(Vector3 a, Vector3 b)
        {
            float dx = a.x - b.x;
            float dy = a.y - b.y;
            float dz = a.z - b.z;
            return (float)Math.Sqrt(dx * dx + dy * dy + dz * dz);
        }
    }

    public struct Ray
    {
        private readonly Vector3 origin;
        private readonly Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }

        public Vector3 GetPoint(float distance)
        {
            return new Vector3(origin.x + direction.x * distance, origin.y + direction.y * distance, origin.z + direction.z * distance);
        }
    }

    /// <summary>
    /// A camera looking down z: a point of the screen is the same point of the world.
    /// </summary>
    public class Camera : Component
    {
        public static Camera main
        {
            get { return FindObjectOfType<Camera>(); }
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray(new Vector3(position.x, position.y, transform.position.z), new Vector3(0, 0, 1));
        }
    }

    public struct AnimatorStateInfo
    {
        private readonly string state;

        internal AnimatorStateInfo(string state)
        {
            this.state = state;
        }

        public bool IsName(string name)
        {
            return state == name;
        }
    }

    /// <summary>
    /// Plays named states and keeps bools. A state that the scene gave a length ends after it, back
    /// to the animator's first state; any other state stays as played.
    /// </summary>
    public class Animator : Component
    {
        private readonly Dictionary<string, float> lengths = new Dictionary<string, float>();
        private string firstState;
        private float stateTime;

        /// <summary>
        /// The bools set, by name.
        /// </summary>
        public readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        /// <summary>
        /// The state played last.
        /// </summary>
        public string state { get; private set; }

        /// <summary>
        /// A state of the animator's clips: the first one added is where the animator starts. A
        /// length of 0 stays until another state plays.
        /// </summary>
        public void addState(string stateName, float length)
        {
            if (firstState == null)
            {
                firstState = stateName;
                state = stateName;
            }
            lengths[stateName] = length;
        }

        public void Play(string stateName)
        {
            state = stateName;
            stateTime = 0;
        }

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo(state);
        }

        internal void advance(float seconds)
        {
            stateTime += seconds;
            float length;
            if (state != null && lengths.TryGetValue(state, out length) && length > 0 && stateTime >= length)
            {
                Play(firstState);
            }
        }
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public float time;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    /// <summary>
    /// A screen of the UI, shown and hidden through its GameObject.
    /// </summary>
    public class CanvasRenderer : Component
    {
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class Texture2D : Object
    {
    }
}

namespace UnityEngine.UI
{
    /// <summary>
    /// A bar; its value stays between minValue and maxValue.
    /// </summary>
    public class Slider : Component
    {
        private float sliderValue;

        public float minValue;
        public float maxValue;

        public float value
        {
            get { return sliderValue; }
            set { sliderValue = Math.Max(minValue, Math.Min(maxValue, value)); }
        }
    }

    public class Image : Component
    {
        public Sprite sprite;
    }
}
