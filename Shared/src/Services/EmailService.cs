/*
 * Opens the device's mail composer, prefilled for feedback or for sharing a PDF. The fixed-purpose
 * senders each build a subject with BuildAppSpecificSubject, which adds the app name, platform and
 * version and uses WrapInParentheses to mark free or beta builds. They then pass that subject to
 * SendEmail with an empty body and one fixed recipient. SendEmailWithAttachment records the PDF
 * settings as an analytics event and opens the composer with the file attached and no recipients.
 * Both compose methods catch every exception and report it with the serialized message, so callers
 * never see a failure.
 */
using System;
using System.Collections.Generic;
using Xamarin.Essentials;
using System.Threading.Tasks;
using Xamarin.Forms;
using Newtonsoft.Json;
using Microsoft.AppCenter.Analytics;
using FFImageLoading;
using Microsoft.AppCenter.Crashes;
using Shared.Models;

namespace Shared.Services
{
    public static class EmailService
    {
        /// <summary>
        /// Each Send...Email method below differs only in the subject label it passes to
        /// BuildAppSpecificSubject; the recipient and the empty body are the same.
        /// </summary>
        public static async Task SendContactDeveloperEmail()
        {
            await SendEmail(BuildAppSpecificSubject("Contact Developer"), "", new List<string>() { "feedback@developer.example" });
        }
        public static async Task SendContactMeEmail()
        {
            await SendEmail(BuildAppSpecificSubject("Contact Me"), "", new List<string>() { "feedback@developer.example" });
        }
        public static async Task SendAskAQuestionEmail()
        {
            await SendEmail(BuildAppSpecificSubject("Question"), "", new List<string>() { "feedback@developer.example" });
        }
        public static async Task SendAppHelpEmail()
        {
            await SendEmail(BuildAppSpecificSubject("App Help"), "", new List<string>() { "feedback@developer.example" });
        }
        public static async Task SendRequestAFeatureEmail()
        {
            await SendEmail(BuildAppSpecificSubject("Feature"), "", new List<string>() { "feedback@developer.example" });
        }
        public static async Task SendReportABugEmail()
        {
            await SendEmail(BuildAppSpecificSubject("Bug"), "", new List<string>() { "feedback@developer.example" });
        }
        public static async Task SendTriviaContactDeveloperEmail()
        {
            await SendEmail(BuildAppSpecificSubject("Trivia Contact Developer"), "", new List<string>() { "feedback@developer.example" });
        }
        public static async Task SendTriviaAppHelpEmail()
        {
            await SendEmail(BuildAppSpecificSubject("Trivia App Help"), "", new List<string>() { "feedback@developer.example" });
        }
        /// <summary>
        /// Builds the app name followed by the wrapped label, platform and version. With label Bug,
        /// platform Android and version text V, a full non-beta app gives "N (Bug Android V)" and a
        /// free beta app gives "N ((Bug Android V))(Beta)", where N is CurrentAppNameText.
        /// </summary>
        private static string BuildAppSpecificSubject(string subjectText)
        {
            return $"{AppSettings.CurrentAppNameText} {WrapInParentheses($"{subjectText} {Device.RuntimePlatform} {AppSettings.ApplicationApkVersionNameText}")}";
        }
        public static async Task SendEmail(string subject, string body, List<string> recipients)
        {
            // The message is created outside the try so both catch blocks can serialize whatever
            // fields were set before the failure.
            EmailMessage message = new EmailMessage();

            try
            {
                message.Subject = subject;
                message.Body = body;
                message.To = recipients;
                message.BodyFormat = EmailBodyFormat.PlainText;
                // This only opens the platform composer; the user still edits the message and
                // decides whether to send it.
                await Xamarin.Essentials.Email.ComposeAsync(message);
            }
            catch (FeatureNotSupportedException fbsEx)
            {
                Dictionary<string, string> props = new Dictionary<string, string>
                {
                   { "Message", JsonConvert.SerializeObject(message) }
                };
                Crashes.TrackError(fbsEx, props);
            }
            catch (Exception ex)
            {
                Dictionary<string, string> props = new Dictionary<string, string>
                {
                   { "Message", JsonConvert.SerializeObject(message) }
                };
                Crashes.TrackError(ex, props);
            }
        }
        private static string WrapInParentheses(string stringToWrap)
        {
            // Free builds get doubled parentheses and joined beta testers get a (Beta) suffix, so
            // the build type shows in the subject. Both flags are read from AppSettings each time
            // a subject is built.
            string beta = AppSettings.JoinedBeta ? "(Beta)" : "";
            string openParen = AppSettings.FullApp ? "(" : "((";
            string closeParen = AppSettings.FullApp ? ")" : "))";
            return $"{openParen}{stringToWrap}{closeParen}{beta}";
        }
        public static async Task SendEmailWithAttachment(string subject, string body, string pdfFilePath)
        {
            var parameters = new Dictionary<string, string>{
                { "BlankCheckboxesCount", PdfSettings.BlankCheckboxesCount.ToString() },
                { "PdfFileName", PdfSettings.PdfFileName },
                { "PlaceEachListOnSeparatePages", PdfSettings.PlaceEachListOnSeparatePages.ToString() }
            };
            // The event is sent before the composer opens, so it is recorded even when composing
            // fails or the user cancels.
            Analytics.TrackEvent("PDF Sent", parameters);

            EmailMessage message = new EmailMessage();

            try
            {
                message.Subject = subject;
                message.Body = body;
                message.BodyFormat = EmailBodyFormat.PlainText;
                // The PDF is attached by path. No To list is set, so the user chooses the
                // recipients in the composer.
                message.Attachments.Add(new EmailAttachment(pdfFilePath));
                await Xamarin.Essentials.Email.ComposeAsync(message);
            }
            catch (FeatureNotSupportedException fbsEx)
            {
                Dictionary<string, string> props = new Dictionary<string, string>
                {
                   { "Message", JsonConvert.SerializeObject(message) }
                };
                Crashes.TrackError(fbsEx, props);
            }
            catch (Exception ex)
            {
                Dictionary<string, string> props = new Dictionary<string, string>
                        {
                           { "Message", JsonConvert.SerializeObject(message) }
                        };
                Crashes.TrackError(ex, props);
            }
        }
    }
}
