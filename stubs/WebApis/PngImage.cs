// Stand-in for the images the feeds point at (/media/...): draws a small PNG per path, so thumbnails and post images load without outside hosts.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace WebApis
{
    /// <summary>
    /// Answers any /media/... path with a PNG: a two-colour diagonal gradient chosen from the
    /// path's hash. The size comes from a "w_NNN,h_NNN" path segment (as blog image paths carry),
    /// or from the name (default 120x90, medium 320x180, high 480x360, standard 640x480, maxres
    /// 1280x720), else 320x180.
    /// </summary>
    public static class PngImage
    {
        public const string PathPrefix = "/media/";

        public static ApiResponse Answer(ApiRequest request)
        {
            (int width, int height) = SizeFor(request.Path);
            byte[] png = Draw(width, height, Noise.Hash(request.Path));
            return new ApiResponse { StatusCode = 200, ContentType = "image/png", Body = png };
        }

        private static (int Width, int Height) SizeFor(string path)
        {
            string[] segments = path.Split('/', StringSplitOptions.RemoveEmptyEntries);
            foreach (string segment in segments)
            {
                string[] parts = segment.Split(',');
                string w = parts.FirstOrDefault(p => p.StartsWith("w_"));
                string h = parts.FirstOrDefault(p => p.StartsWith("h_"));
                if (w != null && h != null && int.TryParse(w.Substring(2), out int width) && int.TryParse(h.Substring(2), out int height))
                {
                    return (Math.Clamp(width, 1, 1600), Math.Clamp(height, 1, 1600));
                }
            }

            string name = Path.GetFileNameWithoutExtension(segments.LastOrDefault() ?? "");
            return name switch
            {
                "default" => (120, 90),
                "medium" => (320, 180),
                "high" => (480, 360),
                "standard" => (640, 480),
                "maxres" => (1280, 720),
                _ => (320, 180),
            };
        }

        private static byte[] Draw(int width, int height, uint seed)
        {
            byte[] from = { (byte)(seed & 0xFF), (byte)((seed >> 8) & 0xFF), (byte)((seed >> 16) & 0xFF) };
            byte[] to = { (byte)(255 - from[1]), (byte)(255 - from[2]), (byte)(255 - from[0]) };

            // Raw scanlines, each starting with filter type 0.
            byte[] raw = new byte[height * (width * 3 + 1)];
            int index = 0;
            for (int y = 0; y < height; y++)
            {
                raw[index++] = 0;
                for (int x = 0; x < width; x++)
                {
                    double t = (x / (double)Math.Max(1, width - 1) + y / (double)Math.Max(1, height - 1)) / 2;
                    for (int c = 0; c < 3; c++)
                    {
                        raw[index++] = (byte)(from[c] + (to[c] - from[c]) * t);
                    }
                }
            }

            using var output = new MemoryStream();
            output.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A });

            byte[] header = new byte[13];
            WriteBigEndian(header, 0, (uint)width);
            WriteBigEndian(header, 4, (uint)height);
            header[8] = 8;  // bit depth
            header[9] = 2;  // colour type: RGB
            WriteChunk(output, "IHDR", header);

            using (var compressed = new MemoryStream())
            {
                using (var zlib = new ZLibStream(compressed, CompressionLevel.Optimal, true))
                {
                    zlib.Write(raw, 0, raw.Length);
                }
                WriteChunk(output, "IDAT", compressed.ToArray());
            }

            WriteChunk(output, "IEND", Array.Empty<byte>());
            return output.ToArray();
        }

        private static void WriteChunk(Stream output, string type, byte[] data)
        {
            byte[] length = new byte[4];
            WriteBigEndian(length, 0, (uint)data.Length);
            output.Write(length);
            byte[] typeBytes = Encoding.ASCII.GetBytes(type);
            output.Write(typeBytes);
            output.Write(data);
            byte[] crc = new byte[4];
            WriteBigEndian(crc, 0, Crc32(typeBytes, data));
            output.Write(crc);
        }

        private static void WriteBigEndian(byte[] buffer, int offset, uint value)
        {
            buffer[offset] = (byte)(value >> 24);
            buffer[offset + 1] = (byte)(value >> 16);
            buffer[offset + 2] = (byte)(value >> 8);
            buffer[offset + 3] = (byte)value;
        }

        private static uint Crc32(byte[] type, byte[] data)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in type.Concat(data))
            {
                crc ^= b;
                for (int k = 0; k < 8; k++)
                {
                    crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
                }
            }
            return ~crc;
        }
    }
}
