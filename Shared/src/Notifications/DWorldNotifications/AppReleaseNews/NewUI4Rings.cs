/*
 * Provides one app-release-news notification as constant NotificationBase overrides, with the
 * plain-text details derived from the HTML override. Nothing here changes after construction.
 */
using System.Text.RegularExpressions;
using Shared.Enums;

namespace Shared.Notifications.DWorldNotifications.AppReleaseNews
{
    public class NewUI4Rings: NotificationBase
    {
        public override int Id => 90;

        public override string NameId => "NewUI4Rings";

        public override string NotificationDetailsLastUpdated => "NewFeatureMiniWidgets";

        public override NotificationOwnerEnum NotificationOwner => NotificationOwnerEnum.Both;

        public override NotificationTypeEnum NotificationType => NotificationTypeEnum.AppReleaseNews;

        public override string Name => "New Look! New Features!";

        public override bool DaysBeforeIsCalculated => false;

        /// <summary>
        /// Fixed at 3000 rather than derived through CalculateDaysAfterDateSet.
        /// </summary>
        public override int DaysBefore => 3000;

        public override string MessageTitle => "New Look! New Features!";

        /// <summary>
        /// Each \n is a line break, so the message shows two lines, a blank line, then the tap
        /// prompt.
        /// </summary>
        public override string MessageDescription => "Hours Minutes Seconds Added!\nFun New Look For Widget And Homepage!\n\nTap the notification to see!";

        /// <summary>
        /// Tag stripping is redone on each read; the empty HTML gives an empty result.
        /// </summary>
        public override string NotificationDetailsText => Regex.Replace(NotificationDetailsHtml, "<.*?>", string.Empty);

        public override string NotificationDetailsHtml => "";
        public override bool ShowOnNotificationList => false;
        public override bool IsImportantDate => false;

        public override int ImportantDateDaysOut => 0;

        /// <summary>
        /// Unset get-only overrides read as null.
        /// </summary>
        public override string BookingDateTitle { get; }
        public override bool IsPlanningResource => false;
        public override string PlanningResourceTitle { get; }
        public override string PlanningResourceSubTitle { get; }
        public override int PlanningResourceOrderId => 99;
        public override string PlanningResourceUrl => "";
    }
}
