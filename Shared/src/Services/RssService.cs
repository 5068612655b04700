using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.Toolkit.Parsers.Rss;
using Shared.ExtentionMethods;

namespace Shared.Services
{
    /// <summary>
    /// Reads the blog's RSS feed and remembers which posts the user has seen.
    /// </summary>
    public static class RssService
    {
        static readonly HttpClient httpClient = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

        /// <summary>
        /// The code names no feed address, so it comes from the BLOG_FEED_URL environment variable.
        /// Without it there is no feed, and GetParsedBlogFeed returns null as on any other failure.
        /// </summary>
        static string BlogFeedUrl => Environment.GetEnvironmentVariable("BLOG_FEED_URL");

        /// <summary>
        /// Downloads and parses the whole feed. Returns null when there is no address, the download
        /// fails or the text does not parse.
        /// </summary>
        public static async Task<IEnumerable<RssSchema>> GetParsedBlogFeed()
        {
            var feedUrl = BlogFeedUrl;
            if (string.IsNullOrWhiteSpace(feedUrl))
            {
                return null;
            }

            try
            {
                var feedXml = await httpClient.GetStringAsync(feedUrl);
                return new RssParser().Parse(feedXml)?.ToList();
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Posts not yet viewed and published within the last four months, the same rule that marks
        /// a post "new" on the blog page. Null when the feed could not be read.
        /// </summary>
        public static async Task<IEnumerable<RssSchema>> GetNewPosts()
        {
            var feed = await GetParsedBlogFeed();
            if (feed == null)
            {
                return null;
            }

            var viewedBlogTitles = ViewedBlogTitles;
            var cutOffDate = DateTime.Now.AddMonths(-4);
            return feed.Where(w => !viewedBlogTitles.Contains(w.Title) && w.PublishDate > cutOffDate).ToList();
        }

        /// <summary>
        /// Downloads a post image. Returns null on failure, so a notification can still be built
        /// without its picture.
        /// </summary>
        public static async Task<byte[]> DownloadImageAsync(string imageUrl)
        {
            try
            {
                return await httpClient.GetByteArrayAsync(imageUrl);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Whether the one-off "special" notification for this post has been sent.
        /// </summary>
        public static bool GetSpecialNotificationDelivered(string postTitle)
        {
            return AppSettingsService.GetBool("SpecialNotificationDelivered" + postTitle, false);
        }

        /// <summary>
        /// Titles of the posts the user has seen, stored as one comma-joined string. Each read gives
        /// a new list, so callers change it and assign it back.
        /// </summary>
        public static List<string> ViewedBlogTitles
        {
            get
            {
                string s = AppSettingsService.GetString(nameof(ViewedBlogTitles), "");
                if (string.IsNullOrWhiteSpace(s))
                    return new List<string>();
                return s.SplitCommaEscaped();
            }
            set => AppSettingsService.SetString(nameof(ViewedBlogTitles), value.JoinCommaEscaped());
        }
    }
}
