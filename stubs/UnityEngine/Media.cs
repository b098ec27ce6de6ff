// Stand-in for the game engine's renderer, audio, animation and particles, written for this project.
// The renderer is plain: the screen is a blank buffer and nothing is drawn. Sounds, animators and particle
// systems are plain records that tests read. PNG encoding and decoding hand on to StbImageWriteSharp and
// StbImageSharp.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public enum TextureFormat { RGB24 = 3 }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        byte[] rgba;
        public Texture2D(int width, int height) { Resize(width, height); }
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) { }
        void Resize(int w, int h) { width = w; height = h; rgba = new byte[w * h * 4]; }

        /// <summary>Copies a block of the screen, which the plain renderer leaves black.</summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
            for (int y = 0; y < (int)source.height && destY + y < height; y++)
                for (int x = 0; x < (int)source.width && destX + x < width; x++)
                {
                    int i = ((destY + y) * width + destX + x) * 4;
                    rgba[i] = rgba[i + 1] = rgba[i + 2] = 0;
                    rgba[i + 3] = 255;
                }
        }
        public void Apply() { }

        public byte[] EncodeToPNG()
        {
            using var stream = new MemoryStream();
            new StbImageWriteSharp.ImageWriter().WritePng(rgba, width, height, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, stream);
            return stream.ToArray();
        }

        /// <summary>Decodes a PNG or JPG and takes the picture's size.</summary>
        public bool LoadImage(byte[] data)
        {
            try
            {
                var image = StbImageSharp.ImageResult.FromMemory(data, StbImageSharp.ColorComponents.RedGreenBlueAlpha);
                width = image.Width; height = image.Height; rgba = image.Data;
                return true;
            }
            catch (Exception) { return false; }
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public float pixelsPerUnit { get; private set; }
        public Bounds bounds => new Bounds(Vector3.zero, new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0));
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100) =>
            new Sprite { texture = texture, rect = rect, pixelsPerUnit = pixelsPerUnit };
    }

    public class Mesh : Object { }

    public enum SpriteMaskInteraction { None, VisibleInsideMask, VisibleOutsideMask }

    public class Renderer : Behaviour
    {
        public int sortingOrder;
        public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public SpriteMaskInteraction maskInteraction;
        /// <summary>The sprite's size times the world scale, at the world position.</summary>
        public override Bounds bounds => new Bounds(transform.position,
            sprite == null ? Vector3.zero : BoxCollider.Abs(Vector3.Scale(sprite.bounds.size, transform.lossyScale)));
    }

    public class SpriteMask : Renderer { }

    public class AudioClip : Object
    {
        public float length { get; private set; }
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { objectName = name, length = (float)lengthSamples / frequency };
    }

    /// <summary>Plays nothing; it records that it plays, from Play until Stop or the clip's end.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop;
        /// <summary>How many times Play was called.</summary>
        public int playCount;
        bool playing;
        float startedAt;
        public bool isPlaying => playing && (clip == null || loop || Time.time - startedAt < clip.length);
        public void Play() { playing = true; startedAt = Time.time; playCount++; }
        public void Stop() => playing = false;
    }

    public class AnimationClip : Object
    {
        public float length;
    }

    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips = new AnimationClip[0];
    }

    /// <summary>Records the triggers and values it is given; no animation runs.</summary>
    public class Animator : Behaviour
    {
        public float speed = 1;
        public RuntimeAnimatorController runtimeAnimatorController;
        public List<string> triggers = new List<string>();
        public Dictionary<string, float> floats = new Dictionary<string, float>();
        public void SetTrigger(string name) => triggers.Add(name);
        public void SetFloat(string name, float value) => floats[name] = value;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        internal Color startColor = Color.white;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public MainModule main => new MainModule { system = this };

        /// <summary>Writes through to its particle system.</summary>
        public struct MainModule
        {
            internal ParticleSystem system;
            public Color startColor { get => system.startColor; set => system.startColor = value; }
        }
    }

    public static class Gizmos
    {
        public static Color color = Color.white;
        /// <summary>The spheres drawn since the last Reset.</summary>
        public static readonly List<(Vector3 center, float radius, Color color)> spheres = new List<(Vector3, float, Color)>();
        public static void DrawWireSphere(Vector3 center, float radius) => spheres.Add((center, radius, color));
    }
}
