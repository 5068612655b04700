/*
 * Supplies the constant settings of an app-release-news notification through NotificationBase
 * overrides. The only values worked out at read time are DaysBefore, through the base helper, and
 * NotificationDetailsText, from the HTML.
 */
using Shared.Enums;
using System.Text.RegularExpressions;

namespace Shared.Notifications.DWorldNotifications.AppReleaseNews
{
    public class GetAppForFreeYouTubeAndInstagram: NotificationBase
    {
        public override int Id => 3320;

        public override string NameId => "GetAppForFreeYouTubeAndInstagram";

        public override string NotificationDetailsLastUpdated => "GetAppForFreeYouTubeAndInstagram";

        public override NotificationOwnerEnum NotificationOwner => NotificationOwnerEnum.Both;

        public override NotificationTypeEnum NotificationType => NotificationTypeEnum.AppReleaseNews;

        public override string Name => "Unlock Premium For Free!";

        public override bool DaysBeforeIsCalculated => false;

        /// <summary>
        /// Expression-bodied, so CalculateDaysAfterDateSet(6) runs again on every read rather than
        /// once; DaysBeforeIsCalculated above is false.
        /// </summary>
        public override int DaysBefore => CalculateDaysAfterDateSet(6);

        public override string MessageTitle => "Unlock Premium For Free!";

        public override string MessageDescription => "Simply Follow us on Instagram or Subscribe to us on YouTube\n\n Tap the notification for more info!";

        /// <summary>
        /// The lazy pattern removes each tag that sits on one line; empty HTML yields an empty
        /// string.
        /// </summary>
        public override string NotificationDetailsText => Regex.Replace(NotificationDetailsHtml, "<.*?>", string.Empty);

        public override string NotificationDetailsHtml => "";
        public override bool ShowOnNotificationList => false;
        public override bool IsImportantDate => false;

        public override int ImportantDateDaysOut => 0;

        /// <summary>
        /// No initializer, so this and the planning-resource titles read as null.
        /// </summary>
        public override string BookingDateTitle { get; }
        public override bool IsPlanningResource => false;
        public override string PlanningResourceTitle { get; }
        public override string PlanningResourceSubTitle { get; }
        public override int PlanningResourceOrderId => 99;
        public override string PlanningResourceUrl => "";
    }
}
