// Stand-in for UnityEngine's renderers, materials and textures: not Unity. A material keeps what is
// set on it, so the host can read it back; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine;

public struct Color
{
    public float r, g, b, a;

    public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
}

public class Texture2D : Object
{
    public int width, height;

    public Texture2D(int width, int height) { this.width = width; this.height = height; }
}

/// Only its name: nothing compiles or draws it.
public class Shader : Object
{
    public static Shader Find(string name) => new Shader { name = name };
}

public class Material : Object
{
    readonly Dictionary<string, object> _properties = new Dictionary<string, object>();

    public Shader shader;
    public Color color = new Color(1f, 1f, 1f, 1f);

    public Material(Shader shader) { this.shader = shader; }
    public Material(Material source) { shader = source.shader; color = source.color; _properties = new Dictionary<string, object>(source._properties); }

    public Texture2D mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }

    public void SetTexture(string name, Texture2D value) { _properties[name] = value; }
    public Texture2D GetTexture(string name) => Get<Texture2D>(name);
    public void SetTextureScale(string name, Vector2 value) { _properties[name + "_Scale"] = value; }
    public Vector2 GetTextureScale(string name) => Get<Vector2>(name + "_Scale");
    public void SetFloat(string name, float value) { _properties[name] = value; }
    public float GetFloat(string name) => Get<float>(name);

    T Get<T>(string name) { object value; return _properties.TryGetValue(name, out value) ? (T)value : default(T); }
}

public class Renderer : Component
{
    Material _own;

    public Material sharedMaterial;

    /// The renderer's own copy of its material, made when first asked for.
    public Material material => _own ?? (sharedMaterial = _own = new Material(sharedMaterial));
}

public class MeshRenderer : Renderer { }

public class ParticleSystem : Component
{
    public bool isPlaying { get; private set; }

    public void Play() { isPlaying = true; }
}

public enum PlayMode { StopAll }

/// Plays one clip at a time; nothing moves.
public class Animation : Component
{
    string _playing;

    public bool Play(string animation, PlayMode mode) { _playing = animation; return true; }
    public bool IsPlaying(string name) => _playing == name;
}
