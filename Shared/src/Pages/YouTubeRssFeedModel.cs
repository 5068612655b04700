/*
 * Extends an RSS feed item with YouTube video data, a display-ready publish date, and image, share
 * and notification values that callers set after parsing. Only the embed URL and the date text are
 * computed; they are rebuilt on each read.
 */
using System;
using Microsoft.Toolkit.Parsers.Rss;
using Shared.ExtentionMethods;
using Shared.Models;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Shared.Pages
{
    public class YouTubeRssFeedModel : RssSchema
    {
        #region Properties

        public string VideoId { get; set; }
        /// <summary>
        /// Rebuilt on every read, so it follows later changes to VideoId. A null VideoId gives a
        /// URL ending in "embed/".
        /// </summary>
        public string VideoEmbedUrl => $"https://www.youtube.com/embed/{VideoId}";

        public string DisplayPublishDate
        {
            get
            {
                string displayPublishDate = string.Empty;
                // DateTime.MinValue is treated as "no date", which yields an empty string instead
                // of a formatted year-one date.
                if (this.PublishDate != DateTime.MinValue)
                {
                    // "MMM" uses the current culture's abbreviated month name, e.g. "Mar" for a
                    // March date in English.
                    string monthFormatted = this.PublishDate.ToString("MMM");
                    string dayFormatted = this.PublishDate.Day.DisplayWithSuffix();
                    string year = this.PublishDate.Year.ToString();
                    displayPublishDate = $"{monthFormatted} {dayFormatted}, {year}";
                }
                return displayPublishDate;
            }
        }

        /// <summary>
        /// Starts true for every new item, so post info shows unless a caller turns it off.
        /// </summary>
        public bool ShowPostInfo { get; set; } = true;

        public UriImageSource PostImageSource { get; set; }

        public int PostImageWidth { get; set; }
        public int PostImageHeight { get; set; }

        public ShareTextRequest ShareRequest { get; set; }

        public bool NewPost { get; set; }

        public FirebaseNotificationModel FirebaseNotification { get; set; }

        #endregion
    }
}
