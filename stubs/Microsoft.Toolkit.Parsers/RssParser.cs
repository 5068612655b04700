// Stand-in for Microsoft.Toolkit.Parsers.Rss.RssParser (Microsoft.Toolkit.Parsers), which the registry does not serve.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;

namespace Microsoft.Toolkit.Parsers.Rss
{
    /// <summary>
    /// Parses an RSS 2.0, RSS 1.0 (RDF) or Atom document into its items, in document order.
    /// Empty input gives no items; text that is not well-formed XML throws XmlException.
    /// </summary>
    public class RssParser
    {
        private static readonly XNamespace Media = "http://search.yahoo.com/mrss/";
        private static readonly XNamespace ContentModule = "http://purl.org/rss/1.0/modules/content/";
        private static readonly XNamespace DublinCore = "http://purl.org/dc/elements/1.1/";

        private static readonly Regex ImgTag = new Regex("<img\\b[^>]*?\\bsrc\\s*=\\s*[\"']([^\"']+)[\"']", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        private static readonly Regex Tag = new Regex("<[^>]+>", RegexOptions.Compiled);
        private static readonly Regex Spaces = new Regex("\\s+", RegexOptions.Compiled);

        public IEnumerable<RssSchema> Parse(string data)
        {
            // Whitespace-only input gives an empty list here, and so does empty input.
            // Microsoft.Toolkit.Parsers returns null for empty input, and whitespace-only input
            // reaches XDocument.Parse and throws.
            if (string.IsNullOrWhiteSpace(data))
            {
                return new List<RssSchema>();
            }

            var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
            XDocument document;
            using (var reader = XmlReader.Create(new StringReader(data.Trim()), settings))
            {
                document = XDocument.Load(reader);
            }

            var root = document.Root;
            if (root == null)
            {
                return new List<RssSchema>();
            }

            if (root.Name.LocalName == "feed")
            {
                return root.Elements().Where(e => e.Name.LocalName == "entry").Select(ParseAtomEntry).ToList();
            }

            // RSS 2.0 keeps items inside channel; RSS 1.0 (rdf:RDF) keeps them beside it.
            return root.Descendants().Where(e => e.Name.LocalName == "item").Select(ParseRssItem).ToList();
        }

        private static RssSchema ParseRssItem(XElement item)
        {
            var description = Child(item, "description");
            var encoded = item.Element(ContentModule + "encoded")?.Value;
            var content = !string.IsNullOrWhiteSpace(encoded) ? encoded : description;
            var link = Child(item, "link")?.Trim();
            var enclosures = item.Elements().Where(e => e.Name.LocalName == "enclosure").ToList();

            return Finish(new RssSchema
            {
                Title = PlainText(Child(item, "title")),
                Summary = PlainText(!string.IsNullOrWhiteSpace(description) ? description : MediaDescription(item) ?? encoded),
                Content = content,
                FeedUrl = link,
                Author = PlainText(Child(item, "author") ?? item.Element(DublinCore + "creator")?.Value),
                PublishDate = ParseDate(Child(item, "pubDate") ?? item.Element(DublinCore + "date")?.Value),
                Categories = item.Elements()
                    .Where(e => e.Name.LocalName == "category" || e.Name == DublinCore + "subject")
                    .Select(e => PlainText(e.Value))
                    .Where(c => !string.IsNullOrEmpty(c))
                    .ToList(),
                InternalID = Child(item, "guid")?.Trim() ?? item.Attributes().FirstOrDefault(a => a.Name.LocalName == "about")?.Value ?? link,
            }, item, enclosures.Select(e => ((string)e.Attribute("url"), (string)e.Attribute("type"))), content, description);
        }

        private static RssSchema ParseAtomEntry(XElement entry)
        {
            var summaryElement = ChildElement(entry, "summary");
            var contentElement = ChildElement(entry, "content");
            var summary = summaryElement?.Value;
            var content = contentElement?.Value;
            var links = entry.Elements().Where(e => e.Name.LocalName == "link").ToList();
            var alternate = links.FirstOrDefault(l => ((string)l.Attribute("rel") ?? "alternate") == "alternate") ?? links.FirstOrDefault();
            var author = entry.Elements().FirstOrDefault(e => e.Name.LocalName == "author");
            var published = Child(entry, "published") ?? Child(entry, "updated");

            return Finish(new RssSchema
            {
                Title = AtomText(ChildElement(entry, "title")),
                Summary = !string.IsNullOrWhiteSpace(summary) ? AtomText(summaryElement) : PlainText(MediaDescription(entry)) ?? AtomText(contentElement),
                Content = !string.IsNullOrWhiteSpace(content) ? content : summary,
                FeedUrl = ((string)alternate?.Attribute("href"))?.Trim(),
                Author = PlainText(author == null ? null : Child(author, "name") ?? author.Value),
                PublishDate = ParseDate(published),
                Categories = entry.Elements()
                    .Where(e => e.Name.LocalName == "category")
                    .Select(e => PlainText((string)e.Attribute("label") ?? (string)e.Attribute("term") ?? e.Value))
                    .Where(c => !string.IsNullOrEmpty(c))
                    .ToList(),
                InternalID = Child(entry, "id")?.Trim() ?? ((string)alternate?.Attribute("href"))?.Trim(),
            }, entry, links.Where(l => (string)l.Attribute("rel") == "enclosure").Select(l => ((string)l.Attribute("href"), (string)l.Attribute("type"))), content, summary);
        }

        /// <summary>
        /// Fills the image and media fields and empty text fields. Images, in order of preference: media:thumbnail,
        /// image media:content, image enclosures, then the &lt;img&gt; tags of the content and of the
        /// description. ImageUrl is the first, ExtraImageUrl the next different one. MediaUrl is the
        /// first enclosure or media:content that is not an image.
        /// </summary>
        private static RssSchema Finish(RssSchema schema, XElement item, IEnumerable<(string Url, string Type)> enclosures, string content, string description)
        {
            // Missing text is empty, so callers can use it directly; missing links stay null.
            schema.Title = schema.Title ?? string.Empty;
            schema.Summary = schema.Summary ?? string.Empty;
            schema.Content = schema.Content ?? string.Empty;
            schema.Author = schema.Author ?? string.Empty;

            var images = new List<string>();
            var media = new List<string>();

            images.AddRange(item.Descendants(Media + "thumbnail").Select(e => (string)e.Attribute("url")));

            foreach (var mediaContent in item.Descendants(Media + "content"))
            {
                var url = (string)mediaContent.Attribute("url");
                if (IsImage((string)mediaContent.Attribute("medium"), (string)mediaContent.Attribute("type"), url))
                {
                    images.Add(url);
                }
                else
                {
                    media.Add(url);
                }
            }

            var enclosureList = enclosures.ToList();
            foreach (var enclosure in enclosureList)
            {
                if (IsImage(null, enclosure.Type, enclosure.Url))
                {
                    images.Add(enclosure.Url);
                }
            }

            images.AddRange(ImagesIn(content));
            images.AddRange(ImagesIn(description));

            var distinctImages = images.Where(u => !string.IsNullOrWhiteSpace(u)).Select(u => WebUtility.HtmlDecode(u.Trim())).Distinct().ToList();
            schema.ImageUrl = distinctImages.FirstOrDefault();
            schema.ExtraImageUrl = distinctImages.Skip(1).FirstOrDefault();

            var mediaUrls = enclosureList.Where(e => !IsImage(null, e.Type, e.Url)).Select(e => e.Url).Concat(media);
            schema.MediaUrl = mediaUrls.FirstOrDefault(u => !string.IsNullOrWhiteSpace(u))?.Trim();
            return schema;
        }

        private static IEnumerable<string> ImagesIn(string html)
        {
            if (string.IsNullOrEmpty(html))
            {
                return Enumerable.Empty<string>();
            }
            return ImgTag.Matches(html).Cast<System.Text.RegularExpressions.Match>().Select(m => m.Groups[1].Value);
        }

        private static bool IsImage(string medium, string type, string url)
        {
            if (!string.IsNullOrEmpty(medium))
            {
                return medium == "image";
            }

            if (!string.IsNullOrEmpty(type))
            {
                return type.StartsWith("image/", StringComparison.OrdinalIgnoreCase);
            }

            var path = url ?? string.Empty;
            var query = path.IndexOfAny(new[] { '?', '#' });
            if (query >= 0)
            {
                path = path.Substring(0, query);
            }
            var extension = Path.GetExtension(path).ToLowerInvariant();
            return extension == ".jpg" || extension == ".jpeg" || extension == ".png" || extension == ".gif" || extension == ".webp";
        }

        private static string MediaDescription(XElement item)
        {
            return item.Descendants(Media + "description").Select(e => e.Value).FirstOrDefault(v => !string.IsNullOrWhiteSpace(v));
        }

        private static string Child(XElement parent, string localName)
        {
            return ChildElement(parent, localName)?.Value;
        }

        private static XElement ChildElement(XElement parent, string localName)
        {
            return parent.Elements().FirstOrDefault(e => e.Name.LocalName == localName);
        }

        /// <summary>An Atom text construct as plain text: type "html" is HTML, "text" (the default) and "xhtml" are taken as they read.</summary>
        private static string AtomText(XElement element)
        {
            if (element == null)
            {
                return null;
            }

            if ((string)element.Attribute("type") == "html")
            {
                return PlainText(element.Value);
            }
            return Spaces.Replace(element.Value, " ").Trim();
        }

        private static string PlainText(string html)
        {
            if (html == null)
            {
                return null;
            }

            var text = WebUtility.HtmlDecode(Tag.Replace(html, " "));
            return Spaces.Replace(text, " ").Trim();
        }

        /// <summary>RFC 822 dates of RSS ("Tue, 10 Jun 2003 04:00:00 GMT", named US zones too) and ISO 8601 dates of Atom, as local time.</summary>
        private static DateTime ParseDate(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return DateTime.MinValue;
            }

            var text = Spaces.Replace(value.Trim(), " ");
            if (DateTimeOffset.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal, out var iso))
            {
                return iso.LocalDateTime;
            }

