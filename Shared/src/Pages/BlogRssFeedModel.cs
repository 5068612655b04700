/*
 * Extends the RSS item schema with a readable publish date and settable view state for a blog
 * post: whether to show post info, image source and size, a share request, a new-post flag and a
 * Firebase notification model.
 */
using Shared.ExtentionMethods;
using Shared.Models;
using Microsoft.Toolkit.Parsers.Rss;
using System;
using Xamarin.Forms;
using Xamarin.Essentials;

namespace Shared.Pages
{
    public class BlogRssFeedModel : RssSchema
    {
        public string DisplayPublishDate
        {
            get
            {
                var displayPublishDate = string.Empty;
                // DateTime.MinValue is treated as no date, so the text stays empty instead of
                // showing year 1.
                if (base.PublishDate != DateTime.MinValue)
                {
                    // "MMM" gives the current culture's abbreviated month name, so a March 2021
                    // date in English yields "Mar", then "Mar <suffixed day>, 2021".
                    var month = base.PublishDate.ToString("MMM");
                    var day = base.PublishDate.Day.DisplayWithSuffix();
                    var year = base.PublishDate.Year.ToString();

                    displayPublishDate = $"{month} {day}, {year}";
                }
                return displayPublishDate;
            }
        }

        /// <summary>
        /// Post info is shown unless a caller sets this to false.
        /// </summary>
        public bool ShowPostInfo { get; set; } = true;
        public UriImageSource PostImageSource { get; set; }
        public int PostImageWidth { get; set; }
        public int PostImageHeight { get; set; }
        public ShareTextRequest ShareRequest { get; set; }
        public bool NewPost { get; set; }
        public FirebaseNotificationModel FirebaseNotification { get; set; }
    }
}
