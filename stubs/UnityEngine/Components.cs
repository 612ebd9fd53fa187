// Stand-in for the Unity engine's animation, rendering, audio, UI and navigation components:
// they hold the state the scripts set and read; nothing is drawn or heard.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        internal string state;
        public bool IsName(string name) => state == name;
    }

    /// <summary>
    /// A trigger makes its name the current state; Play lets the host stand for the controller's
    /// own transitions.
    /// </summary>
    public class Animator : Behaviour
    {
        string state = "";
        Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetTrigger(string name) => state = name;
        public void Play(string stateName) => state = stateName;
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { state = state };
    }

    public class SpriteRenderer : Component
    {
        public bool flipX;
    }

    public class Texture2D : Object { }

    public class Material : Object
    {
        Dictionary<string, Texture2D> textures = new Dictionary<string, Texture2D>();

        public void SetTexture(string name, Texture2D value) => textures[name] = value;
        public Texture2D GetTexture(string name) => textures.TryGetValue(name, out Texture2D value) ? value : null;
    }

    public class MeshRenderer : Component
    {
        public Material sharedMaterial;
    }

    public class AudioClip : Object
    {
        public float length = 1f;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;

        /// <summary>Plays the clip on a new "One shot audio" object that goes when the clip ends.</summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            var oneShot = new GameObject("One shot audio");
            oneShot.transform.position = position;
            AudioSource source = oneShot.AddComponent<AudioSource>();
            source.clip = clip;
            source.Play();
            Object.Destroy(oneShot, clip.length);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public RectTransform rectTransform => transform as RectTransform;
    }
}

namespace UnityEngine.AI
{
    /// <summary>Walks straight to its destination at its speed each frame; there is no nav mesh.</summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public Vector3 destination;
        bool moving;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            moving = true;
            return true;
        }

        internal override void EngineUpdate()
        {
            if (moving && enabled)
                transform.position = Vector3.MoveTowards(transform.position, destination, speed * Time.deltaTime);
        }
    }
}