            // Drop the weekday, then turn a zone name into an offset.
            var comma = text.IndexOf(',');
            if (comma >= 0)
            {
                text = text.Substring(comma + 1).Trim();
            }

            var zones = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                { "UT", "+0000" }, { "UTC", "+0000" }, { "GMT", "+0000" }, { "Z", "+0000" },
                { "EST", "-0500" }, { "EDT", "-0400" }, { "CST", "-0600" }, { "CDT", "-0500" },
                { "MST", "-0700" }, { "MDT", "-0600" }, { "PST", "-0800" }, { "PDT", "-0700" },
            };
            var parts = text.Split(' ');
            if (parts.Length > 0 && zones.TryGetValue(parts[parts.Length - 1], out var offset))
            {
                parts[parts.Length - 1] = offset;
                text = string.Join(" ", parts);
            }

            string[] formats =
            {
                "d MMM yyyy HH:mm:ss zzz", "d MMM yyyy HH:mm zzz", "d MMM yy HH:mm:ss zzz", "d MMM yy HH:mm zzz",
                "d MMM yyyy HH:mm:ss", "d MMM yyyy HH:mm", "d MMM yyyy",
                "d MMMM yyyy HH:mm:ss zzz", "d MMMM yyyy HH:mm:ss",
            };
            text = Regex.Replace(text, "([+-]\\d\\d)(\\d\\d)$", "$1:$2");
            if (DateTimeOffset.TryParseExact(text, formats, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AllowWhiteSpaces, out var rfc))
            {
                return rfc.LocalDateTime;
            }

            return DateTime.MinValue;
        }
    }
}
