/*
 * Declares one app-release-news notification as a set of NotificationBase overrides that are all
 * constants apart from DaysBefore and NotificationDetailsText. It is kept off the notification
 * list and is neither a planning resource nor an important date.
 */
using Shared.Enums;
using System.Text.RegularExpressions;

namespace Shared.Notifications.DWorldNotifications.AppReleaseNews
{
    public class HaveYouVotedYet: NotificationBase
    {
        public override int Id => 330;

        public override string NameId => "HaveYouVotedYet";

        public override string NotificationDetailsLastUpdated => "HaveYouVotedYet";

        public override NotificationOwnerEnum NotificationOwner => NotificationOwnerEnum.Both;

        public override NotificationTypeEnum NotificationType => NotificationTypeEnum.AppReleaseNews;

        public override string Name => "Next App Feature?";

        public override bool DaysBeforeIsCalculated => false;

        /// <summary>
        /// Calls the base helper with 9 on every read; nothing is cached.
        /// </summary>
        public override int DaysBefore => CalculateDaysAfterDateSet(9);

        public override string MessageTitle => "Next App Feature?";

        public override string MessageDescription => "Have you voted for the next new app feature yet?\n\nTap on the notification to vote for what you think the next new app feature should be!";

        /// <summary>
        /// Removes each &lt;...&gt; run, matching as little as possible; the empty HTML here makes
        /// this empty too.
        /// </summary>
        public override string NotificationDetailsText => Regex.Replace(NotificationDetailsHtml, "<.*?>", string.Empty);

        public override string NotificationDetailsHtml => "";
        public override bool ShowOnNotificationList => false;
        public override bool IsImportantDate => false;

        public override int ImportantDateDaysOut => 0;

        /// <summary>
        /// Unset get-only overrides, so these titles are null for this notification.
        /// </summary>
        public override string BookingDateTitle { get; }
        public override bool IsPlanningResource => false;
        public override string PlanningResourceTitle { get; }
        public override string PlanningResourceSubTitle { get; }
        public override int PlanningResourceOrderId => 99;
        public override string PlanningResourceUrl => "";
    }
}
