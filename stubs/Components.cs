// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI): the built-in components, assets and
// settings that the game's scripts call, with only those members. Not Unity's code. Sound, shadows
// and pictures are not rendered: their settings are only kept.
using System;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class BoxCollider : Collider { }

    public class SphereCollider : Collider { }

    public class MeshCollider : Collider { }

    public class CharacterController : Collider
    {
        public Vector3 center;
    }

    public class Camera : Behaviour { }

    public class AnimationClip : Object
    {
        public float length;
    }

    /// <summary>isPlaying holds for the clip's length of game time after Play.</summary>
    public class Animation : Behaviour
    {
        public AnimationClip clip;
        AnimationClip playing;
        float playedAt;

        public bool isPlaying
        {
            get { return playing != null && Time.time - playedAt < playing.length; }
        }

        public void Play()
        {
            playing = clip;
            playedAt = Time.time;
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;

        /// <summary>Sound is not rendered.</summary>
        public void Play()
        {
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class Material : Object
    {
        public Color color = Color.white;

        public override string ToString()
        {
            return color.ToString();
        }
    }

    public enum ShadowQuality { Disable, All }

    public static class QualitySettings
    {
        public static ShadowQuality shadows = ShadowQuality.All;
    }

    public static class Application
    {
        /// <summary>Hands the URL to the platform: here, prints it.</summary>
        public static void OpenURL(string url)
        {
            Console.WriteLine("Application.OpenURL: " + url);
        }
    }

    /// <summary>Waits in scaled game time.</summary>
    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }
}

namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public Color color = Color.white;
        float fill = 1;

        /// <summary>Clamped to 0..1.</summary>
        public float fillAmount
        {
            get { return fill; }
            set { fill = Math.Clamp(value, 0, 1); }
        }
    }

    public class Text : MonoBehaviour
    {
        public string text = "";
    }
}
