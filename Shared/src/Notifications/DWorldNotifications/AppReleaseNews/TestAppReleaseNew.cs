/*
 * Defines a test app-release-news notification through constant NotificationBase overrides. It
 * differs from the other notifications here by appearing on the notification list and by having
 * non-empty details HTML.
 */
using System.Text.RegularExpressions;
using Shared.Enums;

namespace Shared.Notifications.DWorldNotifications.AppReleaseNews
{
    public class TestAppReleaseNew : NotificationBase
    {
        public override int Id => 21;

        public override string NameId => "TestAppReleaseNew";

        public override string NotificationDetailsLastUpdated => "TestAppReleaseNew";

        public override NotificationOwnerEnum NotificationOwner => NotificationOwnerEnum.Both;

        public override NotificationTypeEnum NotificationType => NotificationTypeEnum.AppReleaseNews;

        public override string Name => "TestAppReleaseNew!";

        /// <summary>
        /// DaysBeforeIsCalculated is true next to a fixed DaysBefore of 2000.
        /// </summary>
        public override bool DaysBeforeIsCalculated => true;

        public override int DaysBefore => 2000;

        public override string MessageTitle => "TestAppReleaseNew!";

        public override string MessageDescription => "TestAppReleaseNew!\n\nTap the notification to see!";

        /// <summary>
        /// The HTML below has no tags, so the regex leaves it unchanged and the text equals the
        /// HTML.
        /// </summary>
        public override string NotificationDetailsText => Regex.Replace(NotificationDetailsHtml, "<.*?>", string.Empty);

        public override string NotificationDetailsHtml => "TestAppReleaseNew...........................TestAppReleaseNew";
        /// <summary>
        /// The only notification in this set with ShowOnNotificationList true.
        /// </summary>
        public override bool ShowOnNotificationList => true;
        public override bool IsImportantDate => false;

        public override int ImportantDateDaysOut => 0;

        /// <summary>
        /// No initializer, so null, as are the two planning-resource titles.
        /// </summary>
        public override string BookingDateTitle { get; }
        public override bool IsPlanningResource => false;
        public override string PlanningResourceTitle { get; }
        public override string PlanningResourceSubTitle { get; }
        public override int PlanningResourceOrderId => 99;
        public override string PlanningResourceUrl => "";
    }
}
