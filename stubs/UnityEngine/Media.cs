// Stand-in for the Unity engine: pictures, renderers, camera, sound, animation, downloads and scene
// loading, as far as the game's scripts use them. Nothing is drawn or played: what changes is printed.
using System;
using System.IO;
using System.Linq;
using System.Net.Http;

namespace UnityEngine
{
    public enum TextureFormat { ARGB32, RGBA32 }

    public class Texture : Object
    {
        public int width { get; protected set; }

        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        /// <summary>
        /// Format and mip chain are ignored here, whereas Unity creates the texture in that format,
        /// with mipmaps when mipChain is true.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) { }

        /// <summary>
        /// Takes the size from the PNG header.
        /// </summary>
        public bool LoadImage(byte[] data)
        {
            // Only PNG data is accepted and only the width and height in its header are read, with
            // no pixels; Unity's LoadImage also takes JPG data and loads the pixels.
            if (data == null || data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G')
            {
                return false;
            }
            width = data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19];
            height = data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23];
            return true;
        }

        public override string ToString() => name + " (" + width + "x" + height + ")";
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }

        /// <summary>
        /// The rect and pivot are ignored here; Unity cuts the sprite from that part of the texture
        /// and places it around that pivot.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture, name = texture.name };
    }

    public class Material
    {
        public Texture mainTexture;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class SpriteRenderer : Renderer
    {
        private Sprite current;
        private Color tint = Color.white;

        public Color color
        {
            get => tint;
            set => Host.change(this, "color", ref tint, value);
        }

        public Sprite sprite
        {
            get => current;
            set => Host.change(this, "sprite", ref current, value);
        }
    }

    public class Camera : Behaviour
    {
        private float size = 5;

        public float orthographicSize
        {
            get => size;
            set => Host.change(this, "orthographicSize", ref size, value);
        }
    }

    public class CanvasGroup : Component
    {
        private float shown = 1;

        public bool interactable = true;
        public bool blocksRaycasts = true;

        public float alpha
        {
            get => shown;
            set => Host.change(this, "alpha", ref shown, value);
        }
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        /// <summary>
        /// Stays true until Pause in this stub, whereas Unity's isPlaying turns false once the clip
        /// has played to its end.
        /// </summary>
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Host.show(this, "Play", clip);
        }

        public void Pause()
        {
            isPlaying = false;
            Host.show(this, "Pause", clip);
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Console.WriteLine("AudioSource: PlayClipAtPoint = " + clip);
    }

    public class AnimationClip : Object
    {
        public float length;
    }

    public class Animator : Behaviour
    {
        public void Play(string stateName) => Host.show(this, "Play", stateName);
    }

    /// <summary>
    /// Reads file paths (relative ones beside the program) and file:// addresses from disk, and
    /// http(s) addresses with HttpClient.
    /// </summary>
    public class WWW : CustomYieldInstruction, IDisposable
    {
        private static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        private volatile bool done;

        public readonly string url;

        public byte[] bytes { get; private set; }

        public string error { get; private set; }

        public WWW(string url)
        {
            this.url = url;
            if (url.StartsWith("http://") || url.StartsWith("https://"))
            {
                client.GetByteArrayAsync(url).ContinueWith(t =>
                {
                    error = t.IsFaulted ? t.Exception.GetBaseException().Message : null;
                    bytes = t.IsFaulted ? null : t.Result;
                    done = true;
                });
                return;
            }
            try
            {
                bytes = File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, url.StartsWith("file://") ? new Uri(url).LocalPath : url));
            }
            catch (Exception e)
            {
                error = e.Message;
            }
            done = true;
        }

        public bool isDone => done;

        public override bool keepWaiting => !done;

        public Texture2D texture
        {
            get
            {
                var t = new Texture2D(2, 2) { name = Path.GetFileName(url) };
                return bytes != null && t.LoadImage(bytes) ? t : null;
            }
        }

        public void Dispose() => bytes = null;
    }

    public class AsyncOperation : YieldInstruction
    {
        internal string sceneName;

        public float progress { get; private set; }

        public bool isDone { get; private set; }

        public bool allowSceneActivation { get; set; } = true;

        /// <summary>
        /// Progress rises to 0.9 over three frames; the scene then opens once activation is allowed.
        /// </summary>
        internal void advance()
        {
            if (progress < 0.9f)
            {
                progress = Math.Min(0.9f, progress + 0.3f);
            }
            else if (allowSceneActivation)
            {
                Host.loads.Remove(this);
                Host.loadScene(sceneName);
                isDone = true;
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name => Host.sceneName;

        public GameObject[] GetRootGameObjects() => Host.roots.ToArray();
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene();

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var load = new AsyncOperation { sceneName = sceneName };
            Host.loads.Add(load);
            return load;
        }
    }
}
