// Stand-in for Unity's assets and downloads: Texture/Texture2D (keep the image bytes and take the
// size from the PNG header), Sprite, Resources.Load (PNGs under Resources/ beside the program, and
// the prefabs the host registered) and WWW (a real HTTP GET through Stubs.Net).
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Stubs;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		public byte[] bytes { get; private set; }

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
			name = string.Empty;
		}

		/// <summary>Takes a PNG: keeps its bytes and its size; anything else leaves the texture as it was.</summary>
		public bool LoadImage(byte[] data)
		{
			byte[] png = { 0x89, 0x50, 0x4E, 0x47 };
			// Only PNG is recognised; Unity's LoadImage also takes JPG, which here gives false and
			// leaves the texture unchanged.
			if (data == null || data.Length < 24 || data[0] != png[0] || data[1] != png[1] || data[2] != png[2] || data[3] != png[3])
			{
				return false;
			}
			bytes = data;
			width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
			height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
			return true;
		}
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

	public static class Resources
	{
		internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

		public static Object Load(string path) { return Load(path, typeof(Object)); }

		public static Object Load(string path, Type type)
		{
			if (prefabs.TryGetValue(path, out GameObject prefab)) { return prefab; }
			// Only a PNG file is looked for; other asset types that Unity would load from
			// Resources come back null here.
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
			if (!File.Exists(file)) { return null; }
			Texture2D tex = new Texture2D(1, 1) { name = Path.GetFileName(path) };
			tex.LoadImage(File.ReadAllBytes(file));
			if (type == typeof(Sprite)) { return Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), Vector2.zero); }
			return tex;
		}

		/// <summary>
		/// Does nothing in this stub; Unity frees the assets that nothing refers to.
		/// </summary>
		public static void UnloadUnusedAssets() { }
	}

	public class WWW : IDisposable
	{
		private volatile bool done;
		private byte[] data = new byte[0];

		public WWW(string url)
		{
			Task.Run(async () =>
			{
				try
				{
					var response = await Net.Client.GetAsync(Net.Resolve(url));
					data = await response.Content.ReadAsByteArrayAsync();
					if (!response.IsSuccessStatusCode) { error = (int)response.StatusCode + " " + response.ReasonPhrase; }
				}
				catch (Exception e) { error = e.Message; }
				done = true;
			});
		}

		public bool isDone { get { return done; } }
		public string error { get; private set; }
		public byte[] bytes { get { return data; } }
		public string text { get { return System.Text.Encoding.UTF8.GetString(data); } }

		public void LoadImageIntoTexture(Texture2D texture) { texture.LoadImage(data); }

		public void Dispose() { }
	}
}
