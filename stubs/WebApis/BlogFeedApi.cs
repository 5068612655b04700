// Stand-in for the blog's RSS 2.0 feed (/feed) and its post pages (/blog/<slug>/), served from data/blog-feed.xml.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml.Linq;

namespace WebApis
{
    /// <summary>
    /// Serves the feed file with "{base}" replaced by this server's address and every date moved
    /// by the whole days between the file's lastBuildDate and now, so posts keep their age.
    /// </summary>
    public class BlogFeedApi
    {
        private static readonly XNamespace ContentModule = "http://purl.org/rss/1.0/modules/content/";

        private readonly string _dataFile;

        public BlogFeedApi(string dataFile)
        {
            _dataFile = dataFile;
        }

        public static bool IsFeedPath(string path)
        {
            string trimmed = path.TrimEnd('/');
            return trimmed.EndsWith("/feed", StringComparison.OrdinalIgnoreCase)
                || trimmed.EndsWith("/rss", StringComparison.OrdinalIgnoreCase)
                || trimmed.Equals("/feed.xml", StringComparison.OrdinalIgnoreCase)
                || path.StartsWith("/blog/", StringComparison.OrdinalIgnoreCase);
        }

        public ApiResponse Answer(ApiRequest request)
        {
            XDocument feed = LoadFeed(request.BaseUrl);
            string trimmed = request.Path.TrimEnd('/');
            bool isFeed = trimmed.EndsWith("/feed", StringComparison.OrdinalIgnoreCase)
                || trimmed.EndsWith("/rss", StringComparison.OrdinalIgnoreCase)
                || trimmed.Equals("/feed.xml", StringComparison.OrdinalIgnoreCase);
            if (isFeed)
            {
                string xml = feed.Declaration + Environment.NewLine + feed.ToString();
                return ApiResponse.Text(200, xml, "application/rss+xml; charset=UTF-8");
            }

            // A post page: the item whose link has this path.
            XElement item = feed.Descendants("item").FirstOrDefault(i =>
                Uri.TryCreate((string)i.Element("link"), UriKind.Absolute, out Uri link)
                && link.AbsolutePath.TrimEnd('/').Equals(trimmed, StringComparison.OrdinalIgnoreCase));
            if (item == null)
            {
                return ApiResponse.Text(404, "<html><body><h1>Not found</h1></body></html>", "text/html; charset=UTF-8");
            }

            string title = WebUtility.HtmlEncode((string)item.Element("title"));
            // The post page is built from the feed item alone: its encoded title, the pubDate text
            // and the content:encoded markup inserted as it stands.
            string html = $"<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>{title}</title></head>"
                + $"<body><h1>{title}</h1><p>{WebUtility.HtmlEncode((string)item.Element("pubDate"))}</p>"
                + $"{(string)item.Element(ContentModule + "encoded")}</body></html>";
            return ApiResponse.Text(200, html, "text/html; charset=UTF-8");
        }

        private XDocument LoadFeed(string baseUrl)
        {
            XDocument feed = XDocument.Parse(File.ReadAllText(_dataFile).Replace("{base}", baseUrl));
            feed.DescendantNodes().OfType<XComment>().ToList().ForEach(c => c.Remove());

            XElement channel = feed.Root.Element("channel");
            XElement lastBuild = channel.Element("lastBuildDate");
            if (lastBuild == null || !TryParseRfc822(lastBuild.Value, out DateTimeOffset built))
            {
                return feed;
            }

            TimeSpan shift = TimeSpan.FromDays(Math.Max(0, Math.Floor((DateTimeOffset.UtcNow - built).TotalDays)));
            foreach (XElement date in channel.Descendants().Where(e => e.Name.LocalName == "pubDate" || e.Name.LocalName == "lastBuildDate"))
            {
                if (TryParseRfc822(date.Value, out DateTimeOffset value))
                {
                    date.Value = (value + shift).ToUniversalTime().ToString("ddd, dd MMM yyyy HH:mm:ss '+0000'", CultureInfo.InvariantCulture);
                }
            }
            return feed;
        }

        private static bool TryParseRfc822(string text, out DateTimeOffset value)
        {
            // RFC 822 writes the offset as "+0000"; .NET's "zzz" wants "+00:00".
            string trimmed = text.Trim();
            if (trimmed.Length > 5 && (trimmed[^5] == '+' || trimmed[^5] == '-') && trimmed[^4..].All(char.IsDigit))
            {
                trimmed = trimmed[..^2] + ":" + trimmed[^2..];
            }
            return DateTimeOffset.TryParseExact(trimmed, "ddd, dd MMM yyyy HH:mm:ss zzz", CultureInfo.InvariantCulture, DateTimeStyles.None, out value)
                || DateTimeOffset.TryParse(trimmed, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal, out value);
        }
    }
}
