/*
 * Represents a single app-release-news notification for NotificationBase. Constant overrides give
 * its identity, owner, type and texts; DaysBefore comes from CalculateDaysAfterDateSet(5) and the
 * details text is the tag-stripped HTML.
 */
using Shared.Enums;
using System.Text.RegularExpressions;

namespace Shared.Notifications.DWorldNotifications.AppReleaseNews
{
    public class NewFeatureTrivia: NotificationBase
    {
        public override int Id => 39;

        public override string NameId => "NewFeatureTrivia";

        public override string NotificationDetailsLastUpdated => "TestAppReleaseNew";

        public override NotificationOwnerEnum NotificationOwner => NotificationOwnerEnum.Both;

        public override NotificationTypeEnum NotificationType => NotificationTypeEnum.AppReleaseNews;

        public override string Name =>  "Disney Trivia Anyone?";

        public override bool DaysBeforeIsCalculated => false;

        /// <summary>
        /// Runs the base helper each time the property is read.
        /// </summary>
        public override int DaysBefore => CalculateDaysAfterDateSet(5);

        public override string MessageTitle => "Disney Trivia Anyone?";

        public override string MessageDescription => "Disney Trivia is now in the app!\n\nTap the notification to see!";

        /// <summary>
        /// For an empty HTML string the replace returns an empty string; a null HTML value would
        /// make Regex.Replace throw, so the HTML override must stay non-null.
        /// </summary>
        public override string NotificationDetailsText => Regex.Replace(NotificationDetailsHtml, "<.*?>", string.Empty);

        public override string NotificationDetailsHtml => "";
        /// <summary>
        /// Hidden from the notification list and not flagged as an important date or planning
        /// resource.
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
