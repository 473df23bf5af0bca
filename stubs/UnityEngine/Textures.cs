// Stand-in for the Unity engine: textures and cameras as pixel arrays. A camera's Render fills its
// target with its background colour (no renderer is rebuilt); PNG and JPG are encoded for real.
using System;
using System.IO;
using System.Linq;
using StbImageWriteSharp;

namespace UnityEngine
{
	/// <summary>
	/// Textures are Color arrays in memory that are read and written directly, and Apply does
	/// nothing.
	/// </summary>
	public enum TextureFormat
	{
		RGB24,
		ARGB32
	}

	public class Texture : Object
	{
		public int width { get; private set; }
		public int height { get; private set; }
		/// <summary>Rows from the bottom up, as Unity keeps them.</summary>
		internal Color[] pixels;

		internal Texture(int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}
	}

	public class RenderTexture : Texture
	{
		public static RenderTexture active;

		public RenderTexture(int width, int height, int depth) : base(width, height) { }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) : base(width, height) { }
		/// <summary>
		/// Format and mipmap are ignored, and every texture encodes as RGBA.
		/// </summary>
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : base(width, height) { }

		/// <summary>Copies from RenderTexture.active.</summary>
		public void ReadPixels(Rect source, int destX, int destY)
		{
			RenderTexture src = RenderTexture.active;
			for (int yy = 0; yy < (int)source.height; yy++)
				for (int xx = 0; xx < (int)source.width; xx++)
				{
					int sx = (int)source.x + xx, sy = (int)source.y + yy, dx = destX + xx, dy = destY + yy;
					if (sx < src.width && sy < src.height && dx < width && dy < height)
						pixels[dy * width + dx] = src.pixels[sy * src.width + sx];
				}
		}

		public void Apply() { }
		public Color[] GetPixels() { return (Color[])pixels.Clone(); }
		public void SetPixels(Color[] colors) { Array.Copy(colors, pixels, pixels.Length); }
		public byte[] EncodeToPNG() { return Encode(true); }
		public byte[] EncodeToJPG() { return Encode(false); }

		byte[] Encode(bool png)
		{
			byte[] data = new byte[width * height * 4];
			for (int row = 0; row < height; row++)
				for (int col = 0; col < width; col++)
				{
					Color c = pixels[(height - 1 - row) * width + col];
					int i = (row * width + col) * 4;
					data[i] = Byte(c.r);
					data[i + 1] = Byte(c.g);
					data[i + 2] = Byte(c.b);
					data[i + 3] = Byte(c.a);
				}
			using (MemoryStream stream = new MemoryStream())
			{
				ImageWriter writer = new ImageWriter();
				if (png)
					writer.WritePng(data, width, height, ColorComponents.RedGreenBlueAlpha, stream);
				else
					writer.WriteJpg(data, width, height, ColorComponents.RedGreenBlueAlpha, stream, 90);
				return stream.ToArray();
			}
		}

		static byte Byte(float v)
		{
			return (byte)Math.Round(Math.Clamp(v, 0f, 1f) * 255);
		}
	}

	public class Camera : Behaviour
	{
		public Color backgroundColor;
		public RenderTexture targetTexture;
		/// <summary>The viewport, normalised to the screen.</summary>
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 5;

		public static Camera main
		{
			get
			{
				// No tag check: this takes the first enabled camera on an active object, where
				// Unity takes the first enabled one tagged MainCamera.
				return Engine.AllObjects().Where(go => go.activeInHierarchy).SelectMany(go => go.components)
					.OfType<Camera>().FirstOrDefault(c => c.enabled);
			}
		}

		public void Render()
		{
			if (targetTexture != null)
				Array.Fill(targetTexture.pixels, backgroundColor);
		}

		/// <summary>By the camera's orthographic projection, in pixels from the bottom left.</summary>
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			float pw = rect.width * Screen.width, ph = rect.height * Screen.height;
			float halfH = orthographicSize, halfW = orthographicSize * pw / ph;
			Vector3 c = transform.position;
			return new Vector3(rect.x * Screen.width + (p.x - c.x + halfW) / (2 * halfW) * pw,
				rect.y * Screen.height + (p.y - c.y + halfH) / (2 * halfH) * ph, p.z - c.z);
		}
	}
}
