// Stand-in for the video playlist items API (/youtube/v3/playlistItems): answers the playlistItems list format from data/youtube-playlist-items.json.
using System;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;

namespace WebApis
{
    /// <summary>
    /// Serves the items of the requested playlist from the data file (its "items" array, each item
    /// carrying snippet.playlistId), in position order, one page of at most maxResults (default 5,
    /// at most 50) with nextPageToken/pageToken paging. "{base}" in the file becomes this
    /// server's address, so thumbnails load from here.
    /// </summary>
    public class PlaylistItemsApi
    {
        public const string Path = "/youtube/v3/playlistItems";

        private readonly string _dataFile;

        public PlaylistItemsApi(string dataFile)
        {
            _dataFile = dataFile;
        }

        public ApiResponse Answer(ApiRequest request)
        {
            // Any non-blank key is accepted, while the YouTube Data API checks that the key is
            // valid.
            if (string.IsNullOrWhiteSpace(request.Query["key"]))
            {
                return Error(403, "forbidden", "The request is missing a valid API key.");
            }
            string part = request.Query["part"];
            if (string.IsNullOrWhiteSpace(part))
            {
                return Error(400, "required", "Required parameter: part");
            }
            string playlistId = request.Query["playlistId"];
            if (string.IsNullOrWhiteSpace(playlistId))
            {
                return Error(400, "playlistIdRequired", "No filter selected. Expected one of: id, playlistId");
            }

            int maxResults = 5;
            if (int.TryParse(request.Query["maxResults"], out int requested))
            {
                maxResults = Math.Clamp(requested, 0, 50);
            }
            int start = 0;
            string pageToken = request.Query["pageToken"];
            if (!string.IsNullOrEmpty(pageToken) && (!pageToken.StartsWith("PT") || !int.TryParse(pageToken.Substring(2), out start)))
            {
                return Error(400, "invalidPageToken", "The request specifies an invalid page token.");
            }

            JsonNode data = JsonNode.Parse(File.ReadAllText(_dataFile).Replace("{base}", request.BaseUrl));
            var items = data["items"].AsArray()
                .Where(i => (string)i["snippet"]?["playlistId"] == playlistId)
                .OrderBy(i => (int?)i["snippet"]?["position"] ?? 0)
                .ToList();
            // A playlist with no items in the file gives 404 here, while the real API answers an
            // existing empty playlist with an empty items list.
            if (items.Count == 0)
            {
                return Error(404, "playlistNotFound", "The playlist identified with the request's playlistId parameter cannot be found.");
            }

            // Only contentDetails is dropped when it is not asked for. The snippet and every other
            // field of an item stay whatever part names, while the real API returns just the
            // listed parts.
            bool withContentDetails = part.Split(',').Contains("contentDetails");
            var page = new JsonArray();
            foreach (JsonNode item in items.Skip(start).Take(maxResults))
            {
                JsonNode copy = item.DeepClone();
                if (!withContentDetails)
                {
                    copy.AsObject().Remove("contentDetails");
                }
                page.Add(copy);
            }

            var answer = new JsonObject
            {
                ["kind"] = "youtube#playlistItemListResponse",
                ["etag"] = "stand-in-" + Noise.Hash(playlistId + "|" + start + "|" + maxResults).ToString("x8"),
            };
            if (start + maxResults < items.Count)
            {
                answer["nextPageToken"] = "PT" + (start + maxResults);
            }
            if (start > 0)
            {
                answer["prevPageToken"] = "PT" + Math.Max(0, start - maxResults);
            }
            answer["items"] = page;
            answer["pageInfo"] = new JsonObject
            {
                ["totalResults"] = items.Count,
                ["resultsPerPage"] = maxResults,
            };
            return ApiResponse.Text(200, answer.ToJsonString(), "application/json; charset=UTF-8");
        }

        private static ApiResponse Error(int code, string reason, string message)
        {
            var error = new JsonObject
            {
                ["error"] = new JsonObject
                {
                    ["code"] = code,
                    ["message"] = message,
                    ["errors"] = new JsonArray(new JsonObject
                    {
                        ["message"] = message,
                        ["domain"] = "youtube.playlistItem",
                        ["reason"] = reason,
                    }),
                },
            };
            return ApiResponse.Text(code, error.ToJsonString(), "application/json; charset=UTF-8");
        }
    }
}
