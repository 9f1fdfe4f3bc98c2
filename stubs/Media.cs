// Stand-in for the engine's cameras, renderers, textures, colliders, audio, microphone and Android bridge
// (not the engine): headless, with only the members that the scripts of src/ call. Cameras render
// nothing; the microphone hears a WAV file that the host names.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using StbImageWriteSharp;

namespace UnityEngine
{
    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public enum TextureFormat { ARGB32 }

    /// <summary>Pixels are indexed from the bottom left; reads outside clamp, writes outside are skipped.</summary>
    public class Texture2D : Object
    {
        Color[] pixels;
        public int width { get; }
        public int height { get; }

        public Texture2D(int width, int height) : this(width, height, TextureFormat.ARGB32, false) { }

        public Texture2D(int width, int height, TextureFormat format, bool mipChain)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }

        public Color GetPixel(int x, int y) =>
            pixels[Math.Clamp(y, 0, height - 1) * width + Math.Clamp(x, 0, width - 1)];

        public void SetPixel(int x, int y, Color color)
        {
            if (x >= 0 && y >= 0 && x < width && y < height) pixels[y * width + x] = color;
        }

        public void ReadPixels(Rect source, int destX, int destY)
        {
            for (int y = 0; y < source.height; y++)
                for (int x = 0; x < source.width; x++)
                    SetPixel(destX + x, destY + y, RenderTexture.active?.GetPixel((int)source.x + x, (int)source.y + y) ?? Color.clear);
        }

        /// <summary>
        /// Does nothing: SetPixel already changes what GetPixel and EncodeToPNG read, whereas in
        /// Unity Apply uploads the changed pixels to the GPU.
        /// </summary>
        public void Apply() { }

        public byte[] EncodeToPNG()
        {
            var data = new byte[width * height * 4];
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                {
                    Color c = GetPixel(x, height - 1 - y);
                    int i = (y * width + x) * 4;
                    data[i] = Byte(c.r);
                    data[i + 1] = Byte(c.g);
                    data[i + 2] = Byte(c.b);
                    data[i + 3] = Byte(c.a);
                }
            using var png = new MemoryStream();
            new ImageWriter().WritePng(data, width, height, ColorComponents.RedGreenBlueAlpha, png);
            return png.ToArray();
        }

        static byte Byte(float f) => (byte)Math.Round(Math.Clamp(f, 0, 1) * 255);
    }

    public class RenderTexture : Texture2D
    {
        public static RenderTexture active;
        /// <summary>
        /// Unlike Unity, a RenderTexture here is a Texture2D whose pixels can be read directly, and
        /// the depth argument is ignored.
        /// </summary>
        public RenderTexture(int width, int height, int depth) : base(width, height) { }
    }

    public class Camera : Behaviour
    {
        public RenderTexture targetTexture;
        const float orthographicSize = 5.1f;

        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        /// <summary>Nothing is drawn headless: the target texture keeps what it holds.</summary>
        public void Render() { }

        /// <summary>
        /// Always orthographic with a half-height of 5.1, whatever the camera's settings, unlike
        /// Unity, which uses the camera's own projection.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float aspect = (float)Screen.width / Screen.height;
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x / Screen.width * 2 - 1) * orthographicSize * aspect,
                c.y + (p.y / Screen.height * 2 - 1) * orthographicSize, c.z + p.z);
        }
    }

    public class Material
    {
        public Vector2 mainTextureOffset;
    }

    public class Renderer : Behaviour
    {
        public Material material = new Material();
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    /// <summary>An axis-aligned box of the given size around the object's world position.</summary>
    public class Collider2D : Behaviour
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        bool playing;

        public void Play()
        {
            playing = true;
            if (clip != null) Engine.Log("sound " + clip.name);
        }

        /// <summary>
        /// Only the microphone's clip gives samples, and any other clip reads as silence, unlike
        /// Unity, which returns what the source is playing.
        /// </summary>
        public void GetOutputData(float[] samples, int channel)
        {
            Array.Clear(samples);
            if (playing && clip != null && clip == Microphone.clip) Microphone.Read(samples);
        }
    }

    /// <summary>
    /// Hears the 16-bit PCM WAV file named by Hear from that moment on, silence otherwise. With no devices
    /// (none fitted, or recording not permitted), Start records nothing and returns no clip.
    /// </summary>
    public static class Microphone
    {
        public static string[] devices = { "microphone" };
        internal static AudioClip clip;
        static float[] heard = new float[0];
        static int rate = 44100;
        static float heardAt;

        /// <summary>
        /// The device, loop, length and frequency arguments are ignored.
        /// </summary>
        public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency) =>
            clip = devices.Length == 0 ? null : new AudioClip("microphone");

        public static bool IsRecording(string deviceName) => clip != null;

        /// <summary>
        /// Only 0 or 1, unlike Unity, which returns the sample position in the recording buffer.
        /// </summary>
        public static int GetPosition(string deviceName) => clip == null ? 0 : 1;

        public static void Hear(string wavPath)
        {
            byte[] b = File.ReadAllBytes(wavPath);
            int channels = 1;
            for (int p = 12; p + 8 <= b.Length; p += 8 + BitConverter.ToInt32(b, p + 4))
            {
                string id = Encoding.ASCII.GetString(b, p, 4);
                if (id == "fmt ")
                {
                    channels = BitConverter.ToInt16(b, p + 10);
                    rate = BitConverter.ToInt32(b, p + 12);
                }
                else if (id == "data")
                {
                    heard = new float[BitConverter.ToInt32(b, p + 4) / 2 / channels];
                    for (int i = 0; i < heard.Length; i++) heard[i] = BitConverter.ToInt16(b, p + 8 + i * 2 * channels) / 32768f;
                }
            }
            heardAt = Engine.time;
        }

        internal static void Read(float[] samples)
        {
            int end = (int)((Engine.time - heardAt) * rate);
            for (int i = 0; i < samples.Length; i++)
            {
                int at = end - samples.Length + i;
                samples[i] = at >= 0 && at < heard.Length ? heard[at] : 0;
            }
        }
    }

    /// <summary>
    /// The share intent that the scripts build through the Android bridge: it keeps what is set on it,
    /// and startActivity prints the intent.
    /// </summary>
    public class AndroidJavaObject
    {
        string className;
        Dictionary<string, object> values = new Dictionary<string, object>();

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
            if (args.Length > 0) values["value"] = args[0];
        }

        /// <summary>
        /// Returns this same object whatever the call, unlike Unity, which returns the Java
        /// method's result.
        /// </summary>
        public T Call<T>(string methodName, params object[] args)
        {
            Call(methodName, args);
            return (T)(object)this;
        }

        public void Call(string methodName, params object[] args)
        {
            if (methodName == "startActivity") Engine.Log("startActivity " + args[0]);
            else values[args.Length == 2 ? "" + args[0] : methodName.Substring(3).ToLowerInvariant()] = args[args.Length - 1];
        }

        public T GetStatic<T>(string fieldName) => (T)(typeof(T) == typeof(string) ? fieldName : (object)new AndroidJavaObject(fieldName));

        public T CallStatic<T>(string methodName, params object[] args) =>
            (T)(methodName == "createChooser" ? args[0] : new AndroidJavaObject(className, args));

        public override string ToString() => values.TryGetValue("value", out object v) ? "" + v
            : className + " " + string.Join(" ", values.Select(p => p.Key + "=" + p.Value));
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
