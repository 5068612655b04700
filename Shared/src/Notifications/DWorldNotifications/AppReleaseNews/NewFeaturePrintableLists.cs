/*
 * Holds the fixed data of one app-release-news notification as NotificationBase overrides; every
 * value is a constant except NotificationDetailsText, which is built from NotificationDetailsHtml
 * on demand.
 */
using System.Text.RegularExpressions;
using Shared.Enums;

namespace Shared.Notifications.DWorldNotifications.AppReleaseNews
{
    public class NewFeaturePrintableLists: NotificationBase
    {
        public override int Id => 30;

        public override string NameId => "NewFeaturePrintableLists";

        public override string NotificationDetailsLastUpdated => "TestAppReleaseNew";

        public override NotificationOwnerEnum NotificationOwner => NotificationOwnerEnum.Both;

        public override NotificationTypeEnum NotificationType => NotificationTypeEnum.AppReleaseNews;

        public override string Name => "New Printable Packing Lists Feature!";

        public override bool DaysBeforeIsCalculated => false;

        /// <summary>
        /// A plain constant: unlike several other notifications here it does not call
        /// CalculateDaysAfterDateSet, and DaysBeforeIsCalculated is false.
        /// </summary>
        public override int DaysBefore => 2000;

        public override string MessageTitle => "New Feature!";

        public override string MessageDescription => "Packing Lists Are Now Printable!\n\nTap the notification to see!";

        /// <summary>
        /// Regex.Replace with the lazy "&lt;.*?&gt;" drops tags, and since '.' stops at a newline,
        /// a tag split across lines would survive; here the HTML is empty.
        /// </summary>
        public override string NotificationDetailsText => Regex.Replace(NotificationDetailsHtml, "<.*?>", string.Empty);

        public override string NotificationDetailsHtml => "";
        public override bool ShowOnNotificationList => false;
        public override bool IsImportantDate => false;

        public override int ImportantDateDaysOut => 0;

        /// <summary>
        /// Never assigned, so null.
        /// </summary>
        public override string BookingDateTitle { get; }
        public override bool IsPlanningResource => false;
        public override string PlanningResourceTitle { get; }
        public override string PlanningResourceSubTitle { get; }
        public override int PlanningResourceOrderId => 99;
        public override string PlanningResourceUrl => "";
    }
}
