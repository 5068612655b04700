namespace Shared.Services
{
    /// <summary>
    /// The tab a video is shown under. The names are compared with the tab texts, so they must not
    /// change.
    /// </summary>
    public enum YouTubeCategory
    {
        DoNotShowInApp,
        Info,
        Rides,
        Shorts,
    }

    /// <summary>
    /// One playlist video as the videos page uses it.
    /// </summary>
    public class YouTubeVideoData
    {
        public string VideoId { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string ThumbnailUrl { get; set; }
        public YouTubeCategory YouTubeCategory { get; set; }

        /// <summary>
        /// The watch address of the video, used when it is shared.
        /// </summary>
        public string Link => $"https://www.youtube.com/watch?v={VideoId}";
    }

    /// <summary>
    /// One entry of the playlistItems response (JSON).
    /// </summary>
    public class PlaylistItem
    {
        public Snippet Snippet { get; set; }
    }

    public class Snippet
    {
        public string Title { get; set; }
        public string Description { get; set; }
        public Thumbnails Thumbnails { get; set; }
        public ResourceId ResourceId { get; set; }
    }

    public class Thumbnails
    {
        public Thumbnail Default { get; set; }
    }

    public class Thumbnail
    {
        public string Url { get; set; }
    }
}
