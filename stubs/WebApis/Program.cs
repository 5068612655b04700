// Stand-in web server for the outside web APIs the app calls (weather timeline, video playlist items, blog feed, Firebase Cloud Messaging); it listens on 127.0.0.1 only.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;

namespace WebApis
{
    public static class Program
    {
        public static async Task Main(string[] args)
        {
            string port = Environment.GetEnvironmentVariable("WEBAPIS_PORT");
            if (string.IsNullOrWhiteSpace(port))
            {
                port = "5080";
            }

            string dataDir = Environment.GetEnvironmentVariable("WEBAPIS_DATA_DIR");
            if (string.IsNullOrWhiteSpace(dataDir))
            {
                dataDir = Path.Combine(AppContext.BaseDirectory, "data");
            }

            var playlist = new PlaylistItemsApi(Path.Combine(dataDir, "youtube-playlist-items.json"));
            var blog = new BlogFeedApi(Path.Combine(dataDir, "blog-feed.xml"));
            var weather = new WeatherTimelineApi();
            string serviceAccountFile = Environment.GetEnvironmentVariable("WEBAPIS_SERVICE_ACCOUNT_FILE");
            var fcm = new FcmApi(string.IsNullOrWhiteSpace(serviceAccountFile) ? Path.Combine(AppContext.BaseDirectory, "firebase-service-account.json") : serviceAccountFile, $"http://127.0.0.1:{port}");

            var listener = new HttpListener();
            // This serves plain HTTP, while the real services answer over HTTPS.
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            Console.WriteLine($"WebApis listening on http://127.0.0.1:{port}/ (data: {dataDir})");

            while (true)
            {
                HttpListenerContext context = await listener.GetContextAsync();
                _ = Task.Run(() => Handle(context, weather, playlist, blog, fcm));
            }
        }

        private static void Handle(HttpListenerContext context, WeatherTimelineApi weather, PlaylistItemsApi playlist, BlogFeedApi blog, FcmApi fcm)
        {
            ApiResponse response;
            try
            {
                var request = new ApiRequest(context.Request);

                if (request.Path == "/health")
                {
                    response = ApiResponse.Text(200, "ok");
                }
                else if (request.Path.StartsWith(WeatherTimelineApi.PathPrefix, StringComparison.OrdinalIgnoreCase))
                {
                    response = weather.Answer(request);
                }
                else if (request.Path.Equals(PlaylistItemsApi.Path, StringComparison.OrdinalIgnoreCase))
                {
                    response = playlist.Answer(request);
                }
                else if (BlogFeedApi.IsFeedPath(request.Path))
                {
                    response = blog.Answer(request);
                }
                else if (request.Path.StartsWith(PngImage.PathPrefix, StringComparison.OrdinalIgnoreCase))
                {
                    response = PngImage.Answer(request);
                }
                else if (request.Path == FcmApi.TokenPath)
                {
                    response = fcm.Token(request);
                }
                else if (request.Path.StartsWith(FcmApi.ProjectsPrefix, StringComparison.Ordinal))
                {
                    response = fcm.Answer(request);
                }
                else
                {
                    response = ApiResponse.Text(404, "Not found: " + request.Path);
                }
            }
            catch (Exception ex)
            {
                response = ApiResponse.Text(500, ex.Message);
            }

            try
            {
                context.Response.StatusCode = response.StatusCode;
                context.Response.ContentType = response.ContentType;
                context.Response.ContentLength64 = response.Body.Length;
                context.Response.OutputStream.Write(response.Body, 0, response.Body.Length);
                context.Response.OutputStream.Close();
                Console.WriteLine($"{context.Request.HttpMethod} {context.Request.RawUrl} -> {response.StatusCode}");
            }
            catch (Exception ex)
            {
                Console.WriteLine($"{context.Request.RawUrl}: could not answer: {ex.Message}");
            }
        }
    }

    /// <summary>
    /// The parts of a request the APIs look at. Path segments stay encoded so an encoded "," or
    /// "/" in a location is not taken for a separator; the query is decoded.
    /// </summary>
    public class ApiRequest
    {
        public ApiRequest(HttpListenerRequest request)
        {
            string rawUrl = request.RawUrl ?? "/";
            int queryStart = rawUrl.IndexOf('?');
            Path = queryStart < 0 ? rawUrl : rawUrl.Substring(0, queryStart);
            Query = System.Web.HttpUtility.ParseQueryString(queryStart < 0 ? "" : rawUrl.Substring(queryStart + 1));
            BaseUrl = $"http://{request.Headers["Host"] ?? request.Url.Authority}";
            Method = request.HttpMethod;
            Authorization = request.Headers["Authorization"];
            using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
            {
                Body = reader.ReadToEnd();
            }
        }

        public string Path { get; }
        public System.Collections.Specialized.NameValueCollection Query { get; }
        public string BaseUrl { get; }
        public string Method { get; }
        public string Authorization { get; }
        public string Body { get; }
    }

    public class ApiResponse
    {
        public int StatusCode { get; set; }
        public string ContentType { get; set; }
        public byte[] Body { get; set; }

        public static ApiResponse Text(int statusCode, string text, string contentType = "text/plain; charset=utf-8")
        {
            return new ApiResponse { StatusCode = statusCode, ContentType = contentType, Body = Encoding.UTF8.GetBytes(text) };
        }
    }
}
