/*
 * Builds the in-app notification list for the current app type and picks at most one notification
 * to show now. GetNotificationList assembles per-app items plus items shared by every app.
 * CheckForNotifications then searches the categories in a fixed order: remind-me-later, regular
 * notifications, release news after 15:00, stored blog posts, then free-version items. A single
 * check shares two instance flags: once any item fails its hours check, every later search in that
 * check stops, and a reminder still in the future blocks every other category. Delivered flags,
 * delivered dates, reminder times and blog-post JSON are kept in app settings under a key prefix
 * plus the notification name. Feed posts are converted and stored by
 * ConvertNewBlogPostsToNotifications, then read back, pruned once viewed, and offered by
 * GetNewBlogPostNotifications.
 */
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Microsoft.Toolkit.Parsers.Rss;
using Newtonsoft.Json;
using Shared.Enums;
using Shared.ExtentionMethods;
using Shared.Interfaces;
using Shared.Models;
using Shared.Notifications;
using Shared.Notifications.DWorldNotifications.AppReleaseNews;
using Shared.Notifications.DWorldNotifications.BlogNews;
using Shared.Notifications.DWorldNotifications.Both;
using Shared.Notifications.DWorldNotifications.OffSite;
using Shared.Notifications.DWorldNotifications.OnSite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Shared.Services
{
    /// <summary>
    /// Nearly all members are static; an instance exists only to carry the two per-check flags
    /// below, and CheckForNotificationsNow makes a fresh instance for each call.
    /// </summary>
    public class NotificationAppService
    {
        private static readonly string TAG = $"X:{nameof(NotificationAppService)}";
        /// <summary>
        /// Stays true until an item's ValidHours check fails during the current check, after which
        /// each Find method stops at once. The field starts false, so CheckForNotifications must
        /// set it to true before any search runs.
        /// </summary>
        bool _validTimeOfDay;
        /// <summary>
        /// Set when the first remind-me-later item still has a reminder time ahead of now; while it
        /// is set, CheckIfTimeToSendNotification skips every other category and returns null.
        /// </summary>
        bool _futureRemindMeLaterExist;

        /// <summary>
        /// The list is rebuilt on every call. An app type with no matching case keeps the starting
        /// empty list, and only the shared items added after the switch apply to it.
        /// </summary>
        public static IList<INotification> GetNotificationList(string renderNotificationName = null)
        {
            var notifications = new List<INotification>();

            switch (AppSettings.CurrentAppNameEnum)
            {
                case AppNameEnum.CountdownToTheMouse:
                    notifications = GetDisneyCountdownNotifications();
                    break;
                case AppNameEnum.CountdownToTheBeach:
                    notifications = GetBeachCountdownNotifications();
                    break;
                case AppNameEnum.CountdownToTheMouseDisneyland:
                    notifications = GetDisneylandCountdownNotifications();
                    break;
                case AppNameEnum.UniversalStudiosCountdown:
                    notifications = GetUniversalStudiosCountdownNotifications();
                    break;
                case AppNameEnum.CountdownToTheCruise:
                    notifications = GetCruiseCountdownNotifications();
                    break;
                case AppNameEnum.CountItDown:
                    notifications = GetCountItDownNotifications();
                    break;
                case AppNameEnum.CountdownToTheWedding:
                    notifications = GetCountdownToTheWeddingNotifications();
                    break;
                case AppNameEnum.DisneyTrivia:
                    notifications = GetDisneyTriviaNotifications();
                    break;
                case AppNameEnum.BirthdayCountdown:
                    notifications = GetBirthdayCountdownNotifications();
                    break;
                case AppNameEnum.CountdownWidgetAndMore:
                    notifications = GetCountdownWidgetAndMoreNotifications();
                    break;
                case AppNameEnum.DisCruiseCountdown:
                    notifications = GetDisCruiseCountdownNotifications();
                    break;
                case AppNameEnum.HolidayCountdown:
                    notifications = GetHolidayCountdownNotifications();
                    break;
                case AppNameEnum.NewYearCountdown:
                    notifications = GetNewYearCountdownNotifications();
                    break;
                case AppNameEnum.RetirementCountdown:
                    notifications = GetRetirementCountdownNotifications();
                    break;
                case AppNameEnum.VacationCountdown:
                    notifications = GetVacationCountdownNotifications();
                    break;
                case AppNameEnum.ChristmasCountdown:
                    notifications = GetChristmasCountdownNotifications();
                    break;
            }

            // Beta testers get the beta update item whatever app type is running.
            if (AppSettings.JoinedBeta)
            {
                notifications.Add(new Notifications.DWorldNotifications.AppReleaseNews.BetaUpdate03222023());
            }

            // The free-version unlock offer is added only when the app is not the full version and
            // the platform is anything other than iOS.
            if (!AppSettings.FullApp && Device.RuntimePlatform != Device.iOS)
            {
                notifications.Add(new Notifications.DWorldNotifications.FreeNotification.UnlockSlideshowAndPhotos());
            }

            // Stays in the list until the mini widget menu entry has been visited once.
            if (!MainPageMenuService.GetAlreadyVisited(MainPageMenuEnum.ShareMiniWidget))
            {
                notifications.Add(new Notifications.DWorldNotifications.AppReleaseNews.NewFeatureMiniWidgets());
            }

            // Stays in the list until the user has printed a PDF at least once.
            if (!PdfSettings.UserHasUsedPrintPdf)
            {
                notifications.Add(new NewFeaturePrintableLists());
            }

            // The vote reminder needs both conditions: the user has not voted, and today has
            // reached the stored next-send date. Both sides use Date, so the time of day plays no
            // part.
            if (AppSettings.VotedForNextNewFeature == false)
            {
                if (DateTime.Now.Date >= AppSettings.NextDateToSendVotedForFeature.Date)
                {
                    notifications.Add(new HaveYouVotedYet());
                }
            }

            // Added on every call for every app type, so the list is never empty when no name
            // filter is given.
            notifications.Add(new YourVotesHaveBeenHeardWeather());

            // A name filter keeps only items whose NameId matches exactly. An unknown name returns
            // an empty list, not null.
            if (renderNotificationName != null)
            {
                return notifications.Where(a => a.NameId == renderNotificationName).ToList();
            }

            return notifications;
        }

        /// <summary>
        /// Disney World Countdown Notifications
        /// </summary>
        /// <returns></returns>
        static List<INotification> GetDisneyCountdownNotifications()
        {
            // This is the base list for the CountdownToTheMouse app. It holds both on-site and
            // off-site variants, and the owner filter at the end removes whichever set does not
            // apply.
            var notifications = new List<INotification>
            {
                new DisneyDiningReservations(),
                new DisneyDiningReservations180(),
                new DisneyDiningReservations181(),
                new Shared.Notifications.DWorldNotifications.OffSite.DisneyDiningReservations180OffSite(),
                new Shared.Notifications.DWorldNotifications.OffSite.DisneyDiningReservations181OffSite(),
                new DisneyDining(),
                new CustomizeMagicBands(),
                new CustomizeMagicBands11(),
                new CustomizeMagicBandsDayBefore(),
                new TipMagicBandsOffSite(),
                new ExciteYourGoingToDisney(),
                new ExciteOnlyOneDayLeft(),
                new TipMyDisneyExperienceBoth(),
                new OnlineCheckIn(),
                new DisneyPhotoPass()
            };

            // Added only for users whose download date falls inside a fixed window that includes
            // both ends (>= and <=).
            if (AppSettings.AppDownloadDate >= DateTime.ParseExact($"06/05/2021", "MM/dd/yyyy", null) && AppSettings.AppDownloadDate <= DateTime.ParseExact($"01/08/2024", "MM/dd/yyyy", null))
            {
                notifications.Add(new DisneyParkPass());
            }

            if (!MainPageMenuService.GetAlreadyVisited(MainPageMenuEnum.Trivia))
            {
                notifications.Add(new NewFeatureTrivia());
            }

            // The three-day trivia reminder is always added. The zero-day reminder below is added
            // only on the last day.
            notifications.Add(new TriviaReminderThreeDays());

            if (AppSettings.DaysLeft == 0)
            {
                // The hour check compares whole hours only. For example, with a quiet-hours finish
                // of 9:30, Hours is 9, so the item is added while the current hour is 10 or
                // earlier and dropped from 11:00 on.
                if (AppSettings.NoNotifyFinish.Hours + 1 >= DateTime.Now.Hour)
                {
                    notifications.Add(new TriviaReminderZeroDays());
                }
            }

            if (!AppSettings.FullApp && AppSettings.IsAndroid)
            {
                notifications.Add(new GetAppForFreeYouTubeAndInstagram());
            }

            // The videos page item needs both an unvisited Videos menu entry and a download date
            // before a fixed cutoff.
            if (!MainPageMenuService.GetAlreadyVisited(MainPageMenuEnum.Videos) && AppSettings.AppDownloadDate < DateTime.ParseExact($"08/11/2023", "MM/dd/yyyy", null))
            {
                notifications.Add(new NewVideosPage());
            }

            // Free-version users who installed before the cutoff see the notifications-now-free
            // item each time the list is built. The conversion inside runs only once.
            if (!AppSettings.FullApp && AppSettings.AppDownloadDate < DateTime.ParseExact($"10/16/2021", "MM/dd/yyyy", null))
            {
                notifications.Add(new NotificationsNowFree());

                if (!AppSettings.ConvertedToFreeNotifications)
                {
                    // The flag is set before the calls below. CheckForPastDueNotifications
                    // rebuilds this same list through GetPastNotifications, and the flag stops
                    // that rebuild from running this block again.
                    AppSettings.ConvertedToFreeNotifications = true;

                    // Analytics is started here so the event tracked below can be sent even when
                    // the list is built outside normal app start-up.
                    AppCenter.Start($"android={AppSettings.AppCenterSecretAndroid};ios={AppSettings.AppCenterSecretIos}",
                       typeof(Analytics), typeof(Crashes));

                    // Turning notifications on and then marking past-due items as delivered keeps
                    // the user from receiving every older notification at once.
                    AppSettings.SendNotifications = true;
                    CheckForPastDueNotifications();
                    Analytics.TrackEvent($"Turn on Notifications for free");
                }
            }

            // Items owned by Both are never removed. With the hotel setting on, off-site items are
            // dropped; with it off, on-site items are dropped.
            if (AppSettings.DisneyHotel)
            {
                notifications = notifications.Where(w => w.NotificationOwner != NotificationOwnerEnum.OffSite).ToList();
            }
            else
            {
                notifications = notifications.Where(w => w.NotificationOwner != NotificationOwnerEnum.OnSite).ToList();
            }

            return notifications;
        }

        /// <summary>
        /// Beach Countdown Notifications
        /// </summary>
        /// <returns></returns>
        static List<INotification> GetBeachCountdownNotifications()
        {
            //Add notifications
            //App Release notification on 11/10/2022
            var notifications = new List<INotification>();

            //Last updated release date
            if (AppSettings.AppDownloadDate < DateTime.ParseExact($"11/10/2022", "MM/dd/yyyy", null))
            {
                // Only installs from before the release cutoff get this item; later installs get
                // an empty list.
                notifications.Add(new AddedPicsBeach10252022());
            }

            return notifications;
        }

        /// <summary>
        /// Cruise Notifications
        /// </summary>
        /// <returns></returns>
        static List<INotification> GetCruiseCountdownNotifications()
        {
            // Returns an empty list, so this app type shows only the shared items added in
            // GetNotificationList. The same holds for the other empty builders below.
            var notifications = new List<INotification>();

            return notifications;
        }

        /// <summary>
        /// Count It Down Notifications
        /// </summary>
        /// <returns></returns>
        static List<INotification> GetCountItDownNotifications()
        {
            // Empty list; only the shared items apply for this app type.
            var notifications = new List<INotification>();

            return notifications;
        }

        /// <summary>
        /// Wedding Notifications
        /// </summary>
        /// <returns></returns>
        static List<INotification> GetCountdownToTheWeddingNotifications()
        {
            // Empty list; only the shared items apply for this app type.
            var notifications = new List<INotification>();

            return notifications;
        }

        /// <summary>
        /// Disney Trivia Notifications
        /// </summary>
        /// <returns></returns>
        static List<INotification> GetDisneyTriviaNotifications()
        {
            var notifications = new List<INotification>();

            return notifications;
        }

        /// <summary>
        /// Birthday Countdown Notifications
        /// </summary>
        /// <returns></returns>
        static List<INotification> GetBirthdayCountdownNotifications()
        {
            var notifications = new List<INotification>();

            return notifications;
        }

        /// <summary>
        /// Mini Widget Notifications
        /// </summary>
        /// <returns></returns>
        static List<INotification> GetCountdownWidgetAndMoreNotifications()
        {
            var notifications = new List<INotification>();

            return notifications;
        }

        /// <summary>
        /// Disney Cruise Countdown Notifications
        /// </summary>
        /// <returns></returns>
        static List<INotification> GetDisCruiseCountdownNotifications()
        {
            var notifications = new List<INotification>();

            return notifications;
        }

        /// <summary>
        /// Holiday Countdown Notifications
        /// </summary>
        /// <returns></returns>
        static List<INotification> GetHolidayCountdownNotifications()
        {
            var notifications = new List<INotification>();

            return notifications;
        }

        /// <summary>
        /// New Year Countdown Notifications
        /// </summary>
        /// <returns></returns>
        static List<INotification> GetNewYearCountdownNotifications()
        {
            var notifications = new List<INotification>();

            return notifications;
        }


        /// <summary>
        /// Retirement Countdown Notifications
        /// </summary>
        /// <returns></returns>
        static List<INotification> GetRetirementCountdownNotifications()
        {
            var notifications = new List<INotification>();

            return notifications;
        }

        /// <summary>
        /// Vacation Countdown Notifications
        /// </summary>
        /// <returns></returns>
        static List<INotification> GetVacationCountdownNotifications()
        {
            var notifications = new List<INotification>();

            return notifications;
        }

        /// <summary>
        /// Christmas Countdown Notifications
        /// </summary>
        /// <returns></returns>
        static List<INotification> GetChristmasCountdownNotifications()
        {
            var notifications = new List<INotification>();

            return notifications;
        }

        /// <summary>
        /// Disneyland Countdown Notifications
        /// </summary>
        /// <returns></returns>
        static List<INotification> GetDisneylandCountdownNotifications()
        {
            // Uses the same excitement and trivia items as the CountdownToTheMouse list, with no
            // owner filter, so items of every owner are kept.
            var notifications = new List<INotification>
            {
                new ExciteYourGoingToDisney(),
                new ExciteOnlyOneDayLeft()
            };

            if (!MainPageMenuService.GetAlreadyVisited(MainPageMenuEnum.Trivia))
            {
                notifications.Add(new NewFeatureTrivia());
            }

            notifications.Add(new TriviaReminderThreeDays());

            // Same zero-day trivia rule as in the CountdownToTheMouse list: added on the last day
            // while the current hour is at most the quiet-hours finish hour plus one.
            if (AppSettings.DaysLeft == 0)
            {
                if (AppSettings.NoNotifyFinish.Hours + 1 >= DateTime.Now.Hour)
                {
                    notifications.Add(new TriviaReminderZeroDays());
                }
            }

            return notifications;
        }

        /// <summary>
        /// Universal Countdown Notifications
        /// </summary>
        /// <returns></returns>
        static List<INotification> GetUniversalStudiosCountdownNotifications()
        {
            //Add notifications
            //App Release notification on 09/10/2022
            var notifications = new List<INotification>();

            //Last updated release date
            if (AppSettings.AppDownloadDate < DateTime.ParseExact($"09/10/2022", "MM/dd/yyyy", null))
            {
                // Only installs from before the release cutoff get this item; later installs get
                // an empty list.
                notifications.Add(new AddedPicsUDC09082022());
            }

            return notifications;
        }

        /// <summary>
        /// Get Notification Details - used for displaying in the Notification List Page (menu)
        /// </summary>
        /// <returns></returns>
        public static List<NotificationDetailsModel> GetNotificationDetails(string renderNotificationName = null, bool hideShowOnNotificationList = true)
        {
            // Converts notifications into display models for the notification list page, newest
            // delivered first.
            var notificationDetailsList = new List<NotificationDetailsModel>();

            // Passing renderNotificationName narrows the result to one item, so the page can show
            // a single entry.
            var notifications = GetNotificationList(renderNotificationName).ToList();

            // With the default of true, items that opt out of the list page are removed. Passing
            // false keeps every item, hidden ones included.
            if (hideShowOnNotificationList)
            {
                notifications = notifications.Where(n => n.ShowOnNotificationList).ToList();
            }

            // The foreach casts each item to NotificationBase, so an INotification of any other
            // type would throw InvalidCastException here.
            foreach (NotificationBase item in notifications)
            {
                var detail = new NotificationDetailsModel
                {
                    NameId = item.NameId,
                    Name = item.Name,
                    NotificationType = item.NotificationType,
                    NotificationOwner = item.NotificationOwner,
                    DaysBefore = item.DaysBefore,
                    NotificationDetailsText = item.NotificationDetailsText,
                    NotificationDetailsHtml = item.NotificationDetailsHtml,
                    Delivered = item.Delivered,
                    DeliveredDate = item.DeliveredDate,
                    NotificationDetailsLastUpdated = item.NotificationDetailsLastUpdated,
                    ShowOnNotificationList = item.ShowOnNotificationList,
                    MessageTitle = item.MessageTitle,
                    MessageDescription = item.MessageDescription,
                    DaysBeforeIsCalculated = item.DaysBeforeIsCalculated,
                    IsImportantDate = item.IsImportantDate,
                    BookingDateTitle = item.BookingDateTitle,
                    IsPlanningResource = item.IsPlanningResource,
                    PlanningResourceTitle = item.PlanningResourceTitle,
                    PlanningResourceSubTitle = item.PlanningResourceSubTitle,
                    PlanningResourceOrderId = item.PlanningResourceOrderId,
                    PlanningResourceUrl = item.PlanningResourceUrl,
                    ImportantDateDaysOut = item.ImportantDateDaysOut
                };

                notificationDetailsList.Add(detail);
            }

            // The owner filter repeats the one in GetDisneyCountdownNotifications so other app
            // types are filtered too. OrderByDescending is stable, so items with equal delivered
            // dates keep their list order.
            if (AppSettings.DisneyHotel)
            {
                notificationDetailsList = notificationDetailsList.Where(w => w.NotificationOwner != NotificationOwnerEnum.OffSite).OrderByDescending(n => n.DeliveredDate).ToList();
            }
            else
            {
                notificationDetailsList = notificationDetailsList.Where(w => w.NotificationOwner != NotificationOwnerEnum.OnSite).OrderByDescending(n => n.DeliveredDate).ToList();
            }

            return notificationDetailsList;
        }

        /// <summary>
        /// Entry point for one check. It returns the notification to show, or null, and may instead
        /// hand back a blog post through the out parameter.
        /// </summary>
        public INotification CheckForNotifications(out BlogPostNotificationModel blogPostNotification)
        {
            blogPostNotification = null;

            try
            {
                //Make sure first time use has been completed
                if (AppSettings.FirstTimeUseQuestionsAnswered)
                {
                    AppSettingsService.WriteLog("Service Start : OnStartCommand");

                    // Both flags are reset here because the Find methods read them, and
                    // _validTimeOfDay would otherwise start false and block every search.
                    _validTimeOfDay = true;
                    _futureRemindMeLaterExist = false;

                    //Until I add another way to indicate that someone has already had there past notifications marked viewed then I will need to mark them as delivered
                    // so they don't receive every single notificaiton as soon as they open the app for the first time
                    if (AppSettings.FullApp && !AppSettings.AlreadySetPastNotificationsAfterAppSettingsChange4 && AppSettings.AppDownloadDate < DateTime.ParseExact($"03/01/2020", "MM/dd/yyyy", null))
                    {
                        // A one-time migration for full-version users who installed before a fixed
                        // cutoff. It marks older notifications as delivered, then sets the flag so
                        // the migration never runs again.
                        GetPastNotifications();
                        AppSettings.AlreadySetPastNotificationsAfterAppSettingsChange4 = true;
                    }

                    AppSettingsService.WriteLog("Service Stop : OnStartCommand");

                    //New method for sending notifications
                    return CheckIfTimeToSendNotification(out blogPostNotification);
                }
            }
            catch (Exception ex)
            {
                // Any failure is written to the "error" setting and the check returns null, so a
                // failed check shows nothing.
                AppSettingsService.SetString("error", "::::::::: OnStartCommand ::::::::::...." + ex.ToString());
                return null;
            }

            // Reached when the first-time questions have not been answered yet; nothing is shown
            // before that.
            return null;
        }

        /// <summary>
        /// Categories are tried in priority order, and each later one runs only while no result has
        /// been found. The result is a notification, null, or null with a blog post set in the out
        /// parameter.
        /// </summary>
        public INotification CheckIfTimeToSendNotification(out BlogPostNotificationModel blogPostNotification)
        {
            INotification notificationResult = null;
            blogPostNotification = null;

            // Items not yet delivered are the candidates for the regular, release-news and free
            // categories.
            IList<INotification> notificationsToCheck = GetNotificationList().Where(n => n.Delivered == false).ToList();

            // Remind-me-later items are taken regardless of delivered state and sorted by
            // DaysBefore, largest first, so the item with the most days before is examined first.
            IList<INotification> notificationsRemindMeLater = GetNotificationList().Where(n => n.NotificationRemindMeLater.HasValue).OrderByDescending(o => o.DaysBefore).ToList();

            if (notificationsRemindMeLater.Any())
            {
                // This search can set _futureRemindMeLaterExist, which the next test reads.
                notificationResult = FindRemindIn2HoursNotificationToSend(notificationsRemindMeLater);
            }

            // A pending future reminder takes precedence: nothing else is offered until that
            // reminder time passes.
            if (!_futureRemindMeLaterExist)
            {
                // Regular notifications are searched only in the full version.
                if (notificationResult == null && AppSettings.FullApp)
                {
                    IList<INotification> notificationTypeE = notificationsToCheck.Where(n => n.NotificationType == NotificationTypeEnum.Notification).OrderByDescending(o => o.DaysBefore).ToList();

                    if (notificationTypeE.Any())
                    {
                        notificationResult = FindNotificationOrTipToSend(notificationTypeE);
                    }
                }

                if (notificationResult == null)
                {
                    // TimeOfDay must be strictly after 15:00:00, so 14:59 skips this category and
                    // 15:01 includes it.
                    if (DateTime.Now.TimeOfDay > new TimeSpan(15, 0, 0))
                    {
                        IList<INotification> notificationAppReleaseNews = notificationsToCheck.Where(n => n.NotificationType == NotificationTypeEnum.AppReleaseNews).ToList();

                        if (notificationAppReleaseNews.Any())
                        {
                            notificationResult = FindAppReleaseNewsNotificationToSend(notificationAppReleaseNews);
                        }
                    }
                }

                if (notificationResult == null)
                {
                    if (AppSettings.SendNewBlogPostNotifications)
                    {
                        // Stored posts come from GetNewBlogPostNotifications, which also removes
                        // stored posts that have already been viewed.
                        List<BlogPostNotificationModel> blogPostNotifications = GetNewBlogPostNotifications();

                        if (blogPostNotifications.Any())
                        {
                            // A found post is returned through the out parameter, not as the
                            // result.
                            blogPostNotification = FindBlogNewsNotificationToSend(blogPostNotifications);

                            if (blogPostNotification != null)
                            {
                                AppCenter.Start($"android={AppSettings.AppCenterSecretAndroid};ios={AppSettings.AppCenterSecretIos}",
                                  typeof(Analytics), typeof(Crashes));

                                var propertiesDictionary = new Dictionary<string, string>
                                        {
                                            { "Processing", $"Sending Notification Now INAPP" }
                                        };

                                Analytics.TrackEvent($"FBN " + blogPostNotification.MessageTitle, propertiesDictionary);

                            }
                            // Once any stored post exists, the method returns null whether or not
                            // one was picked, so the free-version search below does not run in
                            // that check.
                            return null;
                        }
                    }
                }

                // Free-version items are offered only when the app is not the full version, and
                // only after 15:00.
                if (notificationResult == null && !AppSettings.FullApp)
                {
                    if (DateTime.Now.TimeOfDay > new TimeSpan(15, 0, 0))
                    {
                        IList<INotification> notificationTypeFree = notificationsToCheck.Where(n => n.NotificationType == NotificationTypeEnum.FreeNotification).OrderByDescending(o => o.DaysBefore).ToList();

                        if (notificationTypeFree.Any())
                        {
                            notificationResult = FindFreeNotificationToSend(notificationTypeFree);
                        }
                    }
                }
            }

            return notificationResult;
        }

        /// <summary>
        /// Only the first item in the list decides the outcome. If its reminder time is still
        /// ahead, the future-reminder flag is set and null is returned. Otherwise that item is
        /// returned, whether its reminder time has passed or it has none.
        /// </summary>
        INotification FindRemindIn2HoursNotificationToSend(IList<INotification> notificationsToCheck)
        {
            foreach (NotificationBase item in notificationsToCheck)
            {
                //Make sure I don't need to remind them again in 2 hourse, if so update the value so that app service will remind them again later
                if (item.NotificationRemindMeLater.HasValue && item.NotificationRemindMeLater > DateTime.Now)
                {
                    _futureRemindMeLaterExist = true;
                    break;
                }
                else
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the first item whose day count says it is due. The first item that fails
        /// ValidHours clears _validTimeOfDay and ends the search, and later categories in the same
        /// check then stop too.
        /// </summary>
        INotification FindNotificationOrTipToSend(IList<INotification> notificationsToCheck)
        {
            foreach (NotificationBase item in notificationsToCheck)
            {
                if (!_validTimeOfDay)
                {
                    break;
                }

                // The caller passes only Notification-type items, so in that path an item is
                // considered only when SendNotifications is on.
                if (AppSettings.SendNotifications || (!AppSettings.SendNotifications && item.NotificationType != NotificationTypeEnum.Notification))
                {
                    //Validate hours for non push notifications
                    if (!item.ValidHours())
                    {
                        _validTimeOfDay = false;
                        break;
                    }
                    else
                    {
                        //Validate if it is time to send notification
                        var timeForNotification = item.IsItTimeToNotify(item.DaysBefore);
                        // IsItTimeToNotify is given the item's own DaysBefore. Items that are not
                        // yet due are skipped, and the loop moves on to the next one.
                        if (timeForNotification)
                        {
                            return item;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Release news has no day-count test: the first item is returned as long as it passes
        /// ValidHours.
        /// </summary>
        INotification FindAppReleaseNewsNotificationToSend(IList<INotification> notificationsToCheck)
        {
            foreach (NotificationBase item in notificationsToCheck)
            {
                if (!_validTimeOfDay)
                {
                    break;
                }

                //Validate hours for non push notifications
                if (!item.ValidHours())
                {
                    _validTimeOfDay = false;
                    break;
                }
                else
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the first stored post that passes ValidHours. When none is returned, an
        /// analytics event records the reason and the number of posts checked.
        /// </summary>
        BlogPostNotificationModel FindBlogNewsNotificationToSend(List<BlogPostNotificationModel> notificationsToCheck)
        {
            var fault = string.Empty;
            foreach (var item in notificationsToCheck)
            {
                if (!_validTimeOfDay)
                {
                    fault = "_validTimeOfDay";
                    break;
                }

                // A post is skipped here only when blog notifications are off.
                // CheckIfTimeToSendNotification already requires them to be on before calling, so
                // in that path this branch is not taken.
                if (!AppSettings.SendNewBlogPostNotifications && item.NotificationType == NotificationTypeEnum.BlogNews)
                {
                    fault = "SendNewBlogPostNotifications = false";
                    continue;
                }
                else
                {
                    //Validate hours for non push notifications
                    if (!item.ValidHours())
                    {
                        // A failed hours check also clears the shared flag, so later searches in
                        // the same check stop as well.
                        _validTimeOfDay = false;
                        break;
                    }
                    else
                    {
                        return item;
                    }
                }
            }


            // The fault value stays empty when the loop ended on a failed hours check or the list
            // was empty; it is filled only by the two branches above.
            var propertiesDictionary = new Dictionary<string, string>
            { { "fault", fault },
              {  "notificationsToCheck.Count", notificationsToCheck.Count.ToString() }
            };
            Analytics.TrackEvent($"FindBlogNewsNotificationToSend NOSEND", propertiesDictionary);
            return null;
        }

        /// <summary>
        /// Works like FindNotificationOrTipToSend but with no SendNotifications test: the item must
        /// pass ValidHours and be due by its DaysBefore.
        /// </summary>
        INotification FindFreeNotificationToSend(IList<INotification> notificationsToCheck)
        {
            foreach (NotificationBase item in notificationsToCheck)
            {
                if (!_validTimeOfDay)
                {
                    break;
                }

                //Validate hours for non push notifications
                if (!item.ValidHours())
                {
                    _validTimeOfDay = false;
                    break;
                }
                else
                {
                    //Validate if it is time to send notification
                    var timeForNotification = item.IsItTimeToNotify(item.DaysBefore);
                    if (timeForNotification)
                    {
                        return item;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Marks every notification already past its send point as delivered, so newly installed or
        /// changed users are not flooded. It returns true when at least one item was marked.
        /// </summary>
        public static bool GetPastNotifications()
        {
            IList<INotification> notifications = new List<INotification>();
            //Make sure they are behind on this set of notifications based on days left

            if (AppSettings.DepartureDate >= DateTime.Now.Date)
            {
                // While the departure date is today or later, an item is past only when DaysBefore
                // is greater than DaysLeft. After departure, equal counts count as past too. For
                // example, with DaysLeft 10 an item with DaysBefore 10 is marked only after
                // departure. Release news, blog and free-version items are never marked here.
                notifications = GetNotificationList().Where(n => n.DaysBefore > AppSettings.DaysLeft &&
                n.NotificationType != NotificationTypeEnum.AppReleaseNews &&
                n.NotificationType != NotificationTypeEnum.BlogNews &&
                n.NotificationType != NotificationTypeEnum.FreeNotification).ToList();
            }
            else
            {
                notifications = GetNotificationList().Where(n => n.DaysBefore >= AppSettings.DaysLeft &&
                n.NotificationType != NotificationTypeEnum.AppReleaseNews &&
                n.NotificationType != NotificationTypeEnum.BlogNews &&
                n.NotificationType != NotificationTypeEnum.FreeNotification).ToList();
            }
            //Set everything as delivered so they don't get notified of past notifications when installing the app
            if (notifications.Any())
            {
                foreach (var item in notifications)
                {
                    // Each item is marked by NameId, which also stamps today's delivered date if a
                    // different date was stored.
                    SetNotificationDelivered(item.NameId, true);
                }
            }

            return notifications.Any();
        }

        /// <summary>
        /// The delivered date is written even when value is false, so clearing the flag still
        /// stamps today's date unless today is already stored.
        /// </summary>
        public static void SetNotificationDelivered(string name, bool value)
        {
            AppSettingsService.SetBool("NotificationDelivered" + name, value);
            // The delivered date is rewritten only when the stored date differs from today.
            // Otherwise the existing date is kept.
            if (GetNotificationDeliveredDate(name).Date != DateTime.Now.Date)
            {
                SetNotificationDeliveredDate(name, DateTime.Now.Date);
            }
        }

        /// <summary>
        /// A name with no stored value counts as not delivered.
        /// </summary>
        public static bool GetNotificationDelivered(string name)
        {
            return AppSettingsService.GetBool("NotificationDelivered" + name, false);
        }

        public static void SetNotificationDeliveredDate(string name, DateTime value)
        {
            AppSettingsService.SetDateTime("NotificationDeliveredDate" + name, value);
        }

        public static DateTime GetNotificationDeliveredDate(string name)
        {
            return AppSettingsService.GetDateTime("NotificationDeliveredDate" + name);
        }

        /// <summary>
        /// Stores or clears the iOS scheduled time under a key built from the notification name;
        /// passing null stores the nullable value as empty.
        /// </summary>
        public static void SetIOSNotificationScheduledDateTime(string name, DateTime? value)
        {
            AppSettingsService.SetNullableDateTime("ScheduledDateTime" + name, value);
        }

        public static DateTime? GetIOSNotificationScheduledDateTime(string name)
        {
            return AppSettingsService.GetNullableDateTime("ScheduledDateTime" + name);
        }

        /// <summary>
        /// Stores or clears the remind-me-later time. CheckIfTimeToSendNotification picks up every
        /// item whose reminder has a value.
        /// </summary>
        public static void SetNotificationRemindMeLater(string name, DateTime? value)
        {
            AppSettingsService.SetNullableDateTime("NotificationRemindMeLater" + name, value);
        }

        public static DateTime? GetNotificationRemindMeLater(string name)
        {
            return AppSettingsService.GetNullableDateTime("NotificationRemindMeLater" + name);
        }

        /// <summary>
        /// A new instance per call gives the flags a clean start, and CheckForNotifications resets
        /// them before use.
        /// </summary>
        public static INotification CheckForNotificationsNow(out BlogPostNotificationModel blogNotification)
        {
            blogNotification = null;
            NotificationAppService notificationApp = new NotificationAppService();
            return notificationApp.CheckForNotifications(out blogNotification);
        }

        /// <summary>
        /// Check if there are past due notifications that need to be marked delivered
        /// </summary>
        public static bool CheckForPastDueNotifications()
        {
            var wasAlreadyMarked = false;
            // The past-due sweep runs only when the departure date differs from the last one
            // checked. Recording the date afterwards means repeated calls for the same departure
            // do nothing and return false.
            if (AppSettings.DepartureDate != AppSettings.LastDateCheckedForPassedDue)
            {
                wasAlreadyMarked = GetPastNotifications();
                AppSettings.LastDateCheckedForPassedDue = AppSettings.DepartureDate;
            }

            return wasAlreadyMarked;
        }

        /// <summary>
        /// Fetches feed posts, turns eligible ones into stored blog notifications, then prunes
        /// viewed ones. As an async void method, callers cannot await it, and failures are reported
        /// only through the analytics event in the catch block.
        /// </summary>
        public static async void ConvertNewBlogPostsToNotifications()
        {
            if (AppSettings.IsDisneyCountdown)
            {
                try
                {
                    IEnumerable<RssSchema> results = await RssService.GetNewPosts();

                    if (results != null)
                    {
                        if (!AppSettings.DebugDisregardBlogDate)
                        {
                            // Unless the debug flag is set, a post must be newer than a fixed
                            // cutoff and published on or after the download date.
                            results = results.Where(w => w.PublishDate > DateTime.ParseExact($"10/01/2020", "MM/dd/yyyy", null) &&
                            w.PublishDate >= AppSettings.AppDownloadDate);
                        }

                        if (results.Any())
                        {
                            var availablePosts = new List<string>();
                            // A post qualifies either through the special-notification rule, even
                            // if it was already sent or viewed, or by meeting all four other
                            // tests: not already stored, not viewed, not delivered, and its
                            // content does not contain "---".
                            foreach (RssSchema post in results)
                            {
                                //Make sure we are not already converting the post into a notification && make sure the notification has not been sent and removed
                                //&& Post is old method --- for the inverval process to prevent notifications of old posts based on the new --- method
                                if ((ShouldSendSpecialNotification(post.Title)) ||  //If request to send notification here, regardless of the fact that it has or will be sent
                                    (!BlogNotifications.Contains(post.Title)
                                    && !RssService.ViewedBlogTitles.Contains(post.Title)
                                    && !GetNotificationDelivered(post.Title)
                                    && !post.Content.Contains($"---")))
                                {
                                    availablePosts.Add(post.Title);

                                    // The description keeps at most the first 100 characters of
                                    // the summary. A 250-character summary becomes its first 100
                                    // characters plus "...Tap To Read More", and a null summary
                                    // leaves only "...Tap To Read More".
                                    var convertedPost = new BlogPostNotificationModel()
                                    {
                                        NameId = post.Title,
                                        Name = post.Title,
                                        MessageTitle = post.Title,
                                        MessageDescription = $"{post.Summary?.Substring(0, Math.Min(post.Summary.Length, 100))}...Tap To Read More",
                                        NotificationType = NotificationTypeEnum.BlogNews,
                                        NotificationOwner = NotificationOwnerEnum.Both,
                                        PostImageByteArray = post.ImageUrl == null ? null : await RssService.DownloadImageAsync(post.ImageUrl),
                                        PublishDate = post.PublishDate,
                                        PostUrl = post.FeedUrl
                                    };

                                    // CreateBlogNotification repeats the eligibility test before
                                    // storing anything, so a post is stored only if it still
                                    // qualifies at that point.
                                    await CreateBlogNotification(convertedPost);

                                    AppCenter.Start($"android={AppSettings.AppCenterSecretAndroid};ios={AppSettings.AppCenterSecretIos}",
                                        typeof(Analytics), typeof(Crashes));

                                    var propertiesDictionary = new Dictionary<string, string>
                                        {
                                            { "Processing", $"Created Notification For Later INAPP" }
                                        };

                                    Analytics.TrackEvent($"FBN " + convertedPost.MessageTitle, propertiesDictionary);
                                }
                            }
                        }
                    };

                    // Runs even when the feed returned null or nothing matched, so stored posts
                    // that have since been viewed are still removed.
                    CleanUpOldBlogPostNotifications();
                }
                catch (Exception ex)
                {
                    var propertiesDictionary = new Dictionary<string, string>
                        {
                            { "RssService.GetNewPosts WORKED", "TRUE" },
                            { "EXCEPTION", $"{ex}" },
                        };
                    Analytics.TrackEvent($"SomethingWRONG ConvertNewBlogPostsToNotifications", propertiesDictionary);
                }
            }
        }

        /// <summary>
        /// Two hard-coded title rules let a specific post be created again even after it was
        /// viewed. Each rule applies only when the special notification for that title has not been
        /// delivered.
        /// </summary>
        public static bool ShouldSendSpecialNotification(string postTitle)
        {
            //Create 1 blog notification, regardless of whether or not it has been viewed, 3 days before to broadcast this new category
            if (postTitle.Contains("NEW Disney World Ticket Deal") &&
                DateTime.Now < DateTime.ParseExact("09/29/2023", "MM/dd/yyyy", null) &&
                AppSettings.AppDownloadDate > DateTime.ParseExact("05/15/2023", "MM/dd/yyyy", null) && !RssService.GetSpecialNotificationDelivered(postTitle))
            {
                // The test is on AppDownloadDate minus now. Since it needs at least 3 days, it
                // holds only when the download date is three or more days after the current time.
                if ((AppSettings.AppDownloadDate - DateTime.Now).TotalDays >= 3)
                {
                    return true;
                }
            }

            //Create 1 blog notification, regardless of whether or not it has been viewed, 5 days before dining plans return sales on 6/15
            if (postTitle.Contains("The Return of Disney Dining Plans!") &&
                AppSettings.AppDownloadDate > DateTime.ParseExact("06/10/2023", "MM/dd/yyyy", null) &&
                !RssService.GetSpecialNotificationDelivered(postTitle))
            {
                // Same form as above with a threshold of 5 days: the download date must be at
                // least five days after now.
                if ((AppSettings.AppDownloadDate - DateTime.Now).TotalDays >= 5)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The condition reads as special-notification OR (not viewed AND not already stored),
        /// because &amp;&amp; binds tighter than ||.
        /// </summary>
        public static async Task CreateBlogNotification(BlogPostNotificationModel blogPostNotification)
        {
            //Create 1 blog notification, regardless of whether or not it has been viewed
            if (ShouldSendSpecialNotification(blogPostNotification.MessageTitle) ||
                !RssService.ViewedBlogTitles.Contains(blogPostNotification.MessageTitle) &&
                !BlogNotifications.Contains(blogPostNotification.MessageTitle))
            {
                // The whole model, image bytes included, is stored as JSON under a key built from
                // the title.
                var jsonString = JsonConvert.SerializeObject(blogPostNotification);
                SetBlogPostNotification(blogPostNotification.MessageTitle, jsonString);

                //Keep track of what we have already created so we don't create it again
                var notificationsToConvert = BlogNotifications;
                // The getter returns a list, and the change is saved only by assigning it back
                // through the setter on the next line. A special post can add its title again,
                // which the cleanup's Distinct later collapses.
                notificationsToConvert.Add(blogPostNotification.MessageTitle);

                BlogNotifications = notificationsToConvert;
            }
        }

        /// <summary>
        /// Collapses duplicate titles first, then removes every stored post whose title has been
        /// viewed, logging one analytics event per removal.
        /// </summary>
        public static void CleanUpOldBlogPostNotifications()
        {
            //Remove any Duplicates
            BlogNotifications = BlogNotifications.Distinct().ToList();

            //find any notifications that may have already been viewed
            foreach (var notification in BlogNotifications)
            {
                if (RssService.ViewedBlogTitles.Contains(notification))
                {
                    AppCenter.Start($"android={AppSettings.AppCenterSecretAndroid};ios={AppSettings.AppCenterSecretIos}",
                        typeof(Analytics), typeof(Crashes));

                    var propertiesDictionary = new Dictionary<string, string>
                                        {
                                            { "CleanUp After Already Viewed", $"CleanUpOldBlogPostNotifications" }
                                        };
                    Analytics.TrackEvent($"FBN " + notification, propertiesDictionary);

                    RemoveBlogPostNotification(notification);
                }
            }
        }

        /// <summary>
        /// The list of stored blog-post titles is kept as a single comma-escaped string. A blank or
        /// missing value reads as an empty list.
        /// </summary>
        public static List<string> BlogNotifications
        {
            get
            {
                // The setting is read and parsed again on every access, so callers change the list
                // by reading it, editing it, and assigning it back.
                string s = AppSettingsService.GetString("BlogNotifications", "");
                if (string.IsNullOrWhiteSpace(s))
                    return new List<string>();
                return s.SplitCommaEscaped();
            }
            // Joining with escaping lets titles that contain commas survive the round trip through
            // SplitCommaEscaped.
            set => AppSettingsService.SetString("BlogNotifications", value.JoinCommaEscaped());
        }

        /// <summary>
        /// Returns the stored JSON for a title, or an empty string when none exists.
        /// </summary>
        public static string GetBlogPostNotification(string name)
        {
            return AppSettingsService.GetString("BlogPostNotification" + name, "");
        }

        public static void SetBlogPostNotification(string name, string value)
        {
            AppSettingsService.SetString("BlogPostNotification" + name, value);
        }

        /// <summary>
        /// Deletes the stored JSON and removes the title from the tracked list. Remove takes out
        /// only the first matching entry.
        /// </summary>
        public static void RemoveBlogPostNotification(string name)
        {
            AppSettingsService.RemovePreferences("BlogPostNotification" + name);

            //remove this from the total list of Blog Notifications
            var notificationsToConvert = BlogNotifications;
            notificationsToConvert.Remove(name);
            BlogNotifications = notificationsToConvert;
        }

        /// <summary>
        /// Walks the tracked titles and returns the undelivered posts whose stored JSON is present.
        /// </summary>
        public static List<BlogPostNotificationModel> GetNewBlogPostNotifications()
        {
            var blogPostNotifications = new List<BlogPostNotificationModel>();
            foreach (string blogNotification in BlogNotifications)
            {
                // Posts that have been viewed are deleted from storage here as well as in
                // CleanUpOldBlogPostNotifications, so a viewed post is never offered.
                if (RssService.ViewedBlogTitles.Contains(blogNotification))
                {
                    RemoveBlogPostNotification(blogNotification);
                    continue;
                }

                // Delivered posts stay stored and tracked but are not offered again.
                if (GetNotificationDelivered(blogNotification))
                    continue;

                string jsonString = GetBlogPostNotification(blogNotification);

                // A title with blank stored JSON is skipped rather than deserialized, so only
                // complete records are returned.
                if (!string.IsNullOrWhiteSpace(jsonString))
                {
                    var convertedPost = JsonConvert.DeserializeObject<BlogPostNotificationModel>(jsonString);
                    blogPostNotifications.Add(convertedPost);
                }
            }

            return blogPostNotifications;
        }
    }
}
