// Stand-in for the Unity engine: what a canvas, a camera and a speaker hold. Textures are blank
// placeholders with a name; nothing is drawn or played.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Canvas : Behaviour
    {
    }

    public sealed class Camera : Behaviour
    {
        public float farClipPlane = 1000;
    }

    public class Texture : Object
    {
    }

    public sealed class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
        }
    }

    public sealed class Material : Object
    {
    }

    public sealed class Renderer : Component
    {
        private Material[] _materials = new Material[0];

        /// <summary>
        /// A copy of the array on each get, as in the engine.
        /// </summary>
        public Material[] materials
        {
            get { return (Material[])_materials.Clone(); }
            set { _materials = (Material[])value.Clone(); }
        }
    }

    public sealed class AudioClip : Object
    {
    }

    public sealed class AudioSource : Behaviour
    {
        public float pitch = 1;

        public void PlayOneShot(AudioClip clip)
        {
        }
    }

    public sealed class AnimationEvent
    {
        public float time;
        public string functionName;
    }

    public sealed class AnimationClip : Object
    {
        internal readonly List<AnimationEvent> events = new List<AnimationEvent>();

        public void AddEvent(AnimationEvent evt)
        {
            events.Add(evt);
        }
    }

    /// <summary>
    /// Plays its clip each time it is enabled, sending each event of the clip by SendMessage at
    /// its time.
    /// </summary>
    public sealed class Animation : Behaviour
    {
        public AnimationClip clip;
        private float _time;
        private int _next;

        private void OnEnable()
        {
            _time = 0;
            _next = 0;
        }

        private void Update()
        {
            _time += Time.deltaTime;
            while (clip != null && _next < clip.events.Count && clip.events[_next].time <= _time + 1e-4f)
            {
                gameObject.SendMessage(clip.events[_next++].functionName);
            }
        }
    }
}

namespace UnityEngine.UI
{
    public sealed class RawImage : Behaviour
    {
        public Texture texture;
    }

    public sealed class Text : Behaviour
    {
        public string text = "";
    }
}
