// Stand-in for Unity's engine (UnityEngine): textures, web downloads, audio, particles and sprite renderers.
// Draws nothing and makes no sound; each keeps the state the code reads back.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public enum TextureFormat { RGB24 = 3 }

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	public class Texture2D : Texture
	{
		byte[] png;

		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }

		internal static bool IsPng(byte[] b)
		{
			byte[] sig = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };
			if (b == null || b.Length < 24) return false;
			for (int i = 0; i < 8; i++) if (b[i] != sig[i]) return false;
			return Encoding.ASCII.GetString(b, 12, 4) == "IHDR";
		}

		static int BigEndian(byte[] b, int at) { return (b[at] << 24) | (b[at + 1] << 16) | (b[at + 2] << 8) | b[at + 3]; }

		/// <summary>Keeps the PNG bytes and takes the size from their header.</summary>
		public bool LoadImage(byte[] data)
		{
			if (!IsPng(data)) return false;
			png = (byte[])data.Clone();
			width = BigEndian(data, 16);
			height = BigEndian(data, 20);
			return true;
		}

		public byte[] EncodeToPNG() { return png == null ? null : (byte[])png.Clone(); }
	}

	/// <summary>Loads file:// addresses at once and http(s):// ones in the background.</summary>
	public class WWW : IDisposable
	{
		static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly Task<byte[]> task;
		Texture2D tex;

		public readonly string url;

		public WWW(string url)
		{
			this.url = url;
			try
			{
				if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase)) task = Task.FromResult(File.ReadAllBytes(new Uri(url).LocalPath));
				else if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase)) task = http.GetByteArrayAsync(url);
				else throw new ArgumentException("<url> malformed");
			}
			catch (Exception e) { task = Task.FromException<byte[]>(e); }
		}

		public bool isDone { get { return task.IsCompleted; } }
		public byte[] bytes { get { return task.IsCompletedSuccessfully ? task.Result : new byte[0]; } }

		public string error
		{
			get
			{
				if (!task.IsCompleted || task.IsCompletedSuccessfully) return null;
				Exception e = task.Exception?.InnerException;
				return e != null ? e.Message : "canceled";
			}
		}

		/// <summary>Null when the bytes are not a PNG image.</summary>
		public Texture2D texture
		{
			get
			{
				if (tex == null && Texture2D.IsPng(bytes))
				{
					tex = new Texture2D(2, 2);
					tex.LoadImage(bytes);
				}
				return tex;
			}
		}

		/// <summary>The download holds nothing native here, so there is nothing to release.</summary>
		public void Dispose() { }
	}

	public sealed class AudioClip : Object
	{
		readonly float seconds;

		public AudioClip(string name, float length) { this.name = name; seconds = length; }

		public float length { get { return seconds; } }
	}

	public static class AudioListener
	{
		public static float volume = 1;
		public static bool pause;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public float pitch = 1;
		public bool loop;
		bool playing, paused;
		double startedAt;

		public void Play()
		{
			playing = true;
			paused = false;
			startedAt = World.Now;
		}

		public void Pause() { if (playing) paused = true; }
		public void Stop() { playing = paused = false; }

		/// <summary>Playing from Play until Stop or Pause; a clip that does not loop ends after its length.</summary>
		public bool isPlaying
		{
			get { return playing && !paused && clip != null && (loop || World.Now - startedAt < clip.length); }
		}
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
		public bool loop = true;
		public float duration = 5;
		bool playing;
		double startedAt;

		public void Play() { playing = true; startedAt = World.Now; }
		public void Clear() { }

		public bool isPlaying { get { return playing && (loop || World.Now - startedAt < duration); } }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = Color.white;

		/// <summary>Stand-in only: the sprite's size in world units at scale 1, set by the scene builder.</summary>
		public Vector2 size = Vector2.one;

		public override Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale;
				return new Bounds(transform.position, new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), 0));
			}
		}
	}
}
