// Stand-in of the Unity engine: Texture2D (nothing is rendered, so pixels are blank; the encoded images are valid and of the right size).
namespace UnityEngine
{
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) : this(width, height, TextureFormat.ARGB32, true) { }

		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			_width = width;
			_height = height;
		}

		public void ReadPixels(Rect source, int destX, int destY) { }
		public void Apply() { }

		public byte[] EncodeToPNG() { return ImageCodec.EncodePng(_width, _height); }
		public byte[] EncodeToJPG(int quality) { return ImageCodec.EncodeJpeg(_width, _height); }

		public bool LoadImage(byte[] data) { return ImageCodec.ReadSize(data, ref _width, ref _height); }
	}
}
