/*
 * Sends topic messages through the Firebase Admin SDK and, on the device side, manages topic
 * subscriptions and turns incoming notification data into a NotificationParamsModel.
 * SendFirebaseNotification creates the default FirebaseApp on first use from service-account JSON,
 * optionally routed through BaseUrlHttpClientFactory. It then posts a data-only message to a
 * topic. Topic names on both ends are enum ToString values and the data keys are FBParamKeysEnum
 * labels, so sender and parser must keep using the same enum members. ParseNotificationParams
 * decides between app and Firebase origin from one key and fills the remaining fields from the
 * same dictionary.
 */
using Google.Apis.Auth.OAuth2;
using FirebaseAdmin;
using FirebaseAdmin.Messaging;
using Plugin.FirebasePushNotification;
using Microsoft.AppCenter.Crashes;
using Shared.Models;
using System.Threading.Tasks;
using System;
using System.Collections.Generic;
using Shared.ExtentionMethods;
using Shared.Enums;

namespace Shared.Services
{
    public class FirebaseNotificationService
    {
        /// <summary>
        /// These are key names for notification payload fields; the sending and parsing code below
        /// uses FBParamKeysEnum labels rather than these constants.
        /// </summary>
        public const string MessageKey = "message";
        public const string DomainTag = "DefaultPushNotificationHandler";
        public const string TextKey = "text";
        public const string SubtitleKey = "subtitle";
        public const string AlertKey = "alert";
        public const string IdKey = "id";
        public const string TagKey = "tag";
        public const string ActionKey = "click_action";
        public const string NotificationCategoryKey = "notification_category";
        public const string UseFullIntentKey = "use_full_intent";
        public const string OnGoingKey = "ongoing";
        public const string SilentKey = "silent";
        public const string ActionNotificationIdKey = "action_notification_id";
        public const string ActionNotificationTagKey = "action_notification_tag";
        public const string ActionIdentifierKey = "action_identifier";
        public const string ColorKey = "color";
        public const string IconKey = "icon";
        public const string LargeIconKey = "large_icon";
        public const string SoundKey = "sound";
        public const string PriorityKey = "priority";
        public const string ChannelIdKey = "channel_id";
        public const string ShowWhenKey = "show_when";
        /// <summary>
        /// This service-account credential JSON is used for the default FirebaseApp whenever
        /// FIREBASE_SERVICE_ACCOUNT_FILE is not set.
        /// </summary>
        public string jsonKey = @"{ ""type"": ""service_account"",
                ""project_id"": ""<PROJECT_ID>"",
                ""private_key_id"": ""<PRIVATE_KEY_ID>"",
                ""private_key"": ""<PRIVATE_KEY>"",
                ""client_email"": ""<CLIENT_EMAIL>"",
                ""client_id"": ""<CLIENT_ID>"",
                ""auth_uri"": ""https://accounts.google.com/o/oauth2/auth"",
                ""token_uri"": ""https://oauth2.googleapis.com/token"",
                ""auth_provider_x509_cert_url"": ""https://www.googleapis.com/oauth2/v1/certs"",
                ""client_x509_cert_url"": ""<CLIENT_X509_CERT_URL>""
            }";

