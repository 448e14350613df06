// Stand-in for Unity's Texture and Texture2D: size, settings and pixels kept; EncodeToPNG writes a real PNG, LoadImage reads a picture's pixels (with SkiaSharp).
using System;
using System.IO;
using System.IO.Compression;
using SkiaSharp;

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

		/// <summary>
		/// format and mipChain are ignored, whereas Unity keeps the format and makes mip levels
		/// when mipChain is true.
		/// </summary>
		public Texture2D(int width, int height, TextureFormat format, bool mipChain)
		{
			this.width = width;
			this.height = height;
		}

		public Color[] GetPixels() => pixels != null ? (Color[])pixels.Clone() : new Color[width * height];

		public void SetPixels(Color[] colors) => pixels = (Color[])colors.Clone();

		/// <summary>
		/// Empty because SetPixels already stores what GetPixels and EncodeToPNG read; in Unity,
		/// Apply uploads the changed pixels to the GPU.
		/// </summary>
		public void Apply()
		{
		}

		public bool LoadImage(byte[] data)
		{
			SKBitmap bitmap = data == null ? null : SKBitmap.Decode(data);
			if (bitmap == null)
				return false;
			width = bitmap.Width;
			height = bitmap.Height;
			// bottom row first, as GetPixels gives them
			pixels = new Color[width * height];
			for (int y = 0; y < height; y++)
				for (int x = 0; x < width; x++)
				{
					SKColor c = bitmap.GetPixel(x, y);
					pixels[(height - 1 - y) * width + x] = new Color(c.Red / 255f, c.Green / 255f, c.Blue / 255f, c.Alpha / 255f);
				}
			return true;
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
