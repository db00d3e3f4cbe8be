// Stand-in for the game engine (UnityEngine): the built-in components and assets that the scripts
// use. GUITexture places and hit-tests; the rest are plain data holders with no effect.
using System.Collections.Generic;

namespace UnityEngine
{
    public class GUITexture : Behaviour
    {
        public Rect pixelInset;
        public Color color = Color.gray;

        // pixelInset moved by the transform's position, a fraction of the screen.
        public Rect GetScreenRect()
        {
            Vector3 p = transform.position;
            // The transform's scale plays no part here, while in Unity a GUITexture's localScale
            // adds that fraction of the screen to its size, so in this stub the rectangle is
            // pixelInset moved by the position alone.
            return new Rect(pixelInset.x + p.x * Screen.width, pixelInset.y + p.y * Screen.height, pixelInset.width, pixelInset.height);
        }

        public bool HitTest(Vector2 screenPosition) { return GetScreenRect().Contains(screenPosition); }
    }

    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

    public class GUIText : Behaviour
    {
        public string text = "";
        public int fontSize;
        public FontStyle fontStyle;
        public Vector2 pixelOffset;
        public Material material = new Material();
    }

    public class Material : Object
    {
        public Color color;
    }

    public class AudioClip : Object { }

    public enum AudioRolloffMode { Logarithmic, Linear, Custom }

    public class AudioSource : Behaviour
    {
        public float volume = 1, pitch = 1, pan, panLevel = 1, dopplerLevel = 1;
        public bool playOnAwake = true, loop;
        public AudioClip clip;
        public AudioRolloffMode rolloffMode;
        // What was played, for a test to read.
        public readonly List<AudioClip> played = new List<AudioClip>();
        /// <summary>
        /// Nothing is heard in this stub: Play only records the clip in played, even when clip is
        /// null.
        /// </summary>
        public void Play() { played.Add(clip); }
        public void PlayOneShot(AudioClip oneShot) { played.Add(oneShot); }
        /// <summary>
        /// volumeScale is ignored here, while Unity scales the one-shot's volume by it, so distant
        /// thunder sounds at full volume.
        /// </summary>
        public void PlayOneShot(AudioClip oneShot, float volumeScale) { played.Add(oneShot); }
    }

    public class AudioListener : Behaviour
    {
        public static bool pause;
    }

    public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }

    public class Camera : Behaviour
    {
        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
    }

    public class Light : Behaviour { }

    public class LensFlare : Behaviour { }

    public class Skybox : Behaviour
    {
        public Material material;
    }

    public enum FogMode { Linear = 1, Exponential, ExponentialSquared }

    // Each scene starts with these values.
    public static class RenderSettings
    {
        public static bool fog;
        public static Color fogColor;
        public static FogMode fogMode;
        public static float fogDensity, fogStartDistance, fogEndDistance;
        public static Color ambientLight;
        public static Material skybox;

        internal static void Reset()
        {
            fog = false;
            fogColor = ambientLight = default(Color);
            fogMode = FogMode.ExponentialSquared;
            fogDensity = fogStartDistance = 0;
            fogEndDistance = 300;
            skybox = null;
        }
    }

    public class MeshRenderer : Component
    {
        public Bounds bounds;
    }

    public enum RigidbodyInterpolation { None, Interpolate, Extrapolate }

    public class Rigidbody : Component
    {
        public RigidbodyInterpolation interpolation;
    }

    public class ParticleEmitter : Component
    {
        public Vector3 localVelocity;
    }

    public class ParticleAnimator : Component
    {
        public Color[] colorAnimation = new Color[5];
        public Vector3 force;
    }

    public class ParticleSystem : Component { }

    public class LineRenderer : Component
    {
        public Vector3[] positions = new Vector3[0];
        public void SetVertexCount(int count) { System.Array.Resize(ref positions, count); }
        public void SetPosition(int index, Vector3 position) { positions[index] = position; }
    }
}
