// Stand-in for the MIME type lookup Xamarin.Essentials does through the device's MimeTypeMap when it shares or attaches a file.
using System;
using System.Collections.Generic;
using System.IO;

namespace Xamarin.Essentials
{
    internal static class MimeTypes
    {
        private const string Fallback = "application/octet-stream";

        /// <summary>
        /// A fixed table replaces the device's MimeTypeMap, so an extension missing here gives
        /// application/octet-stream even where the device knows one.
        /// </summary>
        private static readonly Dictionary<string, string> ByExtension = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { ".pdf", "application/pdf" },
            { ".png", "image/png" },
            { ".jpg", "image/jpeg" },
            { ".jpeg", "image/jpeg" },
            { ".gif", "image/gif" },
            { ".bmp", "image/bmp" },
            { ".webp", "image/webp" },
            { ".txt", "text/plain" },
            { ".csv", "text/csv" },
            { ".htm", "text/html" },
            { ".html", "text/html" },
            { ".json", "application/json" },
            { ".xml", "text/xml" },
            { ".zip", "application/zip" },
            { ".mp4", "video/mp4" },
            { ".mp3", "audio/mpeg" }
        };

        public static string FromFileName(string fileName)
        {
            var extension = Path.GetExtension(fileName ?? string.Empty);
            return ByExtension.TryGetValue(extension, out var mimeType) ? mimeType : Fallback;
        }
    }
}
