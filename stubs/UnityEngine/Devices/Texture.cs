// Stand-in for Unity's Texture and Texture2D: size, settings and pixels kept; EncodeToPNG writes a real PNG, LoadImage reads a PNG (pixels only from a plain one: 8 bits a sample or fewer, not interlaced).
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public enum TextureFormat
	{
		ARGB32 = 5
	}

	public enum FilterMode
	{
		Point,
		Bilinear
	}

	public class Texture : Object
	{
		public int width { get; set; }
		public int height { get; set; }
		public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
		public int anisoLevel { get; set; } = 1;
	}

	public class Texture2D : Texture
	{
		Color[] pixels;

		internal Texture2D()
		{
		}

		public Texture2D(int width, int height, TextureFormat format, bool mipChain)
		{
			this.width = width;
			this.height = height;
		}

		public Color[] GetPixels() => pixels != null ? (Color[])pixels.Clone() : new Color[width * height];

		public void SetPixels(Color[] colors) => pixels = (Color[])colors.Clone();

		public void Apply()
		{
		}

		public bool LoadImage(byte[] data)
		{
			if (data == null || data.Length < 24 || data[0] != 0x89 || data[1] != (byte)'P')
				return false;
			width = data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19];
			height = data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23];
			pixels = data[24] <= 8 && data[28] == 0 ? Decode(data, data[24], data[25]) : null;
			return true;
		}

		// grey (0), RGB (2), palette (3), grey and alpha (4), RGBA (6); bottom row first, as GetPixels gives them
		Color[] Decode(byte[] data, int depth, int type)
		{
			var idat = new MemoryStream();
			byte[] palette = null;
			for (int at = 8; at + 12 <= data.Length; at += 12 + (data[at] << 24 | data[at + 1] << 16 | data[at + 2] << 8 | data[at + 3]))
			{
				int length = data[at] << 24 | data[at + 1] << 16 | data[at + 2] << 8 | data[at + 3];
				string kind = System.Text.Encoding.ASCII.GetString(data, at + 4, 4);
				if (kind == "IDAT")
					idat.Write(data, at + 8, length);
				else if (kind == "PLTE")
					palette = data[(at + 8)..(at + 8 + length)];
			}
			idat.Position = 0;
			var raw = new MemoryStream();
			using (var z = new ZLibStream(idat, CompressionMode.Decompress))
				z.CopyTo(raw);
			byte[] b = raw.ToArray();
			int channels = type == 2 ? 3 : type == 4 ? 2 : type == 6 ? 4 : 1, bits = depth * channels, stride = (width * bits + 7) / 8, bpp = Math.Max(1, bits / 8), max = (1 << depth) - 1;
			var px = new Color[width * height];
			byte[] prev = new byte[stride], row = new byte[stride];
			int[] v = new int[4];
			for (int y = 0; y < height; y++)
			{
				int f = b[y * (stride + 1)];
				for (int i = 0; i < stride; i++)
				{
					int a = i >= bpp ? row[i - bpp] : 0, up = prev[i], c = i >= bpp ? prev[i - bpp] : 0, p = a + up - c;
					int guess = f == 1 ? a : f == 2 ? up : f == 3 ? (a + up) / 2 : f != 4 ? 0
						: Math.Abs(p - a) <= Math.Abs(p - up) && Math.Abs(p - a) <= Math.Abs(p - c) ? a : Math.Abs(p - up) <= Math.Abs(p - c) ? up : c;
					row[i] = (byte)(b[y * (stride + 1) + 1 + i] + guess);
				}
				for (int x = 0; x < width; x++)
				{
					for (int k = 0; k < channels; k++)
					{
						int bit = (x * channels + k) * depth;
						v[k] = row[bit / 8] >> (8 - depth - bit % 8) & max;
					}
					float m = max;
					px[(height - 1 - y) * width + x] = type == 3 ? new Color(palette[3 * v[0]] / 255f, palette[3 * v[0] + 1] / 255f, palette[3 * v[0] + 2] / 255f)
						: channels < 3 ? new Color(v[0] / m, v[0] / m, v[0] / m, channels == 2 ? v[1] / m : 1)
						: new Color(v[0] / m, v[1] / m, v[2] / m, channels == 4 ? v[3] / m : 1);
				}
				(prev, row) = (row, prev);
			}
			return px;
		}

		public byte[] EncodeToPNG()
		{
			var png = new MemoryStream();
			png.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A });
			byte[] ihdr = new byte[13];
			BigEndian(ihdr, 0, (uint)width);
			BigEndian(ihdr, 4, (uint)height);
			ihdr[8] = 8;
			ihdr[9] = 6;
			Chunk(png, "IHDR", ihdr);
			byte[] rows = new byte[(width * 4 + 1) * height];
			Color[] px = GetPixels();
			for (int y = 0; y < height; y++)
			{
				for (int x = 0; x < width; x++)
				{
					Color c = px[(height - 1 - y) * width + x];
					int at = y * (width * 4 + 1) + 1 + x * 4;
					rows[at] = Byte(c.r);
					rows[at + 1] = Byte(c.g);
					rows[at + 2] = Byte(c.b);
					rows[at + 3] = Byte(c.a);
				}
			}
			var raw = new MemoryStream();
			using (var z = new ZLibStream(raw, CompressionLevel.Optimal, true))
				z.Write(rows);
			Chunk(png, "IDAT", raw.ToArray());
			Chunk(png, "IEND", Array.Empty<byte>());
			return png.ToArray();
		}

		static byte Byte(float f) => (byte)Math.Round(Mathf.Clamp01(f) * 255f);

		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] b = new byte[data.Length + 12];
			BigEndian(b, 0, (uint)data.Length);
			for (int i = 0; i < 4; i++)
				b[4 + i] = (byte)type[i];
			data.CopyTo(b, 8);
			uint crc = 0xFFFFFFFF;
			for (int i = 4; i < b.Length - 4; i++)
			{
				crc ^= b[i];
				for (int k = 0; k < 8; k++)
					crc = (crc >> 1) ^ (0xEDB88320 & (uint)-(int)(crc & 1));
			}
			BigEndian(b, b.Length - 4, ~crc);
			s.Write(b);
		}

		static void BigEndian(byte[] b, int at, uint v)
		{
			b[at] = (byte)(v >> 24);
			b[at + 1] = (byte)(v >> 16);
			b[at + 2] = (byte)(v >> 8);
			b[at + 3] = (byte)v;
		}
	}
}
