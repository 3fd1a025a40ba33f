// Stand-in for the Unity engine: textures, render textures and Graphics.Blit (pixels are kept in memory).
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	/// <summary>Pixels are rows from the bottom up, as in Unity; a texture that was only filled holds no array.</summary>
	public class Texture : Object
	{
		internal int m_width;
		internal int m_height;
		internal Color[] m_pixels;
		internal Color m_fill;

		public int width { get { return m_width; } }
		public int height { get { return m_height; } }

		internal void Fill(Color c)
		{
			m_fill = c;
			m_pixels = null;
		}

		internal Color[] Pixels()
		{
			if (m_pixels == null || m_pixels.Length != m_width * m_height)
			{
				m_pixels = new Color[m_width * m_height];
				if (m_fill != default(Color)) for (int i = 0; i < m_pixels.Length; i++) m_pixels[i] = m_fill;
			}
			return m_pixels;
		}

		internal Color At(int x, int y)
		{
			if (m_width <= 0 || m_height <= 0) return m_fill;
			x = Math.Max(0, Math.Min(m_width - 1, x));
			y = Math.Max(0, Math.Min(m_height - 1, y));
			return m_pixels == null ? m_fill : m_pixels[y * m_width + x];
		}

		internal override void OnDestroyed() { m_pixels = null; }
	}

	public sealed class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			m_width = width;
			m_height = height;
		}

		public Color GetPixel(int x, int y) { return At(x, y); }

		public void SetPixel(int x, int y, Color color)
		{
			if (x < 0 || y < 0 || x >= m_width || y >= m_height) return;
			Pixels()[y * m_width + x] = color;
		}

		public Color[] GetPixels() { return GetPixels(0, 0, m_width, m_height); }

		public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
		{
			if (x < 0 || y < 0 || blockWidth < 0 || blockHeight < 0 || x + blockWidth > m_width || y + blockHeight > m_height)
			{
				throw new ArgumentException("Texture rectangle is out of bounds");
			}
			Color[] result = new Color[blockWidth * blockHeight];
			for (int j = 0; j < blockHeight; j++)
			{
				for (int i = 0; i < blockWidth; i++) result[j * blockWidth + i] = At(x + i, y + j);
			}
			return result;
		}

		public void SetPixels(Color[] colors) { SetPixels(0, 0, m_width, m_height, colors); }

		public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
		{
			if (colors == null || colors.Length < blockWidth * blockHeight) throw new ArgumentException("Array size must be at least width*height");
			Color[] p = Pixels();
			for (int j = 0; j < blockHeight; j++)
			{
				for (int i = 0; i < blockWidth; i++)
				{
					int tx = x + i, ty = y + j;
					if (tx >= 0 && ty >= 0 && tx < m_width && ty < m_height) p[ty * m_width + tx] = colors[j * blockWidth + i];
				}
			}
		}

		/// <summary>
		/// This does nothing. Unity uploads the changed pixels to the GPU here, but this stub reads
		/// and writes its in-memory array directly, so changes show without it.
		/// </summary>
		public void Apply() { }

		/// <summary>Copies a block of the active render texture (or of the screen) into this texture.</summary>
		public void ReadPixels(Rect source, int destX, int destY)
		{
			Texture from = RenderTexture.active != null ? (Texture)RenderTexture.active : Graphics.screen;
			int sx = (int)source.x, sy = (int)source.y, w = (int)source.width, h = (int)source.height;
			Color[] p = Pixels();
			for (int j = 0; j < h; j++)
			{
				for (int i = 0; i < w; i++)
				{
					int tx = destX + i, ty = destY + j;
					if (tx >= 0 && ty >= 0 && tx < m_width && ty < m_height) p[ty * m_width + tx] = from.At(sx + i, sy + j);
				}
			}
		}

		/// <summary>An 8-bit RGBA PNG of the pixels.</summary>
		public byte[] EncodeToPNG()
		{
			int w = m_width, h = m_height;
			if (w <= 0 || h <= 0) return null;
			byte[] raw = new byte[h * (w * 4 + 1)];
			int k = 0;
			for (int row = h - 1; row >= 0; row--)
			{
				raw[k++] = 0;
				for (int x = 0; x < w; x++)
				{
					Color c = At(x, row);
					raw[k++] = Byte(c.r); raw[k++] = Byte(c.g); raw[k++] = Byte(c.b); raw[k++] = Byte(c.a);
				}
			}
			MemoryStream z = new MemoryStream();
			using (ZLibStream zs = new ZLibStream(z, CompressionLevel.Optimal, true)) zs.Write(raw, 0, raw.Length);
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			byte[] ihdr = new byte[13];
			BigEndian(ihdr, 0, (uint)w);
			BigEndian(ihdr, 4, (uint)h);
			ihdr[8] = 8;
			ihdr[9] = 6;
			Chunk(png, "IHDR", ihdr);
			Chunk(png, "IDAT", z.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static byte Byte(float f) { return (byte)Math.Round(Mathf.Clamp01(f) * 255f); }

		static void BigEndian(byte[] b, int at, uint v)
		{
			b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v;
		}

		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] head = new byte[8];
			BigEndian(head, 0, (uint)data.Length);
			for (int i = 0; i < 4; i++) head[4 + i] = (byte)type[i];
			s.Write(head, 0, 8);
			s.Write(data, 0, data.Length);
			uint crc = 0xFFFFFFFFu;
			for (int i = 4; i < 8; i++) crc = Crc(crc, head[i]);
			foreach (byte b in data) crc = Crc(crc, b);
			byte[] tail = new byte[4];
			BigEndian(tail, 0, crc ^ 0xFFFFFFFFu);
			s.Write(tail, 0, 4);
		}

		static uint Crc(uint crc, byte b)
		{
			crc ^= b;
			for (int i = 0; i < 8; i++) crc = (crc & 1) != 0 ? 0xEDB88320u ^ (crc >> 1) : crc >> 1;
			return crc;
		}
	}

	public class RenderTexture : Texture
	{
		public RenderTexture(int width, int height, int depth)
		{
			m_width = width;
			m_height = height;
			this.depth = depth;
		}

		public static RenderTexture active { get; set; }

		public int depth { get; set; }
	}

	public static class Graphics
	{
		static RenderTexture s_screen;

		/// <summary>What was last blitted to the screen.</summary>
		internal static RenderTexture screen
		{
			get
			{
				if (s_screen == null || s_screen.m_width != Screen.width || s_screen.m_height != Screen.height) s_screen = new RenderTexture(Screen.width, Screen.height, 0);
				return s_screen;
			}
		}

		/// <summary>Copies (and scales, nearest pixel) the source into the destination, or onto the screen when it is null.</summary>
		public static void Blit(Texture source, RenderTexture dest)
		{
			RenderTexture to = dest != null ? dest : screen;
			if (source != null)
			{
				if (source.m_pixels == null) to.Fill(source.m_fill);
				else
				{
					Color[] p = to.Pixels();
					for (int y = 0; y < to.m_height; y++)
					{
						for (int x = 0; x < to.m_width; x++)
						{
							p[y * to.m_width + x] = source.At(x * source.m_width / Math.Max(1, to.m_width), y * source.m_height / Math.Max(1, to.m_height));
						}
					}
				}
			}
			RenderTexture.active = dest;
		}

		internal static void ResetState() { s_screen = null; }
	}
}
