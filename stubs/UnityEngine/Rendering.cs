// A plain stand-in for Unity's rendering types (renderers, materials, textures, camera device), written for this project.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public class Renderer : Component
	{
		Material shared, own;

		public bool enabled { get; set; } = true;
		public int sortingOrder { get; set; }
		public string sortingLayerName { get; set; } = "Default";
		public int sortingLayerID { get; set; }
		/// <summary>
		/// Always true here, unlike Unity, where it depends on whether a camera sees the renderer.
		/// </summary>
		public bool isVisible => true;

		public Material sharedMaterial { get => shared; set => shared = value; }

		public Material material
		{
			get
			{
				if (own == null || !ReferenceEquals(own, shared))
				{
					own = shared != null ? new Material(shared) : new Material { name = "Default-Material" };
					own.name += " (Instance)";
					shared = own;
				}
				return own;
			}
			set { shared = own = value; }
		}

		public Material[] materials
		{
			// Only one material is kept: the getter gives a one-element array and the setter keeps
			// just the first, unlike Unity, which handles every material slot.
			get => new[] { material };
			set => material = value != null && value.Length > 0 ? value[0] : null;
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
		public bool flipX { get; set; }
		public bool flipY { get; set; }
	}

	public class MeshRenderer : Renderer { }

	public class LineRenderer : Renderer
	{
		Vector3[] positions = new Vector3[2];

		internal override void PosleKopiranja() { positions = (Vector3[])positions.Clone(); }

		public void SetPosition(int index, Vector3 position)
		{
			if (index >= 0 && index < positions.Length) positions[index] = position;
		}
		public Vector3 GetPosition(int index) => positions[index];
	}

	public class TextMesh : Component
	{
		public string text { get; set; } = "";
		public Font font { get; set; }
		public float characterSize { get; set; } = 1f;
		public Color color { get; set; } = Color.white;
		public int fontSize { get; set; }
	}

	public class Material : Object
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

		public Vector2 mainTextureOffset { get; set; }
		public Vector2 mainTextureScale { get; set; } = Vector2.one;

		public Material() { colors["_Color"] = Color.white; }

		public Material(Material source)
		{
			name = source.name;
			foreach (var p in source.colors) colors[p.Key] = p.Value;
			foreach (var p in source.floats) floats[p.Key] = p.Value;
			foreach (var p in source.textures) textures[p.Key] = p.Value;
			mainTextureOffset = source.mainTextureOffset;
			mainTextureScale = source.mainTextureScale;
		}

		public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
		public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }

		public void SetColor(string name, Color value) => colors[name] = value;
		public Color GetColor(string name) => colors.TryGetValue(name, out Color c) ? c : default;
		public void SetFloat(string name, float value) => floats[name] = value;
		public float GetFloat(string name) => floats.TryGetValue(name, out float f) ? f : 0f;
		public void SetTexture(string name, Texture value) => textures[name] = value;
		public Texture GetTexture(string name) => textures.TryGetValue(name, out Texture t) ? t : null;
	}

	public class Font : Object { }

	public class Sprite : Object
	{
		public Texture2D texture { get; set; }
	}

	public class Texture : Object
	{
		public virtual int width => 0;
		public virtual int height => 0;
	}

	public enum TextureFormat { ARGB32, RGBA32, RGB24 }

	public class Texture2D : Texture
	{
		int w, h;
		Color32[] pixels;
		TextureFormat format;

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }

		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.format = format;
			Reinitialize(width, height);
		}

		public override int width => w;
		public override int height => h;

		public bool Reinitialize(int width, int height)
		{
			w = Math.Max(0, width);
			h = Math.Max(0, height);
			pixels = new Color32[w * h];
			return true;
		}

		Color32 Stored(Color32 c) { if (format == TextureFormat.RGB24) c.a = 255; return c; }

		public Color GetPixel(int x, int y)
		{
			if (w == 0 || h == 0) return default;
			return pixels[(y % h + h) % h * w + (x % w + w) % w];
		}

		public Color[] GetPixels() => Array.ConvertAll(pixels, c => (Color)c);
		public Color32[] GetPixels32() => (Color32[])pixels.Clone();

		public void SetPixels(Color[] colors)
		{
			if (colors == null || colors.Length < pixels.Length) throw new ArgumentException("Texture2D.SetPixels: array size must be at least width*height");
			for (int i = 0; i < pixels.Length; i++) pixels[i] = Stored(colors[i]);
		}

		/// <summary>
		/// Does nothing, as pixels are stored at once, unlike Unity, where Apply is needed to
		/// upload changes to the GPU.
		/// </summary>
		public void Apply(bool updateMipmaps = true, bool makeNoLongerReadable = false) { }

		public byte[] EncodeToPNG()
		{
			var raw = new MemoryStream();
			for (int y = h - 1; y >= 0; y--)
			{
				raw.WriteByte(0);
				for (int x = 0; x < w; x++)
				{
					Color32 c = pixels[y * w + x];
					raw.WriteByte(c.r); raw.WriteByte(c.g); raw.WriteByte(c.b); raw.WriteByte(c.a);
				}
			}
			var z = new MemoryStream();
			using (var zs = new ZLibStream(z, CompressionLevel.Optimal, true)) raw.WriteTo(zs);
			var png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			var ihdr = new byte[13];
			BE(ihdr, 0, w); BE(ihdr, 4, h);
			ihdr[8] = 8; ihdr[9] = 6;
			Chunk(png, "IHDR", ihdr);
			Chunk(png, "IDAT", z.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		/// <summary>
		/// Returns false for JPEG and for PNG kinds other than 8-bit RGBA, unlike Unity, which
		/// loads those too.
		/// </summary>
		public bool LoadImage(byte[] data)
		{
			try { return Decode(data); }
			catch (Exception) { return false; }
		}

		/// <summary>Reads the PNGs this stand-in writes (8-bit RGBA, not interlaced), as the game loads only its own pictures.</summary>
		bool Decode(byte[] d)
		{
			byte[] sig = { 137, 80, 78, 71, 13, 10, 26, 10 };
			if (d == null || d.Length < 8) return false;
			for (int i = 0; i < 8; i++) if (d[i] != sig[i]) return false;
			int pw = 0, ph = 0;
			var idat = new MemoryStream();
			for (int p = 8; p + 8 <= d.Length;)
			{
				int len = (d[p] << 24) | (d[p + 1] << 16) | (d[p + 2] << 8) | d[p + 3];
				string kind = System.Text.Encoding.ASCII.GetString(d, p + 4, 4);
				if (len < 0 || p + 12 + len > d.Length) return false;
				int s = p + 8;
				if (kind == "IHDR")
				{
					pw = (d[s] << 24) | (d[s + 1] << 16) | (d[s + 2] << 8) | d[s + 3];
					ph = (d[s + 4] << 24) | (d[s + 5] << 16) | (d[s + 6] << 8) | d[s + 7];
					if (d[s + 8] != 8 || d[s + 9] != 6 || d[s + 12] != 0) return false;
				}
				else if (kind == "IDAT") idat.Write(d, s, len);
				else if (kind == "IEND") break;
				p += 12 + len;
			}
			if (pw <= 0 || ph <= 0) return false;
			int stride = pw * 4;
			byte[] raw = new byte[(stride + 1) * ph];
			idat.Position = 0;
			using (var zs = new ZLibStream(idat, CompressionMode.Decompress)) zs.ReadExactly(raw);
			var res = new Color32[pw * ph];
			byte[] prev = new byte[stride], cur = new byte[stride];
			for (int row = 0; row < ph; row++)
			{
				int f = raw[row * (stride + 1)];
				Array.Copy(raw, row * (stride + 1) + 1, cur, 0, stride);
				for (int i = 0; i < stride; i++)
				{
					int a = i >= 4 ? cur[i - 4] : 0, b = prev[i], c = i >= 4 ? prev[i - 4] : 0;
					cur[i] += f switch
					{
						0 => 0,
						1 => (byte)a,
						2 => (byte)b,
						3 => (byte)((a + b) / 2),
						4 => (byte)Paeth(a, b, c),
						_ => throw new InvalidDataException()
					};
				}
				int ty = ph - 1 - row;
				for (int x = 0; x < pw; x++) res[ty * pw + x] = new Color32(cur[x * 4], cur[x * 4 + 1], cur[x * 4 + 2], cur[x * 4 + 3]);
				(prev, cur) = (cur, prev);
			}
			w = pw; h = ph; pixels = res;
			format = TextureFormat.ARGB32;
			return true;
		}

		static int Paeth(int a, int b, int c)
		{
			int p = a + b - c, pa = Math.Abs(p - a), pb = Math.Abs(p - b), pc = Math.Abs(p - c);
			return pa <= pb && pa <= pc ? a : pb <= pc ? b : c;
		}

		static void BE(byte[] b, int o, int v) { b[o] = (byte)(v >> 24); b[o + 1] = (byte)(v >> 16); b[o + 2] = (byte)(v >> 8); b[o + 3] = (byte)v; }

		static void Chunk(Stream s, string kind, byte[] data)
		{
			var head = new byte[8];
			BE(head, 0, data.Length);
			for (int i = 0; i < 4; i++) head[4 + i] = (byte)kind[i];
			s.Write(head);
			s.Write(data);
			uint crc = Crc(0xFFFFFFFFu, head, 4, 4);
			crc = Crc(crc, data, 0, data.Length) ^ 0xFFFFFFFFu;
			var tail = new byte[4];
			BE(tail, 0, (int)crc);
			s.Write(tail);
		}

		static uint[] crcTable;

		static uint Crc(uint crc, byte[] b, int o, int n)
		{
			if (crcTable == null)
			{
				var t = new uint[256];
				for (uint i = 0; i < 256; i++)
				{
					uint c = i;
					for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
					t[i] = c;
				}
				crcTable = t;
			}
			for (int i = o; i < o + n; i++) crc = crcTable[(crc ^ b[i]) & 0xFF] ^ (crc >> 8);
			return crc;
		}
	}

	public struct WebCamDevice
	{
		public string name { get; }
		public bool isFrontFacing { get; }

		public WebCamDevice(string name, bool isFrontFacing) { this.name = name; this.isFrontFacing = isFrontFacing; }
	}

	public class WebCamTexture : Texture
	{
		readonly int w, h;

		/// <summary>
		/// A fixed list of two devices, unlike Unity, which lists the cameras actually present.
		/// </summary>
		public static WebCamDevice[] devices { get; set; } = { new WebCamDevice("Back", false), new WebCamDevice("Front", true) };

		public string deviceName { get; set; }
		public bool isPlaying { get; private set; }
		public int videoRotationAngle { get; set; }
		public bool videoVerticallyMirrored { get; set; }
		/// <summary>
		/// True on every frame while playing, unlike Unity, where it is true only on frames when a
		/// new camera image arrived.
		/// </summary>
		public bool didUpdateThisFrame => isPlaying;

		public WebCamTexture() : this("", 640, 480) { }

		public WebCamTexture(string deviceName, int requestedWidth, int requestedHeight)
		{
			this.deviceName = deviceName;
			w = requestedWidth > 0 ? requestedWidth : 640;
			h = requestedHeight > 0 ? requestedHeight : 480;
		}

		public override int width => w;
		public override int height => h;

		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
		public void Pause() => isPlaying = false;

		/// <summary>
		/// Always opaque black here, unlike Unity, which returns the current camera image.
		/// </summary>
		public Color32[] GetPixels32()
		{
			var a = new Color32[w * h];
			Array.Fill(a, new Color32(0, 0, 0, 255));
			return a;
		}
	}

	public static class RenderSettings
	{
		public static Color ambientLight { get; set; } = new Color(0.2f, 0.2f, 0.2f, 1f);
	}

	public static class QualitySettings
	{
		public static int antiAliasing { get; set; }
	}

	public class ParticleSystem : Component
	{
		public int emitted;

		public Color startColor { get; set; } = Color.white;
		public bool isPlaying { get; private set; } = true;
		/// <summary>The collision module, plainly: above 0, the particles fly that far along the object's forward and the first collider they meet (not the emitter's own) gets OnParticleCollision each physics step.</summary>
		public float collisionDistance;

		/// <summary>
		/// Only counts here and makes no particles, unlike Unity.
		/// </summary>
		public void Emit(int count) => emitted += count;
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}
}
