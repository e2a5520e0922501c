// The engine's stand-in: Resources (read from the Resources folder copied beside the build),
// textures, sprites and PlayerPrefs (kept in a file).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		static readonly string root = Path.Combine(AppContext.BaseDirectory, "Resources");

		public static Object Load(string path)
		{
			return Load<Object>(path);
		}

		/// <summary>Null for a missing path, as Unity gives.</summary>
		public static T Load<T>(string path) where T : Object
		{
			string dir = Path.Combine(root, Path.GetDirectoryName(path));
			if (!Directory.Exists(dir))
				return null;
			foreach (var file in Directory.GetFiles(dir))
				if (Path.GetFileNameWithoutExtension(file) == Path.GetFileName(path) && Asset(file, typeof(T)) is T asset)
					return asset;
			return null;
		}

		/// <summary>Every asset of that type in the folder and the folders below it.</summary>
		public static T[] LoadAll<T>(string path) where T : Object
		{
			string dir = Path.Combine(root, path);
			if (!Directory.Exists(dir))
				return new T[0];
			return Directory.GetFiles(dir, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal)
				.Select(f => Asset(f, typeof(T)) as T).Where(a => !(a is null)).ToArray();
		}

		static Object Asset(string file, Type type)
		{
			bool sprite = type == typeof(Sprite);
			string key = file + (sprite ? "|sprite" : "");
			if (loaded.TryGetValue(key, out Object asset))
				return asset;
			byte[] data = File.ReadAllBytes(file);
			string name = Path.GetFileNameWithoutExtension(file);
			switch (Path.GetExtension(file).ToLowerInvariant())
			{
				case ".wav":
					// Canonical header: channels at 22, rate at 24, bits at 34, data size at 40.
					int channels = BitConverter.ToInt16(data, 22), rate = BitConverter.ToInt32(data, 24), bits = BitConverter.ToInt16(data, 34);
					asset = new AudioClip { name = name, length = (float)BitConverter.ToInt32(data, 40) / (rate * channels * bits / 8) };
					break;
				case ".png":
					// Width and height from the header; the placeholders are blank, so the pixels stay clear.
					var tex = new Texture2D(BigEndian(data, 16), BigEndian(data, 20)) { name = name };
					asset = sprite ? Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f)) : tex;
					break;
				default:
					return null;
			}
			loaded[key] = asset;
			return asset;
		}

		static int BigEndian(byte[] data, int at)
		{
			return data[at] << 24 | data[at + 1] << 16 | data[at + 2] << 8 | data[at + 3];
		}
	}

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	/// <summary>Real pixels; coordinates outside the texture wrap around.</summary>
	public class Texture2D : Texture
	{
		Color32[] pixels;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new Color32[width * height];
		}

		int Index(int x, int y)
		{
			return ((y % height + height) % height) * width + (x % width + width) % width;
		}

		public Color GetPixel(int x, int y)
		{
			return pixels[Index(x, y)];
		}

		public void SetPixel(int x, int y, Color color)
		{
			pixels[Index(x, y)] = color;
		}

		public Color32[] GetPixels32()
		{
			return (Color32[])pixels.Clone();
		}

		public void SetPixels32(Color32[] colors)
		{
			pixels = (Color32[])colors.Clone();
		}

		public void Apply() { }
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { texture = texture, rect = rect, name = texture.name };
		}
	}

	/// <summary>Kept in a file, so that a saved value outlives the run.</summary>
	public static class PlayerPrefs
	{
		static string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		static Dictionary<string, int> values;

		public static string path
		{
			get { return file; }
			set { file = value; values = null; }
		}

		static Dictionary<string, int> Values
		{
			get
			{
				if (values == null)
					values = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
				return values;
			}
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
			File.WriteAllLines(file, Values.Select(p => p.Key + "=" + p.Value));
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			return Values.TryGetValue(key, out int v) ? v : defaultValue;
		}

		public static bool HasKey(string key)
		{
			return Values.ContainsKey(key);
		}
	}
}
