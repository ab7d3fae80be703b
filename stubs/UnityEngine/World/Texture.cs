// Stand-in for Unity's textures and sprites: a real pixel buffer, PNG encoded and decoded for real; the screen reads as black.
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public enum TextureFormat { RGB24 = 3, RGBA32 = 4 }
	public enum FilterMode { Bilinear = 1 }

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
		public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
	}

	public class RenderTexture : Texture
	{
		RenderTexture() { width = height = 1; } // the blank placeholder that Resources gives
	}

	public class Texture2D : Texture
	{
		int w, h;
		Color[] pixels;

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
		/// <summary>
		/// The format and mip-chain flag are ignored here, so pixels are always held as Color
		/// values, whereas Unity builds the texture in the format asked for.
		/// </summary>
		public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
		{
			w = Math.Max(width, 1); h = Math.Max(height, 1); name = "";
			pixels = new Color[w * h];
		}

		public override int width { get => w; set => throw new NotSupportedException("Texture2D width is read-only"); }
		public override int height { get => h; set => throw new NotSupportedException("Texture2D height is read-only"); }

		public Color[] GetPixels() => (Color[])pixels.Clone();
		public void SetPixels(Color[] colors)
		{
			if (colors == null || colors.Length != pixels.Length) throw new ArgumentException("Array size must be at least width*height");
			Array.Copy(colors, pixels, pixels.Length);
		}
		/// <summary>
		/// Coordinates outside the texture are clamped to its edge whatever the wrap mode, unlike
		/// Unity, whose bilinear sampling follows the wrap mode (Repeat by default).
		/// </summary>
		Color Pixel(int x, int y) => pixels[Mathf.Clamp(y, 0, h - 1) * w + Mathf.Clamp(x, 0, w - 1)];
		public Color GetPixelBilinear(float u, float v)
		{
			float x = u * w - 0.5f, y = v * h - 0.5f;
			int x0 = Mathf.FloorToInt(x), y0 = Mathf.FloorToInt(y);
			float fx = x - x0, fy = y - y0;
			Color a = Color.Lerp(Pixel(x0, y0), Pixel(x0 + 1, y0), fx), b = Color.Lerp(Pixel(x0, y0 + 1), Pixel(x0 + 1, y0 + 1), fx);
			return Color.Lerp(a, b, fy);
		}
		/// <summary>
		/// Apply does nothing here because reads come straight from the pixel array, whereas Unity
		/// uploads the pixels to the GPU.
		/// </summary>
		public void Apply() { }
		public void Apply(bool updateMipmaps) { }

		// Nothing is rendered, so the screen area read is opaque black.
		public void ReadPixels(Rect source, int destX, int destY) => ReadPixels(source, destX, destY, true);
		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps)
		{
			for (int y = 0; y < (int)source.height; y++)
				for (int x = 0; x < (int)source.width; x++)
					if (destX + x < w && destY + y < h) pixels[(destY + y) * w + destX + x] = new Color(0f, 0f, 0f, 1f);
		}

		// 8-bit RGBA PNG, rows bottom-up as Unity stores them.
		public byte[] EncodeToPNG()
		{
			byte[] raw = new byte[h * (w * 4 + 1)];
			for (int y = 0; y < h; y++)
				for (int x = 0; x < w; x++)
				{
					Color c = pixels[(h - 1 - y) * w + x];
					int o = y * (w * 4 + 1) + 1 + x * 4;
					raw[o] = Byte(c.r); raw[o + 1] = Byte(c.g); raw[o + 2] = Byte(c.b); raw[o + 3] = Byte(c.a);
				}
			MemoryStream z = new MemoryStream();
			using (ZLibStream zs = new ZLibStream(z, CompressionLevel.Optimal, true)) zs.Write(raw, 0, raw.Length);
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			byte[] ihdr = new byte[13];
			BigEndian(ihdr, 0, w); BigEndian(ihdr, 4, h); ihdr[8] = 8; ihdr[9] = 6;
			Chunk(png, "IHDR", ihdr); Chunk(png, "IDAT", z.ToArray()); Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		// PNG (8-bit, not interlaced) is decoded; a JPEG gives its size with blank pixels; anything else fails.
		public bool LoadImage(byte[] data)
		{
			if (data == null || data.Length < 24) return false;
			if (data[0] == 0xFF && data[1] == 0xD8)
			{
				for (int i = 2; i + 9 < data.Length;)
				{
					if (data[i] != 0xFF) return false;
					int marker = data[i + 1], len = data[i + 2] << 8 | data[i + 3];
					if (marker >= 0xC0 && marker <= 0xC3)
					{
						Resize(data[i + 7] << 8 | data[i + 8], data[i + 5] << 8 | data[i + 6]);
						return true;
					}
					i += 2 + len;
				}
				return false;
			}
			if (data[0] != 137 || data[1] != 80) return false;
			int pw = 0, ph = 0, type = 0, depth = 0, interlace = 0;
			byte[] palette = null, alpha = null;
			MemoryStream idat = new MemoryStream();
			for (int p = 8; p + 8 <= data.Length;)
			{
				int len = data[p] << 24 | data[p + 1] << 16 | data[p + 2] << 8 | data[p + 3];
				string kind = System.Text.Encoding.ASCII.GetString(data, p + 4, 4);
				int d = p + 8;
				if (kind == "IHDR") { pw = data[d] << 24 | data[d + 1] << 16 | data[d + 2] << 8 | data[d + 3]; ph = data[d + 4] << 24 | data[d + 5] << 16 | data[d + 6] << 8 | data[d + 7]; depth = data[d + 8]; type = data[d + 9]; interlace = data[d + 12]; }
				else if (kind == "PLTE") palette = data.AsSpan(d, len).ToArray();
				else if (kind == "tRNS") alpha = data.AsSpan(d, len).ToArray();
				else if (kind == "IDAT") idat.Write(data, d, len);
				else if (kind == "IEND") break;
				p = d + len + 4;
			}
			int channels = type == 0 ? 1 : type == 2 ? 3 : type == 3 ? 1 : type == 4 ? 2 : type == 6 ? 4 : 0;
			if (pw <= 0 || ph <= 0 || depth != 8 || interlace != 0 || channels == 0) return false;
			idat.Position = 0;
			MemoryStream rawStream = new MemoryStream();
			using (ZLibStream zs = new ZLibStream(idat, CompressionMode.Decompress)) zs.CopyTo(rawStream);
			byte[] raw = rawStream.ToArray();
			int stride = pw * channels;
			if (raw.Length < ph * (stride + 1)) return false;
			byte[] prev = new byte[stride], row = new byte[stride];
			Resize(pw, ph);
			for (int y = 0; y < ph; y++)
			{
				int f = raw[y * (stride + 1)];
				for (int i = 0; i < stride; i++)
				{
					int a = i >= channels ? row[i - channels] : 0, b = prev[i], c = i >= channels ? prev[i - channels] : 0, v = raw[y * (stride + 1) + 1 + i];
					int pa = Math.Abs(b - c), pb = Math.Abs(a - c), pc = Math.Abs(a + b - 2 * c);
					row[i] = (byte)(f == 1 ? v + a : f == 2 ? v + b : f == 3 ? v + (a + b) / 2 : f == 4 ? v + (pa <= pb && pa <= pc ? a : pb <= pc ? b : c) : v);
				}
				for (int x = 0; x < pw; x++)
				{
					int o = x * channels;
					Color32 c = type == 0 ? new Color32(row[o], row[o], row[o], 255)
						: type == 4 ? new Color32(row[o], row[o], row[o], row[o + 1])
						: type == 3 ? new Color32(palette[row[o] * 3], palette[row[o] * 3 + 1], palette[row[o] * 3 + 2], alpha != null && row[o] < alpha.Length ? alpha[row[o]] : (byte)255)
						: new Color32(row[o], row[o + 1], row[o + 2], type == 6 ? row[o + 3] : (byte)255);
					pixels[(ph - 1 - y) * pw + x] = c;
				}
				(prev, row) = (row, prev);
			}
			return true;
		}

		static byte Byte(float f) => (byte)Math.Round(Mathf.Clamp01(f) * 255f);
		void Resize(int width, int height) { w = width; h = height; pixels = new Color[w * h]; }

		static void BigEndian(byte[] b, int at, int v) { b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v; }
		static void Chunk(Stream s, string kind, byte[] data)
		{
			byte[] head = new byte[8];
			BigEndian(head, 0, data.Length);
			System.Text.Encoding.ASCII.GetBytes(kind, 0, 4, head, 4);
			uint crc = 0xFFFFFFFF;
			foreach (byte b in head.AsSpan(4).ToArray()) crc = Crc(crc, b);
			foreach (byte b in data) crc = Crc(crc, b);
			byte[] tail = new byte[4];
			BigEndian(tail, 0, (int)~crc);
			s.Write(head); s.Write(data); s.Write(tail);
		}
		static uint Crc(uint crc, byte b)
		{
			crc ^= b;
			for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			return crc;
		}
	}

	public class Sprite : Object
	{
		// A blank sprite (as Resources gives for missing art) shows a blank 1x1 texture.
		Sprite() { texture = new Texture2D(1, 1); rect = new Rect(0f, 0f, 1f, 1f); }
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		/// <summary>
		/// The pivot and pixels-per-unit are dropped here, though Unity keeps both on the sprite.
		/// </summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
			=> new Sprite { texture = texture, rect = rect, name = "" };
	}
}
