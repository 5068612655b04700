/*
 * Encodes a single app-release-news notification as NotificationBase overrides with constant
 * values. Only NotificationDetailsText is derived, by stripping tags from NotificationDetailsHtml.
 */
using Shared.Enums;
using System.Text.RegularExpressions;

namespace Shared.Notifications.DWorldNotifications.AppReleaseNews
{
    public class NewVideosPage: NotificationBase
    {
        public override int Id => 789;

        public override string NameId => "NewVideosPage";

        public override string NotificationDetailsLastUpdated => "NewVideosPage";

        public override NotificationOwnerEnum NotificationOwner => NotificationOwnerEnum.Both;

        public override NotificationTypeEnum NotificationType => NotificationTypeEnum.AppReleaseNews;

        public override string Name => "New Videos Page!";

        public override bool DaysBeforeIsCalculated => false;

        /// <summary>
        /// A literal constant; no base helper is called for this notification's DaysBefore.
        /// </summary>
        public override int DaysBefore => 99999;

        public override string MessageTitle => "New Videos Page!";

        /// <summary>
        /// The two \n sequences leave one blank line between the question and the tap prompt.
        /// </summary>
        public override string MessageDescription => "Have you seen the new Videos Page yet?\n\nTap on the notification to check it out!";

        /// <summary>
        /// Empty HTML in, empty text out; any &lt;...&gt; tag on one line would be removed by the
        /// lazy match.
        /// </summary>
        public override string NotificationDetailsText => Regex.Replace(NotificationDetailsHtml, "<.*?>", string.Empty);

        public override string NotificationDetailsHtml => "";
        public override bool ShowOnNotificationList => false;
        public override bool IsImportantDate => false;

        public override int ImportantDateDaysOut => 0;

        /// <summary>
        /// These get-only overrides have no initializer and so are null.
        /// </summary>
        public override string BookingDateTitle { get; }
        public override bool IsPlanningResource => false;
        public override string PlanningResourceTitle { get; }
        public override string PlanningResourceSubTitle { get; }
        public override int PlanningResourceOrderId => 99;
        public override string PlanningResourceUrl => "";   
    }
}
