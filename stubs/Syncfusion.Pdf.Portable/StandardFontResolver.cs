// Stand-in for the standard PDF fonts of the Syncfusion PDF library (Syncfusion.Pdf.Portable), which the registry does not serve.
using System;
using System.Collections.Generic;
using System.IO;
using PdfSharpCore.Fonts;

namespace Syncfusion.Pdf.Graphics
{
    /// <summary>
    /// A PdfSharpCore font resolver that gives the family "Helvetica" the glyphs of a sans-serif
    /// TrueType font found on the machine: Liberation Sans (metric-compatible with Helvetica,
    /// Debian package fonts-liberation) if installed, else DejaVu Sans (fonts-dejavu-core), else
    /// FreeSans (fonts-freefont-ttf), else Arial. Other families go to the resolver that was in
    /// place before, so nothing else changes. Without any of these fonts it throws, naming the
    /// packages.
    /// </summary>
    internal sealed class StandardFontResolver : IFontResolver
    {
        const string HelveticaFamily = "Helvetica";
        const string RegularFace = "Helvetica#Regular";
        const string BoldFace = "Helvetica#Bold";

        static readonly string[] RegularFileNames = { "LiberationSans-Regular.ttf", "DejaVuSans.ttf", "FreeSans.ttf", "Arial.ttf", "arial.ttf" };
        static readonly string[] BoldFileNames = { "LiberationSans-Bold.ttf", "DejaVuSans-Bold.ttf", "FreeSansBold.ttf", "Arial Bold.ttf", "arialbd.ttf" };

        static readonly object InstallLock = new object();
        static readonly Lazy<string> RegularPath = new Lazy<string>(() => FindFontFile(RegularFileNames));
        static readonly Lazy<string> BoldPath = new Lazy<string>(() => FindFontFile(BoldFileNames));
        static readonly Dictionary<string, byte[]> FaceCache = new Dictionary<string, byte[]>();

        readonly IFontResolver _previous;

        StandardFontResolver(IFontResolver previous)
        {
            _previous = previous;
        }

        public string DefaultFontName
        {
            get { return _previous?.DefaultFontName ?? HelveticaFamily; }
        }

        /// <summary>
        /// Puts the resolver in place once per process, in front of the current one, and returns
        /// the family name under which PdfSharpCore finds Helvetica's glyphs: "Helvetica". If
        /// PdfSharpCore has already used another resolver in this process, it can no longer be
        /// replaced; then the name of a sans-serif family that resolver knows is returned.
        /// </summary>
        internal static string Install()
        {
            lock (InstallLock)
            {
                IFontResolver current = GlobalFontSettings.FontResolver;
                if (current is StandardFontResolver)
                {
                    return HelveticaFamily;
                }
                try
                {
                    GlobalFontSettings.FontResolver = new StandardFontResolver(current);
                    return HelveticaFamily;
                }
                catch (InvalidOperationException)
                {
                    return KnownSansFamily(current) ?? HelveticaFamily;
                }
            }
        }

        static string KnownSansFamily(IFontResolver resolver)
        {
            // A resolver may answer an unknown family with some default face, so a family counts
            // as known only if the face it gets is named after it (e.g. "DejaVuSans.ttf").
            foreach (string family in new[] { "Liberation Sans", "DejaVu Sans", "FreeSans", "Arial" })
            {
                FontResolverInfo info = resolver?.ResolveTypeface(family, false, false);
                string compact = family.Replace(" ", string.Empty);
                if (info?.FaceName != null && info.FaceName.Replace(" ", string.Empty).StartsWith(compact, StringComparison.OrdinalIgnoreCase))
                {
                    return family;
                }
            }
            return null;
        }

        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
        {
            if (string.Equals(familyName, HelveticaFamily, StringComparison.OrdinalIgnoreCase))
            {
                if (!isBold)
                {
                    return new FontResolverInfo(RegularFace, false, isItalic);
                }
                return BoldPath.Value != null
                    ? new FontResolverInfo(BoldFace, false, isItalic)
                    : new FontResolverInfo(RegularFace, true, isItalic);
            }
            return _previous?.ResolveTypeface(familyName, isBold, isItalic);
        }

        public byte[] GetFont(string faceName)
        {
            if (faceName != RegularFace && faceName != BoldFace)
            {
                return _previous?.GetFont(faceName);
            }
            lock (FaceCache)
            {
                if (!FaceCache.TryGetValue(faceName, out byte[] bytes))
                {
                    string path = faceName == BoldFace ? BoldPath.Value : RegularPath.Value;
                    if (path == null)
                    {
                        throw new InvalidOperationException(
                            "No sans-serif TrueType font for Helvetica was found (looked for " + string.Join(", ", RegularFileNames) +
                            "). Install the Debian package fonts-liberation or fonts-dejavu-core.");
                    }
                    bytes = File.ReadAllBytes(path);
                    FaceCache[faceName] = bytes;
                }
                return bytes;
            }
        }

        /// <summary>
        /// The first of the file names (in order of preference) found in a font folder.
        /// </summary>
        static string FindFontFile(string[] fileNames)
        {
            List<string> folders = FontFolders();
            foreach (string fileName in fileNames)
            {
                foreach (string folder in folders)
                {
                    try
                    {
                        foreach (string path in Directory.EnumerateFiles(folder, fileName, SearchOption.AllDirectories))
                        {
                            return path;
                        }
                    }
                    catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
                    {
                        // A folder that cannot be read is skipped.
                    }
                }
            }
            return null;
        }

        static List<string> FontFolders()
        {
            string home = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
            var candidates = new List<string>
            {
                "/usr/share/fonts",
                "/usr/local/share/fonts",
                Path.Combine(home, ".fonts"),
                Path.Combine(home, ".local", "share", "fonts"),
                "/Library/Fonts",
                "/System/Library/Fonts",
                Environment.GetFolderPath(Environment.SpecialFolder.Fonts)
            };
            return candidates.FindAll(folder => !string.IsNullOrEmpty(folder) && Directory.Exists(folder));
        }
    }
}
