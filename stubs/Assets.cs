// Stand-in for the Unity engine's assets, camera and animation (UnityEngine.Camera, RenderTexture,
// Texture2D, Sprite, TextAsset, Resources, Animator, RuntimeAnimatorController, JsonUtility,
// CanvasRenderer, CanvasGroup). There is no renderer: Camera.Render clears its target to the
// background colour. Images are encoded and decoded by StbImageWriteSharp and StbImageSharp.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Json;

namespace UnityEngine
{
    public enum TextureWrapMode { Repeat, Clamp }
    public enum FilterMode { Point, Bilinear }
    public enum TextureFormat { RGB24 }
    public enum HorizontalWrapMode { Wrap, Overflow }

    public class Texture : Object
    {
        public int width;
        public int height;
        public TextureWrapMode wrapMode;
        public FilterMode filterMode;
        public int anisoLevel;
        /// <summary>RGBA, four bytes a pixel, rows from the top.</summary>
        internal byte[] pixels;

        internal void Resize(int w, int h)
        {
            width = w;
            height = h;
            pixels = new byte[w * h * 4];
        }
    }

    public class RenderTexture : Texture
    {
        public static RenderTexture active;
        public bool useMipMap;

        /// <summary>
        /// The depth argument is ignored; this stub has no depth buffer, unlike Unity, which
        /// allocates one of the requested size.
        /// </summary>
        public RenderTexture(int width, int height, int depth) { Resize(width, height); }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { Resize(width, height); }
        /// <summary>
        /// Format and mip chain are ignored: pixels are always four-byte RGBA with no mipmaps,
        /// whereas Unity stores the format asked for.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) { Resize(width, height); }

        /// <summary>Copies a block of RenderTexture.active into this texture.</summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
            Texture from = RenderTexture.active;
            for (int y = 0; y < (int)source.height; y++)
            {
                Array.Copy(from.pixels, (((int)source.y + y) * from.width + (int)source.x) * 4,
                    pixels, ((destY + y) * width + destX) * 4, (int)source.width * 4);
            }
        }

        /// <summary>
        /// Does nothing in this stub, since pixels already hold the data; Unity's Apply uploads
        /// pixel changes to the GPU.
        /// </summary>
        public void Apply() { }

        public byte[] EncodeToJPG(int quality)
        {
            MemoryStream stream = new MemoryStream();
            new StbImageWriteSharp.ImageWriter().WriteJpg(pixels, width, height, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, stream, quality);
            return stream.ToArray();
        }

