// Stand-in for Microsoft.Toolkit.Parsers.Rss.RssSchema (Microsoft.Toolkit.Parsers), which the registry does not serve.
using System;
using System.Collections.Generic;

namespace Microsoft.Toolkit.Parsers.Rss
{
    /// <summary>One item of an RSS or Atom feed. As parsed, missing text fields are empty and missing URLs are null.</summary>
    public class RssSchema : SchemaBase
    {
        public string Title { get; set; }

        /// <summary>The item's description or summary as plain text (tags removed, entities decoded).</summary>
        public string Summary { get; set; }

        /// <summary>The item's full content as given (usually HTML): content:encoded or Atom content, else the description.</summary>
        public string Content { get; set; }

        public string ImageUrl { get; set; }

        /// <summary>A second, different image of the item, if it has one.</summary>
        public string ExtraImageUrl { get; set; }

        /// <summary>The item's audio or video enclosure.</summary>
        public string MediaUrl { get; set; }

        /// <summary>The item's link.</summary>
        public string FeedUrl { get; set; }

        public string Author { get; set; }

        /// <summary>Local time; DateTime.MinValue when the item has no readable date.</summary>
        public DateTime PublishDate { get; set; }

        public IEnumerable<string> Categories { get; set; }
    }
}
