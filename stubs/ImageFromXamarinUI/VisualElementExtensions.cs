// Stand-in for ImageFromXamarinUI's CaptureImageAsync extension (ImageFromXamarinUI), which the registry does not serve.
using System;
using System.IO;
using System.IO.Compression;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace ImageFromXamarinUI
{
    public static class VisualElementExtensions
    {
        /// <summary>
        /// No platform renderer draws the view here, so the "screenshot" is a blank PNG of the
        /// view's laid-out size (Width x Height rounded up, at least 1 x 1): filled with
        /// backgroundColor when one is given, transparent otherwise. The stream is at position 0.
        /// </summary>
        public static Task<Stream> CaptureImageAsync(this VisualElement view, Color? backgroundColor = null)
        {
            if (view == null)
            {
                throw new ArgumentNullException(nameof(view));
            }

            var width = Math.Max(1, (int)Math.Ceiling(view.Width));
            var height = Math.Max(1, (int)Math.Ceiling(view.Height));
            var color = backgroundColor ?? Color.Transparent;
            Stream png = new MemoryStream(PngWriter.Solid(width, height, color));
            return Task.FromResult(png);
        }
    }

    /// <summary>Writes a one-colour 8-bit RGBA PNG (IHDR, one zlib IDAT, IEND).</summary>
    internal static class PngWriter
    {
        private static readonly uint[] CrcTable = BuildCrcTable();

        internal static byte[] Solid(int width, int height, Color color)
        {
            var pixel = new[]
            {
                ToByte(color.R), ToByte(color.G), ToByte(color.B), ToByte(color.A),
            };

            // Each scanline is a filter byte (0 = none) followed by the row's pixels.
            var row = new byte[1 + width * 4];
            for (var x = 0; x < width; x++)
            {
                Buffer.BlockCopy(pixel, 0, row, 1 + x * 4, 4);
            }

            byte[] compressed;
            using (var data = new MemoryStream())
            {
                using (var zlib = new ZLibStream(data, CompressionLevel.Optimal, true))
                {
                    for (var y = 0; y < height; y++)
                    {
                        zlib.Write(row, 0, row.Length);
                    }
                }
                compressed = data.ToArray();
            }

            using (var png = new MemoryStream())
            {
                png.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A }, 0, 8);

                var header = new byte[13];
                WriteBigEndian(header, 0, (uint)width);
                WriteBigEndian(header, 4, (uint)height);
                header[8] = 8;  // bit depth
                header[9] = 6;  // colour type: RGBA
                header[10] = 0; // compression: deflate
                header[11] = 0; // filter method
                header[12] = 0; // no interlace
                WriteChunk(png, "IHDR", header);
                WriteChunk(png, "IDAT", compressed);
                WriteChunk(png, "IEND", new byte[0]);
                return png.ToArray();
            }
        }

        private static byte ToByte(double component)
        {
            return (byte)Math.Round(Math.Max(0, Math.Min(1, component)) * 255);
        }

        private static void WriteChunk(Stream stream, string type, byte[] data)
        {
            var length = new byte[4];
            WriteBigEndian(length, 0, (uint)data.Length);
            stream.Write(length, 0, 4);

            var typeBytes = System.Text.Encoding.ASCII.GetBytes(type);
            stream.Write(typeBytes, 0, 4);
            stream.Write(data, 0, data.Length);

            var crc = UpdateCrc(0xFFFFFFFFu, typeBytes);
            crc = UpdateCrc(crc, data) ^ 0xFFFFFFFFu;
            var crcBytes = new byte[4];
            WriteBigEndian(crcBytes, 0, crc);
            stream.Write(crcBytes, 0, 4);
        }

        private static void WriteBigEndian(byte[] buffer, int offset, uint value)
        {
            buffer[offset] = (byte)(value >> 24);
            buffer[offset + 1] = (byte)(value >> 16);
            buffer[offset + 2] = (byte)(value >> 8);
            buffer[offset + 3] = (byte)value;
        }

        private static uint UpdateCrc(uint crc, byte[] data)
        {
            foreach (var b in data)
            {
                crc = CrcTable[(crc ^ b) & 0xFF] ^ (crc >> 8);
            }
            return crc;
        }

        private static uint[] BuildCrcTable()
        {
            var table = new uint[256];
            for (uint n = 0; n < 256; n++)
            {
                var c = n;
                for (var k = 0; k < 8; k++)
                {
                    c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
                }
                table[n] = c;
            }
            return table;
        }
    }
}
