/*
 * Sets out one app-release-news notification as NotificationBase overrides, all constant except
 * NotificationDetailsText, which is recomputed from the HTML on each read. DaysBefore is a fixed
 * 9999.
 */
using Shared.Enums;
using System.Text.RegularExpressions;

namespace Shared.Notifications.DWorldNotifications.AppReleaseNews
{
    public class YourVotesHaveBeenHeardWeather: NotificationBase
    {
        public override int Id => 555;

        public override string NameId => "YourVotesHaveBeenHeardWeather";

        public override string NotificationDetailsLastUpdated => "YourVotesHaveBeenHeardWeather";

        public override NotificationOwnerEnum NotificationOwner => NotificationOwnerEnum.Both;

        public override NotificationTypeEnum NotificationType => NotificationTypeEnum.AppReleaseNews;

        public override string Name => "Exciting News! Your Votes Have Been Heard!";

        public override bool DaysBeforeIsCalculated => false;

        public override int DaysBefore => 9999;

        public override string MessageTitle => "Exciting News! Your Votes Have Been Heard!";

        /// <summary>
        /// Verbatim string: the line break before the tap prompt comes from the source file itself,
        /// and the apostrophe needs no escaping.
        /// </summary>
        public override string MessageDescription => @"Your voice matters, and I've been listening closely to your feedback. I am thrilled to announce the implementation of a fantastic new weather feature just for you!
Tap the notification to check it out...";

        /// <summary>
        /// Stripping tags from the empty HTML returns an empty string.
        /// </summary>
        public override string NotificationDetailsText => Regex.Replace(NotificationDetailsHtml, "<.*?>", string.Empty);

        public override string NotificationDetailsHtml => "";

        /// <summary>
        /// Off the notification list, not an important date, and not a planning resource.
        /// </summary>
        public override bool ShowOnNotificationList => false;

        public override bool IsImportantDate => false;

        public override int ImportantDateDaysOut => 0;

        /// <summary>
        /// Get-only overrides with no initializer, so null.
        /// </summary>
        public override string BookingDateTitle { get; }
        public override bool IsPlanningResource => false;
        public override string PlanningResourceTitle { get; }
        public override string PlanningResourceSubTitle { get; }
        public override int PlanningResourceOrderId => 99;
        public override string PlanningResourceUrl => "";
    }
}
