/*
 * Gives NotificationBase the fixed settings of one app-release-news notification, all as constant
 * overrides except the details text, which is computed from the HTML each time it is read.
 */
using Shared.Enums;
using System.Text.RegularExpressions;

namespace Shared.Notifications.DWorldNotifications.AppReleaseNews
{
    public class NotificationsNowFree: NotificationBase
    {
        public override int Id => 39;

        public override string NameId => "NotificationsNowFree";

        public override string NotificationDetailsLastUpdated => "NotificationsNowFree";

        public override NotificationOwnerEnum NotificationOwner => NotificationOwnerEnum.Both;

        public override NotificationTypeEnum NotificationType => NotificationTypeEnum.AppReleaseNews;

        public override string Name => "Notifications, Hints and Tips Now Free!";

        public override bool DaysBeforeIsCalculated => false;

        /// <summary>
        /// Constant, with DaysBeforeIsCalculated false above it.
        /// </summary>
        public override int DaysBefore => 2000;

        public override string MessageTitle => "Notifications, Hints and Tips Now Free!";

        /// <summary>
        /// The \n\n puts a blank line before the tap prompt.
        /// </summary>
        public override string MessageDescription => "Notifications, Hints and Tips are now included with the free version of the app!\n\nTap the notification to see!";

        /// <summary>
        /// Removes each shortest &lt;...&gt; run; because the HTML is empty, this is always empty.
        /// </summary>
        public override string NotificationDetailsText => Regex.Replace(NotificationDetailsHtml, "<.*?>", string.Empty);

        public override string NotificationDetailsHtml => "";
        /// <summary>
        /// Not listed, not an important date, and not a planning resource, with
        /// ImportantDateDaysOut 0 and PlanningResourceOrderId still 99.
        /// </summary>
        public override bool ShowOnNotificationList => false;
        public override bool IsImportantDate => false;

        public override int ImportantDateDaysOut => 0;

        public override string BookingDateTitle { get; }
        public override bool IsPlanningResource => false;
        public override string PlanningResourceTitle { get; }
        public override string PlanningResourceSubTitle { get; }
        public override int PlanningResourceOrderId => 99;
        public override string PlanningResourceUrl => "";
    }
}
