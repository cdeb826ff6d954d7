// Stand-in for Unity's UnityEngine rendering, animation and audio components. Not the real engine:
// nothing is drawn or played; each component holds the state the scripts give it so that it can be
// read back (sprites, colours, sorting order, Animator parameters and states, audio clips).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object
    {
        public Texture() { }
        public Texture(string name) { this.name = name; }
    }

    public class Sprite : Object
    {
        public Sprite() { }
        public Sprite(string name) { this.name = name; }
    }

    public class Font : Object
    {
        public Font(string name) { this.name = name; }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public int sortingOrder { get; set; }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public Vector2 size { get; set; } = Vector2.one;
    }

    public class Animator : Behaviour
    {
        // Host hooks: what the scripts asked of the Animator, for reading back.
        public readonly Dictionary<string, bool> Bools = new Dictionary<string, bool>();
        public readonly Dictionary<string, int> Integers = new Dictionary<string, int>();
        public readonly List<string> Triggers = new List<string>();
        public readonly List<string> PlayedStates = new List<string>();

        public void SetBool(string name, bool value) => Bools[name] = value;
        public bool GetBool(string name) => Bools.TryGetValue(name, out var v) && v;
        public void SetInteger(string name, int value) => Integers[name] = value;
        public int GetInteger(string name) => Integers.TryGetValue(name, out var v) ? v : 0;
        public void SetTrigger(string name) => Triggers.Add(name);
        public void Play(string stateName) => PlayedStates.Add(stateName);

        internal override Component CloneComponent()
        {
            return new Animator { enabled = enabled };
        }
    }

    public class AudioSource : Behaviour
    {
        /// <summary>Host hook: every clip this source was asked to play, in order.</summary>
        public readonly List<AudioClip> PlayedClips = new List<AudioClip>();

        public AudioClip clip { get; set; }
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = clip != null; if (clip != null) PlayedClips.Add(clip); }
        public void PlayDelayed(float delay) => Host.After(this, delay, Play);
        public void Stop() => isPlaying = false;

        internal override Component CloneComponent() => new AudioSource { clip = clip, enabled = enabled };
    }

    public class CanvasGroup : Component
    {
        public float alpha { get; set; } = 1f;
        public bool interactable { get; set; } = true;
    }
}
