// Stand-in for UnityEngine's Texture2D, ImageConversion and Sprite (Unity is not served by a registry here):
// no pixels are kept, only the size that LoadImage reads from PNG or JPEG bytes.
namespace UnityEngine
{
	public enum TextureFormat { Alpha8 = 1, ARGB32 = 5, RGB24 = 3, RGBA32 = 4 }
	public enum FilterMode { Point, Bilinear, Trilinear }
	public enum TextureWrapMode { Repeat, Clamp }

	public class Texture : Object
	{
		public int width { get; internal set; }
		public int height { get; internal set; }
		public FilterMode filterMode { get; set; }
		public int anisoLevel { get; set; }
		public TextureWrapMode wrapMode { get; set; }
	}

	public class Texture2D : Texture
	{
		public TextureFormat format { get; private set; }

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
		public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
		{
			this.width = width;
			this.height = height;
			format = textureFormat;
			filterMode = FilterMode.Bilinear;
			anisoLevel = 1;
		}
	}

	public static class ImageConversion
	{
		// Takes the size from a PNG's IHDR chunk or a JPEG's start-of-frame marker; other bytes leave the texture as it was.
		public static bool LoadImage(this Texture2D tex, byte[] data)
		{
			int w, h;
			// Unity's LoadImage also loads the pixels and changes the format, to RGB24 for JPEG
			// and ARGB32 for PNG; here the format keeps the constructor's value and only width and
			// height change.
			if (!PngSize(data, out w, out h) && !JpegSize(data, out w, out h)) return false;
			tex.width = w;
			tex.height = h;
			return true;
		}

		private static int Big(byte[] d, int at, int count)
		{
			int v = 0;
			for (int i = 0; i < count; i++) v = (v << 8) | d[at + i];
			return v;
		}

		private static bool PngSize(byte[] d, out int w, out int h)
		{
			w = h = 0;
			byte[] signature = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };
			if (d == null || d.Length < 24) return false;
			for (int i = 0; i < 8; i++) if (d[i] != signature[i]) return false;
			if (d[12] != 'I' || d[13] != 'H' || d[14] != 'D' || d[15] != 'R') return false;
			w = Big(d, 16, 4);
			h = Big(d, 20, 4);
			return w > 0 && h > 0;
		}

		private static bool JpegSize(byte[] d, out int w, out int h)
		{
			w = h = 0;
			if (d == null || d.Length < 4 || d[0] != 0xFF || d[1] != 0xD8) return false;
			int at = 2;
			while (at + 9 < d.Length)
			{
				if (d[at] != 0xFF) return false;
				byte marker = d[at + 1];
				if (marker == 0xFF) { at++; continue; }
				if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
				{
					h = Big(d, at + 5, 2);
					w = Big(d, at + 7, 2);
					return w > 0 && h > 0;
				}
				at += 2 + Big(d, at + 2, 2);
			}
			return false;
		}
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public Vector2 pivot { get; private set; }
		public float pixelsPerUnit { get { return 100f; } }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { texture = texture, rect = rect, pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height) };
		}
	}
}
