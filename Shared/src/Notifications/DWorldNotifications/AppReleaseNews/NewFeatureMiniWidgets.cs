/*
 * Defines an app-release-news notification entirely through NotificationBase overrides: constant
 * identity, title and message text, a DaysBefore taken from the base helper with 3, and plain
 * details text derived from the HTML. Planning-resource and important-date settings are all
 * switched off.
 */
using Shared.Enums;
using System.Text.RegularExpressions;

namespace Shared.Notifications.DWorldNotifications.AppReleaseNews
{
    public class NewFeatureMiniWidgets: NotificationBase
    {
        public override int Id => 39;

        public override string NameId => "NewFeatureMiniWidgets";

        public override string NotificationDetailsLastUpdated => "NewFeatureMiniWidgets";

        public override NotificationOwnerEnum NotificationOwner => NotificationOwnerEnum.Both;

        public override NotificationTypeEnum NotificationType => NotificationTypeEnum.AppReleaseNews;

        public override string Name => "Disney Trivia Anyone?";

        public override bool DaysBeforeIsCalculated => false;

        /// <summary>
        /// Re-evaluated on each read; DaysBeforeIsCalculated stays false alongside it.
        /// </summary>
        public override int DaysBefore => CalculateDaysAfterDateSet(3);

        public override string MessageTitle => "Sharable Mini Widgets! New Feature!";

        public override string MessageDescription => "Sharable Mini Widgets Now Available!\n\nTap the notification to see!";

        /// <summary>
        /// The lazy match turns "&lt;b&gt;x&lt;/b&gt;" into "x" instead of one greedy match
        /// swallowing the text between tags; empty HTML stays empty.
        /// </summary>
        public override string NotificationDetailsText => Regex.Replace(NotificationDetailsHtml, "<.*?>", string.Empty);

        public override string NotificationDetailsHtml => "";
        public override bool ShowOnNotificationList => false;
        public override bool IsImportantDate => false;

        public override int ImportantDateDaysOut => 0;

        /// <summary>
        /// No initializer, so null.
        /// </summary>
        public override string BookingDateTitle { get; }
        public override bool IsPlanningResource => false;
        public override string PlanningResourceTitle { get; }
        public override string PlanningResourceSubTitle { get; }
        public override int PlanningResourceOrderId => 99;
        public override string PlanningResourceUrl => "";
    }
}
