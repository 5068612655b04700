/*
 * Fetches the items of one YouTube playlist with a single HTTP request, deserializes the JSON into
 * the response classes below, and tags each video with a category picked from keywords in its
 * description. Errors never propagate to the caller: a failed status or an exception just yields
 * whatever entries were already collected. A static property stores viewed video ids as one
 * comma-joined app setting, and the AddRangeUnique extension merges new ids into that list and
 * writes it back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Shared.Services
{
    public class YouTubeApiService
    {

        /// <summary>
        /// https://www.googleapis.com/youtube/v3/playlistItems?part=snippet&maxResults=50&playlistId=YOUR_PLAYLIST_ID
        /// </summary>
        public async Task<IEnumerable<YouTubeVideoData>> GetYouTubeApiResults()
        {
            // When YOUTUBE_API_BASE_URL is set, it replaces only the host part; the path and query
            // are appended unchanged.
            var apiUrl = (Environment.GetEnvironmentVariable("YOUTUBE_API_BASE_URL") ?? "https://www.googleapis.com") + "/youtube/v3/playlistItems?part=snippet&maxResults=50&playlistId=YOUR_PLAYLIST_ID&key=YOUR_YOUTUBE_API_KEY";
            var httpClient = new HttpClient();
            var youTubeRssEntries = new List<YouTubeVideoData>();

            try
            {
                var response = await httpClient.GetAsync(apiUrl);
                // A non-success status skips parsing, so the caller gets an empty list rather than
                // an error.
                if (response.IsSuccessStatusCode)
                {
                    var jsonResult = await response.Content.ReadAsStringAsync();
                    var deserializedObject = JsonConvert.DeserializeObject<PlaylistItemListResponse>(jsonResult);

                    foreach (var item in deserializedObject.Items)
                    {
                        var youtubeCategory = YouTubeCategory.DoNotShowInApp;

                        // The checks run in this order and the first match wins, so a description
                        // containing both "Informational" and "Ride Video" is filed as Info.
                        // Matching is a case-sensitive substring search.
                        if (item.Snippet.Description.Contains("Informational"))
                        {
                            youtubeCategory = YouTubeCategory.Info;
                        }
                        else if(item.Snippet.Description.Contains("Ride Video"))
                        {
                            youtubeCategory = YouTubeCategory.Rides;
                        }
                        else if (item.Snippet.Description.Contains("Short"))
                        {
                            youtubeCategory = YouTubeCategory.Shorts;
                        }
                        else
                        {
                            youtubeCategory = YouTubeCategory.DoNotShowInApp;
                        }

                        // Every item is added, including DoNotShowInApp ones, so filtering by
                        // category is left to the caller.
                        youTubeRssEntries.Add(new YouTubeVideoData
                        {
                            Description = item.Snippet.Description,
                            ThumbnailUrl = item.Snippet.Thumbnails.Default.Url,
                            Title = item.Snippet.Title,
                            VideoId = item.Snippet.ResourceId.VideoId,
                            YouTubeCategory = youtubeCategory
                        });
                    }
                }
            }
            catch (Exception e)
            {
                // Entries added before the exception stay in the list and are still returned.
                System.Console.WriteLine($"An error occurred: {e.Message}");
            }
            finally
            {
                httpClient.Dispose();
            }
            return youTubeRssEntries;
        }

        public static List<string> ViewedYouTubeVideoIds
        {
            get
            {
                // An unset or empty setting splits into a list holding one empty string, not an
                // empty list.
                var viewedIds = AppSettingsService.GetString("ViewedYouTubeVideoIds", "").Split(',').ToList();
                return viewedIds;
            }
            set
            {
                AppSettingsService.SetString("ViewedYouTubeVideoIds", string.Join(",", value));
            }
        }
    }

    public static class YouTubeApiServiceExtensions
    {
        /// <summary>
        /// Appends only ids not already present and keeps the existing order. A duplicate inside
        /// videoIds is added once, because Contains finds its first copy; for example, ["a"] merged
        /// with ["b","a","b"] gives ["a","b"].
        /// </summary>
        public static void AddRangeUnique(this List<string> viewedYouTubeVideoIds, List<string> videoIds)
        {
            foreach (var videoId in videoIds)
            {
                if (!viewedYouTubeVideoIds.Contains(videoId))
                {
                    viewedYouTubeVideoIds.Add(videoId);
                }
            }

            // Assigning through the setter persists the merged list, and the caller's list has
            // also been changed in place.
            YouTubeApiService.ViewedYouTubeVideoIds = viewedYouTubeVideoIds;
        }
    }

    /// <summary>
    /// These properties mirror the playlistItems JSON, and Newtonsoft matches their names to the
    /// JSON keys without regard to case.
    /// </summary>
    public class PlaylistItemListResponse
    {
        public string Kind { get; set; }
        public string Etag { get; set; }
        public List<PlaylistItem> Items { get; set; }
        public PageInfo PageInfo { get; set; }
    }

    public class ResourceId
    {
        public string Kind { get; set; }
        public string VideoId { get; set; }
    }

    public class PageInfo
    {
        public int TotalResults { get; set; }
        public int ResultsPerPage { get; set; }
    }
}
