// Stand-in for the Unity engine, not Unity itself: the camera, renderer, 2D physics, audio,
// resources, input and saved prefs that src/ uses. Nothing is drawn or played.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>Orthographic, 100 pixels a unit, the screen's centre at pixel (640, 360).</summary>
    public class Camera : Behaviour
    {
        public static Camera main => Engine.Live<Camera>().FirstOrDefault(c => c.tag == "MainCamera");

        public Vector3 ScreenToWorldPoint(Vector3 p) =>
            transform.position + new Vector3((p.x - 640) / 100, (p.y - 360) / 100, p.z);

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 d = p - transform.position;
            return new Vector3(d.x * 100 + 640, d.y * 100 + 360, d.z);
        }
    }

    public class Sprite : Object
    {
    }

    public class Material : Object
    {
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
        public Material material;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    /// <summary>A box of size, scaled by localScale, centred on the object moved by offset.</summary>
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;

        Vector2 Center => (Vector2)transform.position + offset;
        float HalfWidth => System.Math.Abs(size.x * transform.localScale.x) / 2;
        float HalfHeight => System.Math.Abs(size.y * transform.localScale.y) / 2;

        internal bool Holds(Vector2 p) =>
            System.Math.Abs(p.x - Center.x) <= HalfWidth && System.Math.Abs(p.y - Center.y) <= HalfHeight;

        internal bool Overlaps(BoxCollider2D o) =>
            System.Math.Abs(o.Center.x - Center.x) < HalfWidth + o.HalfWidth &&
            System.Math.Abs(o.Center.y - Center.y) < HalfHeight + o.HalfHeight;
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        /// <summary>The enabled collider that holds the point; where several do, the one made last.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) =>
            new RaycastHit2D { collider = Engine.Live<BoxCollider2D>().LastOrDefault(c => c.enabled && c.Holds(origin)) };
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = clip != null;
    }

    public class TextAsset : Object
    {
        public TextAsset(string text) => this.text = text;
        public string text { get; }
    }

    /// <summary>Text resources are the files Resources/name.txt beside the program.</summary>
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            string file = Path.Combine(System.AppContext.BaseDirectory, "Resources", path + ".txt");
            return File.Exists(file) ? new TextAsset(File.ReadAllText(file)) as T : null;
        }
    }

    public enum SystemLanguage
    {
        Chinese,
        ChineseSimplified,
        English,
        Japanese,
        Unknown
    }

    public static class Application
    {
        /// <summary>The language of the machine's UI culture.</summary>
        public static SystemLanguage systemLanguage => CultureInfo.CurrentUICulture.TwoLetterISOLanguageName switch
        {
            "zh" => SystemLanguage.Chinese,
            "ja" => SystemLanguage.Japanese,
            "en" => SystemLanguage.English,
            _ => SystemLanguage.Unknown
        };
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static int GetInt(string key) => values.GetValueOrDefault(key);
        public static void SetInt(string key, int value) => values[key] = value;
    }

    /// <summary>
    /// Host side: Move (screen pixels), Press and Release change button 0; the change takes effect
    /// at the next frame, where Down or Up is true for that one frame.
    /// </summary>
    public static class Input
    {
        static bool held, down, up, next;
        static Vector3 nextPosition;

        public static Vector3 mousePosition { get; private set; }
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButton(int button) => button == 0 && held;
        public static bool GetMouseButtonUp(int button) => button == 0 && up;

        public static void Move(Vector2 screenPosition) => nextPosition = screenPosition;
        public static void Press() => next = true;
        public static void Release() => next = false;

        internal static void NextFrame()
        {
            down = next && !held;
            up = !next && held;
            held = next;
            mousePosition = nextPosition;
        }

        internal static void Reset() => held = down = up = next = false;
    }
}
