// Stand-in for Unity's parts that only hold state: renderers, sprites, clips, audio and animation.
// Nothing is drawn or heard; what was played is kept so that it can be read back.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    public class Sprite : Object
    {
        public Sprite() { }
        public Sprite(string name) { this.name = name; }
    }

    public class AudioClip : Object
    {
        public AudioClip() { }
        public AudioClip(string name) { this.name = name; }
    }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public int sortingOrder;
        [NonSerialized] Material _material;

        public Material material
        {
            get
            {
                if (ReferenceEquals(_material, null))
                {
                    _material = new Material();
                }
                return _material;
            }
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class LineRenderer : Renderer
    {
        /// <summary>
        /// The position is ignored, while Unity's LineRenderer keeps it for drawing and for reading
        /// back with GetPosition.
        /// </summary>
        public void SetPosition(int index, Vector3 position)
        {
        }
    }

    public class Animator : Behaviour
    {
        public void SetBool(string name, bool value) { }
    }

    /// <summary>Plays for length seconds of scaled time.</summary>
    public class Animation : Behaviour
    {
        public float length = 0.5f;
        [NonSerialized] public string clipPlaying = "";
        [NonSerialized] float _endTime = -1f;

        public bool isPlaying { get { return Time.time < _endTime - 1e-5f; } }

        public bool Play()
        {
            return Play("default");
        }

        public bool Play(string clip)
        {
            clipPlaying = clip;
            _endTime = Time.time + length;
            // Always true in this stub, even with no such clip, while Unity returns false when the
            // clip cannot be played.
            return true;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        /// <summary>Every clip played, by Play or PlayOneShot, in order.</summary>
        [NonSerialized] public List<AudioClip> played = new List<AudioClip>();

        public void Play()
        {
            if (clip != null)
            {
                played.Add(clip);
            }
        }

        /// <summary>
        /// Stop does nothing in this stub, while Unity halts the playing clip.
        /// </summary>
        public void Stop()
        {
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            played.Add(oneShot);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        static readonly SortedDictionary<string, int> _ints = new SortedDictionary<string, int>(StringComparer.Ordinal);

        public static int GetInt(string key) { return GetInt(key, 0); }

        public static int GetInt(string key, int defaultValue)
        {
            int value;
            return key != null && _ints.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value) { _ints[key] = value; }

        /// <summary>
        /// Nothing is written, while Unity saves the preferences to disk.
        /// </summary>
        public static void Save() { }

        public static void DeleteAll() { _ints.Clear(); }

        /// <summary>Every key and value, for the host's listing.</summary>
        public static IEnumerable<KeyValuePair<string, int>> All { get { return _ints; } }
    }

    public static class Application
    {
        public static string loadedLevelName = "";
        public static int loadedLevel = -1;

        /// <summary>Replaces the scene at the end of the frame.</summary>
        public static void LoadLevel(string name)
        {
            Engine.RequestLoad(name);
        }

        public static void LoadLevelAsync(string name)
        {
            Engine.RequestLoad(name);
        }
    }
}
