// Stand-in for the Unity engine (not the engine itself): camera, animator, rigidbody, colliders,
// audio and art assets, holding what the scripts set and read. Nothing is drawn, simulated or heard.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class Font : Object { }

    public class AudioClip : Object { }

    public class Camera : Behaviour
    {
        public bool orthographic = true;
        public float orthographicSize = 5f;

        public static Camera main
        {
            get
            {
                var go = GameObject.FindGameObjectWithTag("MainCamera");
                return go == null ? null : go.GetComponent<Camera>();
            }
        }
    }

    /// <summary>Remembers the state played, its bools and triggers; no animation runs.</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<int, bool> bools = new Dictionary<int, bool>();
        readonly HashSet<int> triggers = new HashSet<int>();

        public string playedState { get; private set; }

        public bool isInitialized => gameObject.activeInHierarchy && enabled;

        public static int StringToHash(string name)
        {
            unchecked
            {
                int hash = (int)2166136261;
                foreach (char c in name) hash = (hash ^ c) * 16777619;
                return hash;
            }
        }

        public void Play(string stateName, int layer = -1, float normalizedTime = 0f) => playedState = stateName;

        public void Stop() => playedState = null;

        public void SetBool(string name, bool value) => SetBool(StringToHash(name), value);

        public void SetBool(int id, bool value) => bools[id] = value;

        public bool GetBool(string name) => bools.TryGetValue(StringToHash(name), out var v) && v;

        public void SetTrigger(string name) => SetTrigger(StringToHash(name));

        public void SetTrigger(int id) => triggers.Add(id);

        public bool IsTriggerSet(string name) => triggers.Contains(StringToHash(name));
    }

    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    /// <summary>Velocity moves the transform each frame; an impulse adds to the velocity (mass 1).</summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public Quaternion rotation = Quaternion.identity;

        public void AddForce(Vector3 force, ForceMode mode)
        {
            if (mode == ForceMode.Impulse || mode == ForceMode.VelocityChange) velocity += force;
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider { }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
    }

    /// <summary>Keeps the clip and volume; what it plays is written to the log.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;

        AudioClip playing;

        public bool isPlaying => playing != null;

        public void Play()
        {
            playing = clip;
            if (clip != null) Debug.Log("Play " + clip.name + " at volume " + volume);
        }

        public void Stop()
        {
            if (playing != null) Debug.Log("Stop " + playing.name + " at volume " + volume);
            playing = null;
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            if (oneShot != null) Debug.Log("Sound " + oneShot.name);
        }
    }

    /// <summary>The device's Java side is absent: it answers the calls for the advertising id,
    /// a new id each run.</summary>
    public class AndroidJavaObject
    {
        static readonly string advertisingId = System.Guid.NewGuid().ToString();
        protected readonly string className;

        public AndroidJavaObject(string className) { this.className = className; }

        public T Call<T>(string methodName, params object[] args) =>
            methodName == "getId" ? (T)(object)advertisingId : default;
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }

        public T GetStatic<T>(string fieldName) => (T)(object)new AndroidJavaObject(className + "." + fieldName);

        public T CallStatic<T>(string methodName, params object[] args) => (T)(object)new AndroidJavaObject(className + "." + methodName);
    }
}
