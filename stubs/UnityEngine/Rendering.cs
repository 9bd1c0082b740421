// Stand-in for Unity's rendering, audio and animation: plain components that keep what they are told
// (materials, textures, colours, the clips an AudioSource played, an Animator's states and triggers)
// so that the host and the tests can read it. Nothing is drawn or played.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        public Color color { get; set; } = Color.white;
        public Texture mainTexture { get; set; }

        /// <summary>
        /// Both arguments are ignored, so even "_Color" leaves color unchanged. In Unity,
        /// SetColor("_Color", c) changes the material's colour.
        /// </summary>
        public void SetColor(string name, Color value) { }
        public void SetTexture(string name, Texture value) { if (name == "_MainTex") mainTexture = value; }
    }

    public class Texture : Object
    {
        public virtual int width { get; protected set; }
        public virtual int height { get; protected set; }
    }

    public enum TextureFormat { ARGB32 = 5, ETC2_RGB = 45 }

    public class Texture2D : Texture
    {
        Color[] pixels;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.ARGB32, true) { }

        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            this.width = width; this.height = height;
            pixels = new Color[width * height];
        }

        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
        {
            Color[] block = new Color[blockWidth * blockHeight];
            for (int j = 0; j < blockHeight; j++)
                for (int i = 0; i < blockWidth; i++)
                    block[j * blockWidth + i] = pixels[(y + j) * width + x + i];
            return block;
        }

        /// <summary>
        /// Unity rejects an array whose length differs from the pixel count. This stub copies as
        /// many colours as both arrays hold and leaves any remaining pixels as they were.
        /// </summary>
        public void SetPixels(Color[] colors) { Array.Copy(colors, pixels, Math.Min(colors.Length, pixels.Length)); }

        public void Apply() { }

        /// <summary>Takes the size of a PNG image; its pixels are not decoded.</summary>
        public bool LoadImage(byte[] data)
        {
            if (data == null || data.Length < 24) return false;
            // Only a PNG header is accepted in this stub. Unity's LoadImage also loads JPG data,
            // which gives false here.
            if (data[0] == 0x89 && data[1] == 'P')
            {
                width = data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19];
                height = data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23];
            }
            else return false;
            pixels = new Color[width * height];
            return true;
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Rect textureRect { get { return rect; } }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, rect = rect, name = texture?.name };
        }
    }

    public class RuntimeAnimatorController : Object
    {
    }

    public class Renderer : Component
    {
        Material[] shared;

        public bool enabled { get; set; } = true;
        public int sortingLayerID { get; set; }

        public Material[] materials
        {
            // This stub hands back the same array on every call, so changes made through one call
            // show in the next. Unity returns a new array each time.
            get { return shared ?? (shared = new[] { new Material { name = name } }); }
            set { shared = value; }
        }

        public Material material
        {
            get { return materials.Length > 0 ? materials[0] : null; }
            set { materials = new[] { value }; }
        }
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Color color { get; set; } = Color.white;
    }

    public class TrailRenderer : Renderer
    {
        public float time { get; set; }
    }

    public class LineRenderer : Renderer
    {
        public readonly List<Vector3> positions = new List<Vector3>();

        public void SetVertexCount(int count)
        {
            while (positions.Count < count) positions.Add(Vector3.zero);
            if (positions.Count > count) positions.RemoveRange(count, positions.Count - count);
        }

        public void SetPosition(int index, Vector3 position) { positions[index] = position; }
    }

    public class Light : Behaviour
    {
        public Color color { get; set; } = Color.white;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5f;
        public int pixelWidth { get { return Screen.width; } }
        public int pixelHeight { get { return Screen.height; } }

        /// <summary>The first enabled camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject go in StandIn.Engine.SceneObjects())
                    if (go.activeInHierarchy && go.tag == "MainCamera" && go.GetComponent<Camera>() is Camera c && c.enabled) return c;
                return null;
            }
        }
    }

    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

    public class Canvas : Behaviour
    {
        public RenderMode renderMode { get; set; }
    }

    public class ParticleSystem : Component
    {
        public void Play() { }
    }

    public class AudioClip : Object
    {
        float[] data = new float[0];

        public int channels { get; private set; } = 1;
        public int frequency { get; private set; } = 44100;
        public int samples { get; private set; }
        public float length { get { return frequency == 0 ? 0 : (float)samples / frequency; } }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, data = new float[lengthSamples * channels] };
        }

        public bool GetData(float[] buffer, int offsetSamples)
        {
            Array.Copy(data, offsetSamples * channels, buffer, 0, Math.Min(buffer.Length, data.Length - offsetSamples * channels));
            return true;
        }

        public bool SetData(float[] buffer, int offsetSamples)
        {
            Array.Copy(buffer, 0, data, offsetSamples * channels, Math.Min(buffer.Length, data.Length - offsetSamples * channels));
            return true;
        }
    }

    public class AudioSource : Behaviour
    {
        /// <summary>Every clip this source played, in order.</summary>
        public readonly List<AudioClip> Played = new List<AudioClip>();

        public AudioClip clip { get; set; }
        public bool mute { get; set; }
        public float volume { get; set; } = 1f;

        public void Play() { Played.Add(clip); }
        public void PlayOneShot(AudioClip clip) { Played.Add(clip); }
        public void PlayOneShot(AudioClip clip, float volumeScale) { Played.Add(clip); }
    }

    public class Animator : Behaviour
    {
        /// <summary>An animation event of a clip: the method called on the object once the state has played so long.</summary>
        public class Event { public string State; public float Seconds; public string Method; }

        public readonly List<Event> Events = new List<Event>();
        public readonly List<string> Played = new List<string>();
        public readonly List<string> Triggers = new List<string>();
        readonly List<KeyValuePair<Event, float>> pending = new List<KeyValuePair<Event, float>>();

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public bool applyRootMotion { get; set; }
        public float speed { get; set; } = 1f;

        /// <summary>Joins a clip's animation event to a state or trigger name (done by the host's scenes).</summary>
        public Animator AddEvent(string state, float seconds, string method)
        {
            Events.Add(new Event { State = state, Seconds = seconds, Method = method });
            return this;
        }

        void Enter(string state)
        {
            pending.RemoveAll(p => true);
            foreach (Event e in Events)
                if (e.State == state) pending.Add(new KeyValuePair<Event, float>(e, e.Seconds));
        }

        public void Play(string stateName) { Played.Add(stateName); Enter(stateName); }
        public void SetTrigger(string name) { Triggers.Add(name); Enter(name); }
        /// <summary>
        /// Unity only stores the value for the controller to read. In this stub, a true value
        /// enters the state of that name and starts its events, and false does nothing.
        /// </summary>
        public void SetBool(string name, bool value) { if (value) Enter(name); }
        public void SetFloat(string name, float value) { }
        public void Rebind() { pending.Clear(); }

        /// <summary>Runs the clock of the state entered; sends the events whose time has come.</summary>
        internal void Tick(float seconds)
        {
            for (int i = 0; i < pending.Count; i++)
            {
                var p = pending[i];
                float left = p.Value - seconds * speed;
                if (left > 0) { pending[i] = new KeyValuePair<Event, float>(p.Key, left); continue; }
                pending.RemoveAt(i--);
                foreach (Component c in gameObject.components.ToArray())
                    StandIn.Engine.Send(c, p.Key.Method);
            }
        }
    }
}