        /// <summary>Decodes a PNG or JPEG and takes its size; false, and no change, on other bytes.</summary>
        public bool LoadImage(byte[] data)
        {
            StbImageSharp.ImageResult image;
            try
            {
                image = StbImageSharp.ImageResult.FromMemory(data, StbImageSharp.ColorComponents.RedGreenBlueAlpha);
            }
            catch (Exception)
            {
                return false;
            }
            width = image.Width;
            height = image.Height;
            pixels = image.Data;
            return true;
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture;
        public Rect rect;

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            if (rect.x < 0 || rect.y < 0 || rect.x + rect.width > texture.width || rect.y + rect.height > texture.height)
            {
                throw new ArgumentException("Could not create sprite: the rectangle is outside the texture");
            }
            return new Sprite { texture = texture, rect = rect, name = texture.name };
        }
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public class Camera : Behaviour
    {
        public Color backgroundColor;
        public float orthographicSize = 5;
        public RenderTexture targetTexture;

        /// <summary>The screen the camera draws to, in pixels.</summary>
        public const int ScreenWidth = 1920;
        public const int ScreenHeight = 1080;

        /// <summary>The active camera tagged "MainCamera", else the first active camera.</summary>
        public static Camera main
        {
            get
            {
                List<Camera> cameras = Engine.SceneObjects().Where(o => o.activeInHierarchy)
                    .Select(o => o.GetComponent<Camera>()).Where(c => c != null && c.enabled).ToList();
                // With no active camera tagged "MainCamera", this stub falls back to the first
                // active camera, while Unity's Camera.main returns null.
                return cameras.FirstOrDefault(c => c.gameObject.tag == "MainCamera") ?? cameras.FirstOrDefault();
            }
        }

        /// <summary>Renderer stand-in: clears the target to the background colour.</summary>
        public void Render()
        {
            byte[] rgba = { ToByte(backgroundColor.r), ToByte(backgroundColor.g), ToByte(backgroundColor.b), ToByte(backgroundColor.a) };
            for (int i = 0; i < targetTexture.pixels.Length; i++)
            {
                targetTexture.pixels[i] = rgba[i % 4];
            }
        }

        static byte ToByte(float value) { return (byte)Math.Round(Mathf.Clamp(value, 0, 1) * 255); }

        /// <summary>Orthographic: the screen point on the camera's plane, pushed z along the view.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            // Always maps orthographically, as this stub has no perspective mode; a Unity camera
            // projects with perspective unless set to orthographic.
            float unit = orthographicSize / (ScreenHeight / 2f);
            Vector3 offset = new Vector3((position.x - ScreenWidth / 2f) * unit, (position.y - ScreenHeight / 2f) * unit, position.z);
            return transform.position + transform.rotation * offset;
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0)), transform.rotation * new Vector3(0, 0, 1));
        }
    }

    public class CanvasRenderer : Component
    {
        public Color color = Color.white;

        public void SetColor(Color color) { this.color = color; }
    }

    public class CanvasGroup : Component
    {
        float groupAlpha = 1;

        /// <summary>Kept between 0 and 1.</summary>
        public float alpha { get { return groupAlpha; } set { groupAlpha = Mathf.Clamp(value, 0, 1); } }
    }

    public class AnimationClip : Object
    {
        public float length;
    }

    /// <summary>Read from a text file "&lt;clip name&gt;: &lt;length in seconds&gt;", a line a clip.</summary>
    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips;
    }

    public struct AnimatorStateInfo
    {
        public float normalizedTime;
    }

    public struct AnimatorClipInfo
    {
        public AnimationClip clip;
    }

    /// <summary>Plays one clip of its controller; the normalized time grows with the clock while speed is above 0.</summary>
    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController;
        public float speed = 1;
        AnimationClip clip;
        float normalizedTime;

        /// <summary>
        /// The layer argument is ignored and a single clip plays, unlike Unity, which plays the
        /// state on the given layer.
        /// </summary>
        public void Play(string stateName, int layer, float normalizedTime)
        {
            AnimationClip found = runtimeAnimatorController == null ? null : runtimeAnimatorController.animationClips.FirstOrDefault(c => c.name == stateName);
            if (found == null)
            {
                Debug.Log("Animator.GotoState: State could not be found");
                return;
            }
            clip = found;
            this.normalizedTime = normalizedTime;
        }

        /// <summary>
        /// Only sets the time back to 0 and keeps the clip, whereas Unity's Rebind rebinds the
        /// animated properties and resets the Animator.
        /// </summary>
        public void Rebind()
        {
            normalizedTime = 0;
        }

        internal void Advance(float deltaTime)
        {
            if (clip != null && speed > 0)
            {
                normalizedTime += deltaTime * speed / clip.length;
            }
        }

        /// <summary>
        /// The layer index is ignored here; Unity reports the state of the layer asked for.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo { normalizedTime = normalizedTime };
        }

        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex)
        {
            return clip == null ? new AnimatorClipInfo[0] : new[] { new AnimatorClipInfo { clip = clip } };
        }
    }

    /// <summary>
    /// Assets under the Resources folder beside the assembly, by path without extension: .txt and
    /// .json load as TextAsset, .png as Sprite, .controller as RuntimeAnimatorController and
    /// .prefab as GameObject. A prefab is plain text, a line an object ("name: Component ..."),
    /// indented two spaces a level; a component's public field is bound to the child of its name.
    /// </summary>
    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        static string Root { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

        public static Object Load(string path) { return Load(path, typeof(Object)); }

        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

        /// <summary>
        /// Assets are read from files beside the assembly, not from built assets, and are cached
        /// per file. With several files of one name, the first in sorted order that fits the type
        /// is returned.
        /// </summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            string directory = Path.GetDirectoryName(Path.Combine(Root, path));
            if (!Directory.Exists(directory)) return null;
            foreach (string file in Directory.GetFiles(directory, Path.GetFileName(path) + ".*").OrderBy(f => f))
            {
                Object asset = LoadFile(file);
                if (systemTypeInstance.IsInstanceOfType(asset)) return asset;
            }
            return null;
        }

        public static Object[] LoadAll(string path)
        {
            string directory = Path.Combine(Root, path);
            if (!Directory.Exists(directory)) return new Object[0];
            return Directory.GetFiles(directory, "*", SearchOption.AllDirectories).OrderBy(f => f)
                .Select(LoadFile).Where(a => (object)a != null).ToArray();
        }

        static Object LoadFile(string file)
        {
            Object asset;
            if (loaded.TryGetValue(file, out asset)) return asset;
            string name = Path.GetFileNameWithoutExtension(file);
            switch (Path.GetExtension(file))
            {
                case ".txt":
                case ".json":
                    asset = new TextAsset { text = File.ReadAllText(file) };
                    break;
                case ".png":
                    Texture2D texture = new Texture2D(1, 1);
                    texture.LoadImage(File.ReadAllBytes(file));
                    asset = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.zero);
                    break;
                case ".controller":
                    asset = new RuntimeAnimatorController
                    {
                        animationClips = File.ReadAllLines(file).Where(l => l.Contains(':')).Select(l => new AnimationClip
                        {
                            name = l.Substring(0, l.LastIndexOf(':')).Trim(),
                            length = float.Parse(l.Substring(l.LastIndexOf(':') + 1), CultureInfo.InvariantCulture)
                        }).ToArray()
                    };
                    break;
                case ".prefab":
                    asset = ReadPrefab(File.ReadAllLines(file));
                    break;
                default:
                    return null;
            }
            asset.name = name;
            loaded[file] = asset;
            return asset;
        }

        static GameObject ReadPrefab(string[] lines)
        {
            List<GameObject> levels = new List<GameObject>();
            foreach (string line in lines.Where(l => l.Trim().Length > 0))
            {
                int depth = (line.Length - line.TrimStart().Length) / 2;
                string[] parts = line.Trim().Split(':');
                GameObject go = new GameObject(parts[0].Trim(), false);
                if (depth > 0) go.transform.SetParent(levels[depth - 1].transform);
                foreach (string typeName in parts[1].Split(' ', StringSplitOptions.RemoveEmptyEntries))
                {
                    go.AddComponent(FindType(typeName));
                }
                levels.RemoveRange(depth, levels.Count - depth);
                levels.Add(go);
            }
            GameObject root = levels[0];
            foreach (Component component in root.GetComponentsInChildren<Component>())
            {
                foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                {
                    GameObject child = Descendants(root.transform).FirstOrDefault(t => t.name == field.Name)?.gameObject;
                    if (child != null && typeof(Object).IsAssignableFrom(field.FieldType))
                    {
                        field.SetValue(component, field.FieldType == typeof(GameObject) ? child : child.GetComponent(field.FieldType));
                    }
                }
            }
            return root;
        }

        static IEnumerable<Transform> Descendants(Transform t)
        {
            return t.children.SelectMany(c => new[] { c }.Concat(Descendants(c)));
        }

        static Type FindType(string name)
        {
            return AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes())
                .First(t => t.Name == name && typeof(Component).IsAssignableFrom(t));
        }
    }

    /// <summary>Fills the public fields of T from JSON by name; no constructor is run.</summary>
    public static class JsonUtility
    {
        public static T FromJson<T>(string json)
        {
            using (JsonDocument document = JsonDocument.Parse(json))
            {
                return (T)Read(document.RootElement, typeof(T));
            }
        }

        static object Read(JsonElement element, Type type)
        {
            if (type == typeof(string)) return element.ValueKind == JsonValueKind.Null ? null : element.GetString();
            if (type == typeof(bool)) return element.GetBoolean();
            if (type.IsPrimitive) return Convert.ChangeType(element.GetDouble(), type, CultureInfo.InvariantCulture);
            if (type.IsArray || (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)))
            {
                Type itemType = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                IList list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(itemType));
                foreach (JsonElement item in element.EnumerateArray()) list.Add(Read(item, itemType));
                if (!type.IsArray) return list;
                Array array = Array.CreateInstance(itemType, list.Count);
                list.CopyTo(array, 0);
                return array;
            }
            object result = RuntimeHelpers.GetUninitializedObject(type);
            foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                JsonElement value;
                if (element.TryGetProperty(field.Name, out value)) field.SetValue(result, Read(value, field.FieldType));
            }
            return result;
        }
    }
}
