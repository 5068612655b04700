// Stand-in for Xamarin.Essentials.Share: sends an ACTION_SEND intent (in a chooser) to the Android device stand-in, which shows what is shared.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using Android.App;
using Android.Content;

namespace Xamarin.Essentials
{
    public static class Share
    {
        public static Task RequestAsync(ShareTextRequest request)
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            if (string.IsNullOrWhiteSpace(request.Text) && string.IsNullOrWhiteSpace(request.Uri))
            {
                throw new ArgumentException("Both the text and the uri are empty; there is nothing to share.", nameof(request));
            }

            // The shared text is the text followed by the link, each on its own line.
            var parts = new List<string>();
            if (!string.IsNullOrWhiteSpace(request.Text))
            {
                parts.Add(request.Text);
            }
            if (!string.IsNullOrWhiteSpace(request.Uri))
            {
                parts.Add(request.Uri);
            }

            var intent = new Intent(Intent.ActionSend);
            intent.SetType("text/plain");
            intent.PutExtra(Intent.ExtraText, string.Join(Environment.NewLine, parts));
            if (!string.IsNullOrWhiteSpace(request.Subject))
            {
                intent.PutExtra(Intent.ExtraSubject, request.Subject);
            }

            StartChooser(intent, request.Title);
            return Task.CompletedTask;
        }

        public static Task RequestAsync(ShareFileRequest request)
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            if (request.File == null)
            {
                throw new ArgumentException("No file to share.", nameof(request));
            }

            var fullPath = Path.GetFullPath(request.File.FullPath);
            if (!File.Exists(fullPath))
            {
                throw new FileNotFoundException("The file to share does not exist.", fullPath);
            }

            var intent = new Intent(Intent.ActionSend);
            intent.SetType(request.File.ContentType);
            // The file goes out as a file: URI string here, while Xamarin.Essentials copies it to
            // a shareable location and passes a content URI from its file provider, with read
            // permission granted.
            intent.PutExtra(Intent.ExtraStream, new Uri(fullPath).AbsoluteUri);
            if (!string.IsNullOrWhiteSpace(request.Title))
            {
                intent.PutExtra(Intent.ExtraTitle, request.Title);
            }

            StartChooser(intent, request.Title);
            return Task.CompletedTask;
        }

        private static void StartChooser(Intent intent, string title)
        {
            var chooser = Intent.CreateChooser(intent, title ?? string.Empty);
            Application.Context.StartActivity(chooser);
        }
    }

    public class ShareTextRequest
    {
        public string Title { get; set; }

        public string Subject { get; set; }

        public string Text { get; set; }

        public string Uri { get; set; }
    }

    public class ShareFileRequest
    {
        public string Title { get; set; }

        public ShareFile File { get; set; }

        /// <summary>
        /// Where an iPad anchors its share popover; a phone share sheet ignores it.
        /// </summary>
        public Rectangle PresentationSourceBounds { get; set; } = Rectangle.Empty;
    }

    public class ShareFile : FileBase
    {
        public ShareFile(string fullPath)
            : base(fullPath)
        {
        }
    }

    /// <summary>
    /// A file handed to another app (a share sheet or a mail composer): its path, name and content type.
    /// </summary>
    public class FileBase
    {
        public FileBase(string fullPath)
        {
            if (fullPath == null)
            {
                throw new ArgumentNullException(nameof(fullPath));
            }

            FullPath = fullPath;
            FileName = Path.GetFileName(fullPath);
            ContentType = MimeTypes.FromFileName(fullPath);
        }

        public string FullPath { get; }

        public string FileName { get; }

        public string ContentType { get; }
    }
}
