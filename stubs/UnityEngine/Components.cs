// Stand-in for the Unity engine (not Unity's code): the camera, and animation and sound parts that
// only a renderer or a speaker would show, so they keep their state and play nothing.
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60;

        /// <summary>The enabled camera on an active object tagged MainCamera.</summary>
        public static Camera main => EngineLoop.objects
            .Where(o => o.tag == "MainCamera" && o.activeInHierarchy)
            .Select(o => o.GetComponent<Camera>())
            .FirstOrDefault(c => c && c.enabled);
    }

    public class Animator : Behaviour
    {
        public void Play(string stateName) { }
        public void Play(string stateName, int layer, float normalizedTime) { }
    }

    public class Animation : Behaviour { }

    public class AudioSource : Behaviour
    {
        public void Play() { }
        public void PlayOneShot(AudioClip clip) { }
        public void Stop() { }
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, length = (float)lengthSamples / frequency };
    }
}
