// Stand-in for Xamarin.Essentials.Email: composes a mail as an ACTION_SENDTO/ACTION_SEND intent on the Android device stand-in, which shows the draft.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;

namespace Xamarin.Essentials
{
    public static class Email
    {
        // Android's Intent.EXTRA_HTML_TEXT: the body as HTML beside the plain text.
        private const string ExtraHtmlText = "android.intent.extra.HTML_TEXT";

        /// <summary>
        /// Without attachments the draft goes to a mail app through a mailto: ACTION_SENDTO;
        /// with attachments it is an ACTION_SEND of type message/rfc822 carrying the files.
        /// </summary>
        public static Task ComposeAsync(EmailMessage message)
        {
            if (message == null)
            {
                throw new ArgumentNullException(nameof(message));
            }

            var attachments = (message.Attachments ?? new List<EmailAttachment>())
                .Where(a => a != null)
                .Select(a => Path.GetFullPath(a.FullPath))
                .ToList();
            foreach (var path in attachments)
            {
                if (!File.Exists(path))
                {
                    throw new FileNotFoundException("The file to attach does not exist.", path);
                }
            }

            Intent intent;
            if (attachments.Count == 0)
            {
                intent = new Intent(Intent.ActionSendto, Android.Net.Uri.Parse("mailto:"));
            }
            else
            {
                // Any attachment count above zero uses ACTION_SEND with file: URI strings here,
                // while Xamarin.Essentials uses ACTION_SEND_MULTIPLE for several files and passes
                // content URIs from its file provider.
                intent = new Intent(Intent.ActionSend);
                intent.SetType("message/rfc822");
                if (attachments.Count == 1)
                {
                    intent.PutExtra(Intent.ExtraStream, new Uri(attachments[0]).AbsoluteUri);
                }
                else
                {
                    intent.PutExtra(Intent.ExtraStream, attachments.Select(p => new Uri(p).AbsoluteUri).ToArray());
                }
            }

            var recipients = (message.To ?? new List<string>()).Where(r => !string.IsNullOrWhiteSpace(r)).ToArray();
            if (recipients.Length > 0)
            {
                intent.PutExtra(Intent.ExtraEmail, recipients);
            }
            if (!string.IsNullOrEmpty(message.Subject))
            {
                intent.PutExtra(Intent.ExtraSubject, message.Subject);
            }
            if (!string.IsNullOrEmpty(message.Body))
            {
                intent.PutExtra(Intent.ExtraText, message.Body);
                if (message.BodyFormat == EmailBodyFormat.Html)
                {
                    intent.PutExtra(ExtraHtmlText, message.Body);
                }
            }

            // No check is made that a mail app exists, unlike Xamarin.Essentials, which throws
            // FeatureNotSupportedException when nothing can compose mail.
            Application.Context.StartActivity(intent);
            return Task.CompletedTask;
        }
    }

    public enum EmailBodyFormat
    {
        PlainText,
        Html
    }

    public class EmailMessage
    {
        public string Subject { get; set; }

        public string Body { get; set; }

        public EmailBodyFormat BodyFormat { get; set; }

        public List<string> To { get; set; } = new List<string>();

        public List<EmailAttachment> Attachments { get; set; } = new List<EmailAttachment>();
    }

    public class EmailAttachment : FileBase
    {
        public EmailAttachment(string fullPath)
            : base(fullPath)
        {
        }
    }
}
