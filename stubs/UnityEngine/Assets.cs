// Stand-in for the Unity engine: plain asset data holders (Texture2D, Material, Shader, AudioClip, TextAsset).
namespace UnityEngine
{
	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		Color[] pixels;
		public Texture2D() : this(1, 1) { }
		public Texture2D(int width, int height) { this.width = width; this.height = height; pixels = new Color[width * height]; }
		public void SetPixel(int x, int y, Color color) { pixels[y * width + x] = color; }
		public void Apply() { }
	}

	public class Shader : Object
	{
		/// <summary>
		/// Always gives a new Shader, unlike Unity, which gives null for an unknown name.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		public Shader shader;
		public Color color = Color.white;
		public Texture mainTexture;
		public Material() { }
		public Material(Shader shader) { this.shader = shader; }
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class TextAsset : Object { }
}
