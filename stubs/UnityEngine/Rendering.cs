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

    public class Material : Object { }

    public sealed class GraphicsBuffer { }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public Material material { get; set; }
    }

    public enum SpriteDrawMode { Simple, Sliced, Tiled }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public bool flipX { get; set; }
        public bool flipY { get; set; }
        public SpriteDrawMode drawMode { get; set; }
        public Vector2 size { get; set; } = Vector2.one;
    }

    public class RuntimeAnimatorController : Object { }

    public class Animator : Behaviour
    {
        // Host hooks: what the scripts asked of the Animator, for reading back.
        public readonly Dictionary<string, bool> Bools = new Dictionary<string, bool>();
        public readonly Dictionary<string, int> Integers = new Dictionary<string, int>();
        public readonly Dictionary<string, float> Floats = new Dictionary<string, float>();
        public readonly List<string> Triggers = new List<string>();
        public readonly List<string> PlayedStates = new List<string>();

        public float speed { get; set; } = 1f;
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }

        public void SetBool(string name, bool value) => Bools[name] = value;
        public bool GetBool(string name) => Bools.TryGetValue(name, out var v) && v;
        public void SetInteger(string name, int value) => Integers[name] = value;
        public int GetInteger(string name) => Integers.TryGetValue(name, out var v) ? v : 0;
        public void SetFloat(string name, float value) => Floats[name] = value;
        public float GetFloat(string name) => Floats.TryGetValue(name, out var v) ? v : 0;
        public void SetTrigger(string name) => Triggers.Add(name);
        public void ResetTrigger(string name) => Triggers.Remove(name);
        public void Play(string stateName) => PlayedStates.Add(stateName);
        public void Play(string stateName, int layer) => Play(stateName);
        public void Play(string stateName, int layer, float normalizedTime) => Play(stateName);
        public void Rebind() { }

        internal override Component CloneComponent()
        {
            var clone = new Animator { enabled = enabled, speed = speed, runtimeAnimatorController = runtimeAnimatorController };
            return clone;
        }
    }

    public class AudioSource : Behaviour
    {
        /// <summary>Host hook: every clip this source was asked to play, in order.</summary>
        public readonly List<AudioClip> PlayedClips = new List<AudioClip>();

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = clip != null; if (clip != null) PlayedClips.Add(clip); }
        public void PlayDelayed(float delay) => Host.After(this, delay, Play);
        public void PlayOneShot(AudioClip oneShot) => PlayedClips.Add(oneShot);
        public void Stop() => isPlaying = false;
        public void Pause() => isPlaying = false;

        internal override Component CloneComponent() => new AudioSource { clip = clip, volume = volume, loop = loop, enabled = enabled };
    }

    public class Camera : Behaviour
    {
        public static Camera main => Object.FindObjectOfType<Camera>();
        public float orthographicSize { get; set; } = 5f;
    }

    public class CanvasGroup : Component
    {
        public float alpha { get; set; } = 1f;
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
    }

    public class Canvas : Behaviour
    {
        public int sortingOrder { get; set; }
    }
}
