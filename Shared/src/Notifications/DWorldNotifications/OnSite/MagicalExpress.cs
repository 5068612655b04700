/*
 * Defines the airport transfer notification for on-site stays, fired at a fixed 75 days and listed
 * as a planning resource. The 20-day transfer reminder class uses the same planning-resource URL
 * for the later follow-up.
 */
#region

using System.Text.RegularExpressions;
using Shared.Enums;

#endregion

namespace Shared.Notifications.DWorldNotifications.OnSite
{
    public class MagicalExpress : NotificationBase
    {
        public override int Id => 15;
        public override string NameId => nameof(MagicalExpress);

        public override string NotificationDetailsLastUpdated => "10/30/2019";

        public override NotificationOwnerEnum NotificationOwner => NotificationOwnerEnum.OnSite;

        public override NotificationTypeEnum NotificationType => NotificationTypeEnum.Notification;

        public override string Name => "Magical Express";

        public override bool DaysBeforeIsCalculated => false;

        /// <summary>
        /// A literal 75, not calculated, because DaysBeforeIsCalculated is false.
        /// </summary>
        public override int DaysBefore => 75;

        public override string MessageTitle => "Flying to Disney?";

        public override string MessageDescription =>
            "If flying into Orlando International Airport you can utilize Disney's Complementary motorcoach and luggage delivery service.";

        /// <summary>
        /// Tag stripping over the empty HTML below yields an empty string; the property recomputes
        /// this on every read instead of caching it.
        /// </summary>
        public override string NotificationDetailsText =>
            Regex.Replace(NotificationDetailsHtml, "<.*?>", string.Empty);

        public override string NotificationDetailsHtml => "";

        public override bool ShowOnNotificationList => true;

        public override bool IsImportantDate => false;

        public override int ImportantDateDaysOut => 0;

        /// <summary>
        /// No initializer, so it returns null; IsImportantDate is false and ImportantDateDaysOut is
        /// 0, so no booking-date label is set.
        /// </summary>
        public override string BookingDateTitle { get; }

        public override bool IsPlanningResource => true;

        /// <summary>
        /// This title uses a typographic apostrophe while the subtitle uses a straight one.
        /// </summary>
        public override string PlanningResourceTitle => "Disney’s Magical Express";

        public override string PlanningResourceSubTitle => "What is Disney's Magical Express?";

        public override int PlanningResourceOrderId => 6;

        public override string PlanningResourceUrl =>
            "https://www.tripplanner.example/disneys-magical-express";
    }
}
