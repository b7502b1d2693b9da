// Part of the Unity stand-in: a minimal PNG writer for the blank screenshots.
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
    internal static class PngWriter
    {
        private static readonly byte[] signature = { 137, 80, 78, 71, 13, 10, 26, 10 };
        private static uint[] crcTable;

        /// <summary>
        /// An opaque black 8-bit RGB image of that size.
        /// </summary>
        public static void WriteBlank(string path, int width, int height)
        {
            byte[] header = new byte[13];
            WriteBigEndian(header, 0, (uint)width);
            WriteBigEndian(header, 4, (uint)height);
            header[8] = 8;  // bits per sample
            header[9] = 2;  // colour type: RGB
            // compression, filter and interlace methods stay 0

            byte[] pixels;
            using (MemoryStream compressed = new MemoryStream())
            {
                using (ZLibStream zlib = new ZLibStream(compressed, CompressionLevel.Optimal, true))
                {
                    // Each row is a filter-type byte (0: none) followed by its pixels.
                    byte[] row = new byte[1 + width * 3];
                    for (int y = 0; y < height; y++)
                    {
                        zlib.Write(row, 0, row.Length);
                    }
                }
                pixels = compressed.ToArray();
            }

            using (FileStream file = File.Create(path))
            {
                file.Write(signature, 0, signature.Length);
                WriteChunk(file, "IHDR", header);
                WriteChunk(file, "IDAT", pixels);
                WriteChunk(file, "IEND", new byte[0]);
            }
        }

        private static void WriteChunk(Stream stream, string type, byte[] data)
        {
            byte[] typeBytes = Encoding.ASCII.GetBytes(type);
            byte[] number = new byte[4];

            WriteBigEndian(number, 0, (uint)data.Length);
            stream.Write(number, 0, 4);
            stream.Write(typeBytes, 0, 4);
            stream.Write(data, 0, data.Length);

            uint crc = UpdateCrc(0xFFFFFFFFu, typeBytes);
            crc = UpdateCrc(crc, data) ^ 0xFFFFFFFFu;
            WriteBigEndian(number, 0, crc);
            stream.Write(number, 0, 4);
        }

        private static uint UpdateCrc(uint crc, byte[] data)
        {
            if (crcTable == null)
            {
                uint[] table = new uint[256];
                for (uint n = 0; n < 256; n++)
                {
                    uint c = n;
                    for (int k = 0; k < 8; k++)
                    {
                        c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
                    }
                    table[n] = c;
                }
                crcTable = table;
            }

            for (int i = 0; i < data.Length; i++)
            {
                crc = crcTable[(crc ^ data[i]) & 0xFF] ^ (crc >> 8);
            }
            return crc;
        }

        private static void WriteBigEndian(byte[] buffer, int offset, uint value)
        {
            buffer[offset] = (byte)(value >> 24);
            buffer[offset + 1] = (byte)(value >> 16);
            buffer[offset + 2] = (byte)(value >> 8);
            buffer[offset + 3] = (byte)value;
        }
    }
}
