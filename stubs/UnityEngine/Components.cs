// Stand-in for the Unity engine: camera, animator, rendering data and sound.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public static Camera main => Engine.Live().Where(g => g.activeInHierarchy && g.tag == "MainCamera")
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c is not null && c.enabled);
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;
    }

    public class Material : Object
    {
        public int renderQueue = 2000;
    }

    public class Renderer : Component
    {
        public Material[] materials = { new Material() };
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    /// <summary>A blank sound: a name and a length in seconds.</summary>
    public class AudioClip : Object
    {
        public readonly float length;
        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        List<(AudioClip clip, float start, bool oneShot)> sounds = new List<(AudioClip, float, bool)>();

        internal override Component Copy()
        {
            var copy = (AudioSource)base.Copy();
            copy.sounds = new List<(AudioClip, float, bool)>();
            return copy;
        }

        /// <summary>The clips that are still within their length; the clip of Play for good while it loops.</summary>
        public IEnumerable<AudioClip> Playing => sounds.Where(s => (loop && !s.oneShot) || Engine.realTime < s.start + s.clip.length).Select(s => s.clip);
        public bool isPlaying => Playing.Any();

        public void Play()
        {
            sounds.RemoveAll(s => !s.oneShot);
            if (clip is not null) sounds.Add((clip, Engine.realTime, false));
        }

        public void PlayOneShot(AudioClip clip) => PlayOneShot(clip, 1);

        /// <summary>
        /// volumeScale is ignored here, so every one-shot is recorded the same way. Unity plays the
        /// clip louder or softer by that factor.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (clip is not null) sounds.Add((clip, Engine.realTime, true));
        }

        public void Stop() => sounds.Clear();
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> values = new Dictionary<string, float>();
        public bool SetFloat(string name, float value)
        {
            values[name] = value;
            return true;
        }
        /// <summary>
        /// A name that was never set gives false and 0 here. Unity gives the current value of any
        /// exposed parameter, whether set or not.
        /// </summary>
        public bool GetFloat(string name, out float value) => values.TryGetValue(name, out value);
    }
}