        /// <summary>
        /// Returns the message ID string the server sends back on success, or a plain text note
        /// when the model is null, so callers get a string either way. Send errors are not caught
        /// here.
        /// </summary>
        public async Task<string> SendFirebaseNotification(FirebaseNotificationModel firebaseNotification)
        {
            if (firebaseNotification is null)
            {
                return "firebaseNotification is null";
            }
            // The default app is created once per process. Later calls reuse its credential and
            // HTTP factory, so only the first call reads the environment variables.
            if (FirebaseApp.DefaultInstance is null)
            {
                // FIREBASE_SERVICE_ACCOUNT_FILE and FCM_API_BASE_URL can point the sender at another
                // credential and server, as WEATHER_API_BASE_URL does for the weather.
                string serviceAccountFile = Environment.GetEnvironmentVariable("FIREBASE_SERVICE_ACCOUNT_FILE");
                string fcmApiBaseUrl = Environment.GetEnvironmentVariable("FCM_API_BASE_URL");
                FirebaseApp.Create(new AppOptions
                {
                    Credential = GoogleCredential.FromJson(serviceAccountFile is null ? jsonKey : System.IO.File.ReadAllText(serviceAccountFile)),
                    HttpClientFactory = fcmApiBaseUrl is null ? null : new BaseUrlHttpClientFactory(new Uri(fcmApiBaseUrl)),
                });
            }
            // See documentation on defining a message payload.
            var message = new Message()
            {
                Data = new Dictionary<string, string>(){
                    {FBParamKeysEnum.TitleKey.Label(), firebaseNotification.Title },
                    {FBParamKeysEnum.BodyKey.Label(), firebaseNotification.Body },
                    {FBParamKeysEnum.BigPictureUrlKey.Label(), firebaseNotification.BigPictureUrl },
                    {FBParamKeysEnum.PostUrlKey.Label(), firebaseNotification.PostUrl },
                    },
                FcmOptions = new FcmOptions
                {
                    AnalyticsLabel = "FirebaseNotificationSentPRIVATRA"
                },
                Topic = firebaseNotification.Topic.ToString()
            };

            // Send a message to devices subscribed to the provided topic.
            string response = FirebaseMessaging.DefaultInstance.SendAsync(message).Result;
            // response holds the ID the server assigned to the accepted message.
            return response;
        }
        /// <summary>
        /// The topic name is the enum member's ToString, which matches the Topic string that
        /// SendFirebaseNotification sets. A device subscribed here therefore receives messages sent
        /// with the same member.
        /// </summary>
        public static void SubscribeToFirebaseNotificationTopic(FirbaseNotificationTopicEnum firbaseNotificationTopic)
        {
            CrossFirebasePushNotification.Current.Subscribe(firbaseNotificationTopic.ToString());
        }

        public static void UnsubscribeToFirebaseNotificationTopic(FirbaseNotificationTopicEnum firbaseNotificationTopic)
        {
            CrossFirebasePushNotification.Current.Unsubscribe(firbaseNotificationTopic.ToString());
        }

        public static string[] GetAllSubscribedFirebaseNotificationTopics()
        {
            return CrossFirebasePushNotification.Current.SubscribedTopics;
        }

        /// <summary>
        /// These overloads all delegate to ParseNotificationParams; the event-args versions pass
        /// their Data dictionary.
        /// </summary>
        public static NotificationParamsModel ParseFirbaseNotificationParams(IDictionary<string, object> parameters)
        {
            return ParseNotificationParams(parameters);
        }

        public static NotificationParamsModel ParseFirbaseNotificationParams(FirebasePushNotificationDataEventArgs eventArgs)
        {
            return ParseNotificationParams(eventArgs.Data);
        }

        public static NotificationParamsModel ParseFirbaseNotificationParams(FirebasePushNotificationResponseEventArgs eventArgs)
        {
            return ParseNotificationParams(eventArgs.Data);
        }

