// Stand-in of the Unity engine: the PNG and JPEG files behind Texture2D.EncodeToPNG/EncodeToJPG, and the PNG size that LoadImage reads back.
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	internal static class ImageCodec
	{
		static uint[] _crcTable;

		internal static byte[] EncodePng(int width, int height)
		{
			MemoryStream raw = new MemoryStream();
			using (ZLibStream z = new ZLibStream(raw, CompressionLevel.Optimal, true))
			{
				byte[] row = new byte[1 + width * 4];
				for (int y = 0; y < height; y++) z.Write(row, 0, row.Length);
			}
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			MemoryStream ihdr = new MemoryStream();
			WriteBE(ihdr, width, 4);
			WriteBE(ihdr, height, 4);
			ihdr.Write(new byte[] { 8, 6, 0, 0, 0 }, 0, 5);
			Chunk(png, "IHDR", ihdr.ToArray());
			Chunk(png, "IDAT", raw.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] t = System.Text.Encoding.ASCII.GetBytes(type);
			WriteBE(s, data.Length, 4);
			s.Write(t, 0, 4);
			s.Write(data, 0, data.Length);
			uint crc = Crc(Crc(0xFFFFFFFF, t), data) ^ 0xFFFFFFFF;
			WriteBE(s, (int)crc, 4);
		}

		static uint Crc(uint crc, byte[] data)
		{
			if (_crcTable == null)
			{
				_crcTable = new uint[256];
				for (uint n = 0; n < 256; n++)
				{
					uint c = n;
					for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
					_crcTable[n] = c;
				}
			}
			foreach (byte b in data) crc = _crcTable[(crc ^ b) & 0xFF] ^ (crc >> 8);
			return crc;
		}

		static void WriteBE(Stream s, int value, int bytes)
		{
			for (int i = bytes - 1; i >= 0; i--) s.WriteByte((byte)(value >> (8 * i)));
		}

		// Baseline grayscale JPEG of an even mid-grey: every 8x8 block is "DC difference 0, end of block".
		internal static byte[] EncodeJpeg(int width, int height)
		{
			MemoryStream s = new MemoryStream();
			s.Write(new byte[] { 0xFF, 0xD8, 0xFF, 0xE0, 0, 16, (byte)'J', (byte)'F', (byte)'I', (byte)'F', 0, 1, 1, 0, 0, 1, 0, 1, 0, 0 }, 0, 20);
			s.Write(new byte[] { 0xFF, 0xDB, 0, 67, 0 }, 0, 5);
			for (int i = 0; i < 64; i++) s.WriteByte(1);
			s.Write(new byte[] { 0xFF, 0xC0, 0, 11, 8 }, 0, 5);
			WriteBE(s, height, 2);
			WriteBE(s, width, 2);
			s.Write(new byte[] { 1, 1, 0x11, 0 }, 0, 4);
			foreach (byte tableClass in new byte[] { 0x00, 0x10 })
			{
				s.Write(new byte[] { 0xFF, 0xC4, 0, 20, tableClass, 1 }, 0, 6);
				s.Write(new byte[16], 0, 15);
				s.WriteByte(0);
			}
			s.Write(new byte[] { 0xFF, 0xDA, 0, 8, 1, 1, 0, 0, 63, 0 }, 0, 10);
			long bits = 2L * ((width + 7) / 8) * ((height + 7) / 8);
			for (long i = 0; i < bits / 8; i++) s.WriteByte(0);
			if (bits % 8 != 0) s.WriteByte((byte)(0xFF >> (int)(bits % 8)));
			s.Write(new byte[] { 0xFF, 0xD9 }, 0, 2);
			return s.ToArray();
		}

		// Reads the size of a PNG image (the game loads only PNG screenshots); false (size kept) for anything else.
		internal static bool ReadSize(byte[] data, ref int width, ref int height)
		{
			if (data.Length < 24 || data[0] != 137 || data[1] != 80 || data[2] != 78 || data[3] != 71) return false;
			width = BE(data, 16, 4);
			height = BE(data, 20, 4);
			return true;
		}

		static int BE(byte[] d, int at, int bytes)
		{
			int v = 0;
			for (int i = 0; i < bytes; i++) v = (v << 8) | d[at + i];
			return v;
		}
	}
}
