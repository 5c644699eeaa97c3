// Stand-in for the Unity engine's plain parts: Time, Input, Application, Debug, Screen, QualitySettings,
// Camera, renderers and materials, Animator, ParticleSystem, meshes, sprites, colliders, Rigidbody,
// audio, Texture2D (a real PNG of the blank screen), IMGUI buttons the host clicks, and the Android
// bridge as a device that logs and keeps each call, and whose user signs in when asked (Google Play's
// sign-in, a sign-in service, is not rebuilt: it answers Connected, then AchievementsLoaded).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor = 0, IPhonePlayer = 8, Android = 11 }

    public enum SystemLanguage { English = 10, French = 14, German = 15, Italian = 21, Polish = 30, Spanish = 34, Unknown = 42 }

    public static class Time
    {
        /// <summary>
        /// Each frame lasts exactly one sixtieth of a second, scaled by timeScale, and
        /// realtimeSinceStartup counts those frames, while Unity measures the real clock.
        /// </summary>
        const float step = 1f / 60f;
        public static float timeScale { get; set; } = 1f;
        public static float deltaTime => step * timeScale;
        public static float unscaledDeltaTime => step;
        static double scaled, frames;
        public static float time => (float)scaled;
        public static float realtimeSinceStartup => (float)(frames / 60);
        internal static void Advance() { scaled += deltaTime; frames++; }
        internal static void Reset() { scaled = frames = 0; timeScale = 1f; }
    }

    public static class Input
    {
        /// <summary>True in the frame after a host tap.</summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && Host.tapped;
    }

    public static class Application
    {
        /// <summary>The stand-in plays the Android build.</summary>
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static bool isPlaying => Host.playing;
        public static string productName => "DrivingGame";

        /// <summary>Host.Reset's folder, else UNITY_PERSISTENT_DATA_PATH, else ~/.local/share/DrivingGame.</summary>
        public static string persistentDataPath
        {
            get
            {
                string path = Host.dataPath ?? Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", productName);
                Directory.CreateDirectory(path);
                return path;
            }
        }

        /// <summary>From the process's UI culture, which follows LANG.</summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                // Only these six languages are told apart and any other culture gives Unknown,
                // while Unity names many more languages.
                switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
                {
                    case "en": return SystemLanguage.English;
                    case "fr": return SystemLanguage.French;
                    case "de": return SystemLanguage.German;
                    case "it": return SystemLanguage.Italian;
                    case "pl": return SystemLanguage.Polish;
                    case "es": return SystemLanguage.Spanish;
                    default: return SystemLanguage.Unknown;
                }
            }
        }

        /// <summary>Logged, as the device would open the address.</summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
    }

    public static class Debug
    {
        /// <summary>Every line logged since the player started.</summary>
        public static readonly List<string> History = new List<string>();

        static void Write(string line) { History.Add(line); Console.WriteLine(line); }
        /// <summary>
        /// A null message logs an empty line and keeps null in History, while Unity logs it as
        /// Null.
        /// </summary>
        public static void Log(object message) => Write(message?.ToString());
        public static void LogWarning(object message) => Write("Warning: " + message);
        public static void LogError(object message) => Write("Error: " + message);
        public static void LogException(Exception e) => Write("Exception: " + e);
    }

    public static class Screen
    {
        public static int width => 540;
        public static int height => 960;
    }

    public static class QualitySettings
    {
        public static float shadowDistance { get; set; }
    }

    public sealed class Camera : Behaviour
    {
        public Matrix4x4 projectionMatrix { get; set; }
    }

    public class Material : Object
    {
        /// <summary>
        /// The colour is dropped, while Unity stores it on the material for later reads.
        /// </summary>
        public void SetColor(string property, Color color) { }
    }

    public class Renderer : Component
    {
        [SerializeField] Material m_Material;
        /// <summary>
        /// With no material set, this makes a blank one named after the object, while Unity copies
        /// the shared material and names the copy with an (Instance) suffix.
        /// </summary>
        public Material material { get { return m_Material ?? (m_Material = new Material { name = name }); } set { m_Material = value; } }
    }

    public sealed class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
    }

    public sealed class Animator : Behaviour
    {
        /// <summary>
        /// The value is dropped, so no animation state changes.
        /// </summary>
        public void SetBool(string name, bool value) { }
    }

    public sealed class ParticleSystem : Component { }

    /// <summary>A placeholder mesh is a unit cube.</summary>
    public sealed class Mesh : Object
    {
        public Bounds bounds = new Bounds(Vector3.zero, Vector3.one);
    }

    public sealed class MeshFilter : Component
    {
        public Mesh sharedMesh;
    }

    public sealed class Sprite : Object { }

    public sealed class AudioClip : Object { }

    public class Collider : Component
    {
        [SerializeField] bool m_Enabled = true;
        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
        public bool isTrigger;
        internal virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
    }

    public sealed class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal override Bounds bounds
        {
            get
            {
                Vector3 min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue), max = -min;
                for (int i = 0; i < 8; i++)
                {
                    var corner = center + Vector3.Scale(size * 0.5f, new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1));
                    var p = transform.TransformPoint(corner);
                    min = Vector3.Min(min, p);
                    max = Vector3.Max(max, p);
                }
                return new Bounds((min + max) * 0.5f, max - min);
            }
        }
    }

    public sealed class Rigidbody : Component { }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool playOnAwake = true;
        public Audio.AudioMixerGroup outputAudioMixerGroup;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true until Stop, even for a clip that would end, while Unity clears it
        /// when a non-looping clip finishes.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        /// <summary>Placeholder clips last no time, so a one-shot leaves the source free.</summary>
        public void PlayOneShot(AudioClip clip) { }
    }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
        public bool interactable = true;
        public bool blocksRaycasts = true;
    }

    public enum TextureFormat { ARGB32 = 5 }

    public sealed class Texture2D : Object
    {
        readonly int width, height;
        readonly byte[] pixels;

        /// <summary>
        /// The format and mipChain arguments are ignored, so every texture keeps four bytes per
        /// pixel and has no mipmaps.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat format, bool mipChain)
        {
            this.width = width;
            this.height = height;
            pixels = new byte[width * height * 4];
        }

        /// <summary>Reads the screen, which nothing draws on here: opaque black.</summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
            for (int y = 0; y < (int)source.height && y + destY < height; y++)
                for (int x = 0; x < (int)source.width && x + destX < width; x++)
                {
                    int i = ((y + destY) * width + x + destX) * 4;
                    pixels[i] = pixels[i + 1] = pixels[i + 2] = 0;
                    pixels[i + 3] = 255;
                }
        }

        public void Apply() { }

        public byte[] EncodeToPNG()
        {
            var data = new MemoryStream();
            using (var z = new ZLibStream(data, CompressionLevel.Fastest, true))
                for (int y = height - 1; y >= 0; y--)
                {
                    z.WriteByte(0);
                    z.Write(pixels, y * width * 4, width * 4);
                }
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            var header = new byte[13];
            BigEndian(header, 0, width);
            BigEndian(header, 4, height);
            header[8] = 8;
            header[9] = 6;
            Chunk(png, "IHDR", header);
            Chunk(png, "IDAT", data.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        static void BigEndian(byte[] b, int at, int v)
        {
            b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v;
        }

        static void Chunk(Stream s, string type, byte[] body)
        {
            var b = new byte[body.Length + 12];
            BigEndian(b, 0, body.Length);
            for (int i = 0; i < 4; i++) b[4 + i] = (byte)type[i];
            body.CopyTo(b, 8);
            uint crc = 0xFFFFFFFF;
            for (int i = 4; i < body.Length + 8; i++)
            {
                crc ^= b[i];
                for (int k = 0; k < 8; k++) crc = (crc >> 1) ^ (0xEDB88320 & (uint)-(int)(crc & 1));
            }
            BigEndian(b, body.Length + 8, (int)~crc);
            s.Write(b);
        }
    }

    public static class GUI
    {
        public static Color color { get; set; } = Color.white;
        public static Color backgroundColor { get; set; } = Color.white;
    }

    public sealed class GUILayoutOption { }

    public static class GUILayout
    {
        public static void BeginArea(Rect area) { }
        public static void EndArea() { }
        public static GUILayoutOption ExpandWidth(bool expand) => new GUILayoutOption();
        public static GUILayoutOption ExpandHeight(bool expand) => new GUILayoutOption();
        /// <summary>True in the frame in which the host clicks the button with this text.</summary>
        public static bool Button(string text, params GUILayoutOption[] options) => Host.guiClicked == text;
    }

    /// <summary>The device behind the Android bridge: every call reaching it, kept in order; it answers only a sign-in.</summary>
    public static class AndroidDevice
    {
        public static readonly List<string> Calls = new List<string>();
    }

    public delegate void AndroidJavaRunnable();

    public class AndroidJavaObject
    {
        public void Call(string methodName, params object[] args)
        {
            // runOnUiThread runs the runnable at once on the calling thread and is neither logged
            // nor kept in Calls.
            if (methodName == "runOnUiThread" && args.Length == 1 && args[0] is AndroidJavaRunnable run)
            {
                run();
                return;
            }
            string call = methodName + "(" + string.Join(", ", args) + ")";
            AndroidDevice.Calls.Add(call);
            Debug.Log("Android: " + call);
            // The user signs in: the device answers on later frames, as UnitySendMessage does.
            if (methodName == "GooglePlayConnect")
                Host.Later(() => { Answer("Connected"); Host.Later(() => Answer("AchievementsLoaded")); });
        }

        static void Answer(string data) => GameObject.Find("UnityNative")?.SendMessage("onGooglePlay", data);

        /// <summary>
        /// The field name is ignored, and each call returns a new, empty object of the asked type.
        /// </summary>
        public T GetStatic<T>(string fieldName) where T : AndroidJavaObject, new() => new T();
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        /// <summary>
        /// The class name is ignored.
        /// </summary>
        public AndroidJavaClass(string className) { }
    }
}
