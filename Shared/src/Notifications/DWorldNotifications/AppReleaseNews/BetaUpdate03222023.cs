/*
 * Gives NotificationBase the fixed data of one app-release-news notification: every member is an
 * override returning a constant, so callers read identity, timing, message and planning-resource
 * settings straight from these properties. Only NotificationDetailsText is derived, from
 * NotificationDetailsHtml.
 */
using Shared.Enums;
using System.Text.RegularExpressions;

namespace Shared.Notifications.DWorldNotifications.AppReleaseNews
{
    public class BetaUpdate03222023: NotificationBase
    {
        public override int Id => 29;

        public override string NameId => "BetaUpdate03222023";

        public override string NotificationDetailsLastUpdated => "03/11/2022";

        public override NotificationOwnerEnum NotificationOwner => NotificationOwnerEnum.Both;

        public override NotificationTypeEnum NotificationType => NotificationTypeEnum.AppReleaseNews;

        public override string Name => "Beta Testing Needed!";

        /// <summary>
        /// DaysBeforeIsCalculated is true here, while DaysBefore is the fixed 2000 rather than a
        /// call to CalculateDaysAfterDateSet.
        /// </summary>
        public override bool DaysBeforeIsCalculated => true;

        public override int DaysBefore => 2000;

        public override string MessageTitle => "Beta Testing Needed!";

        public override string MessageDescription => "In this update, I added Weather to the app. So if you would be able to check it out and let me know what you think, that would be great.\n\n\n\n Thank you \n\tJamie";

        /// <summary>
        /// Strips each shortest run from &lt; to &gt; and is recomputed on every read; with the
        /// empty HTML below the result is an empty string.
        /// </summary>
        public override string NotificationDetailsText => Regex.Replace(NotificationDetailsHtml, "<.*?>", string.Empty);

        public override string NotificationDetailsHtml => "";
        public override bool ShowOnNotificationList => false;
        public override bool IsImportantDate => false;

        public override int ImportantDateDaysOut => 0;

        /// <summary>
        /// Has no initializer, so it reads as null, as do the two planning-resource titles below.
        /// </summary>
        public override string BookingDateTitle { get; }
        public override bool IsPlanningResource => false;
        public override string PlanningResourceTitle { get; }
        public override string PlanningResourceSubTitle { get; }
        public override int PlanningResourceOrderId => 99;
        public override string PlanningResourceUrl => "";
    }
}
