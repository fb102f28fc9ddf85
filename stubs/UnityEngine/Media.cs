// Stand-in for the Unity engine's sprites, textures, resources, sound, animator, web download and scene manager; no renderer, no audio device.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;

namespace UnityEngine
{
    public class Texture : Object
    {
        public int width { get; internal set; }
        public int height { get; internal set; }
    }

    public class Texture2D : Texture { }

    public class Sprite : Object
    {
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { name = texture.name };
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public static class Resources
    {
        /// <summary>A sprite named after the path when Resources/&lt;path&gt;.png is beside the program, else null.</summary>
        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) != typeof(Sprite) || !File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png"))) {
                return null;
            }
            return new Sprite { name = path } as T;
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip) { Console.WriteLine("[sound] " + clip.name); }
    }

    public class Animator : Behaviour
    {
        readonly List<(string state, float time, string function)> events = new List<(string, float, string)>();
        float time;
        int plays;

        /// <summary>Stand-in only: the state now playing.</summary>
        public string state { get; private set; }

        /// <summary>Stand-in only: the animation event that the game's clip holds.</summary>
        public void AddEvent(string state, float time, string function)
        {
            events.Add((state, time, function));
            events.Sort((a, b) => a.time.CompareTo(b.time));
        }

        public void Play(string stateName) { Play(stateName, 0, 0f); }

        public void Play(string stateName, int layer, float normalizedTime)
        {
            state = stateName;
            time = 0;
            plays++;
        }

        internal void advance(float dt)
        {
            float from = time;
            time += dt;
            int play = plays;
            foreach (var e in events.ToArray()) {
                if (e.state == state && e.time >= from && e.time < time) {
                    gameObject.SendMessage(e.function);
                    if (play != plays || destroyed) { return; }
                }
            }
        }
    }

    public class WWW : IDisposable
    {
        readonly string url;
        readonly byte[] bytes;

        /// <summary>Downloads at once, so the coroutine that yields it resumes on the next frame; a failed download gives no bytes.</summary>
        public WWW(string url)
        {
            this.url = url;
            try {
                using (var client = new HttpClient()) {
                    bytes = client.GetByteArrayAsync(url).GetAwaiter().GetResult();
                }
            } catch (HttpRequestException) {
            }
        }

        /// <summary>Width and height from a PNG's header; other data gives 8 x 8.</summary>
        public Texture2D texture
        {
            get
            {
                bool png = bytes != null && bytes.Length >= 24 && bytes[1] == 'P' && bytes[2] == 'N' && bytes[3] == 'G';
                return new Texture2D {
                    name = url.Substring(url.LastIndexOf('/') + 1),
                    width = png ? bigEndian(16) : 8,
                    height = png ? bigEndian(20) : 8
                };
            }
        }

        public Texture2D textureNonReadable { get { return texture; } }

        int bigEndian(int at) { return bytes[at] << 24 | bytes[at + 1] << 16 | bytes[at + 2] << 8 | bytes[at + 3]; }

        public void Dispose() { }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static string pending;
        static Scene active;

        /// <summary>Stand-in only: what builds a scene's objects (the host's part).</summary>
        public static void Register(string name, Action build) { builders[name] = build; }

        public static void LoadScene(string sceneName) { pending = sceneName; }

        public static Scene GetActiveScene() { return active; }

        internal static void loadPending()
        {
            if (pending == null) { return; }
            string name = pending;
            pending = null;
            PlayerLoop.clear(false);
            active = new Scene { name = name };
            builders[name]();
        }
    }
}