        /// <summary>
        /// parameters must not be null, because TryGetValue is called on it directly. Exactly one
        /// of IsAppNotification and IsFBNotification ends up true.
        /// </summary>
        public static NotificationParamsModel ParseNotificationParams(IDictionary<string, object> parameters)
        {
            NotificationParamsModel notificationParams = new NotificationParamsModel();
            // Only the presence of the came-from-app key matters, and its value is ignored. Any
            // dictionary without it, including an empty one, is treated as a Firebase
            // notification.
            if (parameters.TryGetValue($"{FBParamKeysEnum.NotificationCameFromAppKey.Label()}", out var notCameFromApp))
            {
                notificationParams.IsAppNotification = true;
                notificationParams.IsFBNotification = false;
            }
            else
            {
                notificationParams.IsAppNotification = false;
                notificationParams.IsFBNotification = true;
            }

            // Interpolation turns each value into a string, so a key that is present with a null
            // value yields an empty string rather than null.
            if (parameters.TryGetValue($"{FBParamKeysEnum.TitleKey.Label()}", out var title))
            {
                notificationParams.Title = $"{title}";
            }
            else
            {
                // Example: an empty dictionary yields IsFBNotification true and Title set to the
                // app name, with Body, PostUrl, BigPictureUrl and Category left null.
                notificationParams.Title = AppSettings.CurrentAppNameText;
            }

            if (parameters.TryGetValue($"{FBParamKeysEnum.BodyKey.Label()}", out var body))
            {
                notificationParams.Body = $"{body}";
            }

            if (parameters.TryGetValue($"{FBParamKeysEnum.PostUrlKey.Label()}", out var postUrl))
            {
                notificationParams.PostUrl = $"{postUrl}";
            }

            // BigPictureUrl is read only for Firebase-origin data and Category only for app-origin
            // data. The other key is ignored even when present.
            if (notificationParams.IsFBNotification && parameters.TryGetValue($"{FBParamKeysEnum.BigPictureUrlKey.Label()}", out var bigPictureUrl))
            {
                notificationParams.BigPictureUrl = $"{bigPictureUrl}";
            }

            if (notificationParams.IsAppNotification && parameters.TryGetValue($"{FBParamKeysEnum.CategoryKey.Label()}", out var category))
            {
                notificationParams.Category = $"{category}";
            }

            return notificationParams;
        }
    }
    /// <summary>
    /// Sends FirebaseAdmin's requests to another server: scheme, host and port are replaced by
    /// the base URL's, the path and query stay.
    /// </summary>
    class BaseUrlHttpClientFactory : Google.Apis.Http.HttpClientFactory
    {
        readonly Uri baseUrl;

        /// <summary>
        /// baseUrl supplies the scheme, host and port to use. Any path on it is dropped, because
        /// the request's path replaces it when the two are combined.
        /// </summary>
        public BaseUrlHttpClientFactory(Uri baseUrl)
        {
            this.baseUrl = baseUrl;
        }

        protected override System.Net.Http.HttpMessageHandler CreateHandler(Google.Apis.Http.CreateHttpClientArgs args)
        {
            // The base handler still does the actual network work; BaseUrlHandler only rewrites
            // each request's address before passing it on.
            return new BaseUrlHandler(baseUrl) { InnerHandler = base.CreateHandler(args) };
        }

        class BaseUrlHandler : System.Net.Http.DelegatingHandler
        {
            readonly Uri baseUrl;

            public BaseUrlHandler(Uri baseUrl)
            {
                this.baseUrl = baseUrl;
            }

            protected override Task<System.Net.Http.HttpResponseMessage> SendAsync(System.Net.Http.HttpRequestMessage request, System.Threading.CancellationToken cancellationToken)
            {
                // PathAndQuery begins with a slash, so combining replaces the whole base path.
                // Example: a request with path /v1/projects/p/messages:send and a base of scheme
                // http, host h and port 9099 goes to http on host h, port 9099, with that same
                // path and query.
                request.RequestUri = new Uri(baseUrl, request.RequestUri.PathAndQuery);
                return base.SendAsync(request, cancellationToken);
            }
        }
    }
    /// <summary>
    /// Holds the parsed fields of an incoming notification. Body, PostUrl, BigPictureUrl and
    /// Category stay null when their keys are absent, while Title falls back to the app name.
    /// </summary>
    public class NotificationParamsModel
    {
        public string Title { get; set; }
        public string Body { get; set; }
        public string Category { get; set; }
        public string BigPictureUrl { get; set; }
        public string PostUrl { get; set; }
        public bool IsAppNotification { get; set; }
        public bool IsFBNotification { get; set; }
    }
}
