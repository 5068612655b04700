/*
 * Defines a 20-day follow-up to the airport transfer notification, reminding on-site guests to
 * check their paperwork and luggage tags. It shares that class's planning-resource URL but is not
 * itself a planning resource.
 */
#region

using System.Text.RegularExpressions;
using Shared.Enums;

#endregion

namespace Shared.Notifications.DWorldNotifications.OnSite
{
    public class MagicalExpress20Days : NotificationBase
    {
        public override int Id => 23;
        public override string NameId => nameof(MagicalExpress20Days);

        public override string NotificationDetailsLastUpdated => "10/30/2019";

        public override NotificationOwnerEnum NotificationOwner => NotificationOwnerEnum.OnSite;

        public override NotificationTypeEnum NotificationType => NotificationTypeEnum.Notification;

        public override string Name => "It's almost time!";

        public override bool DaysBeforeIsCalculated => false;

        /// <summary>
        /// A fixed 20 days, the later of the two transfer reminders; the other uses 75.
        /// </summary>
        public override int DaysBefore => 20;

        public override string MessageTitle => "It's almost time!";

        public override string MessageDescription =>
            "If using Disney’s Magical Express and complementary luggage delivery service make sure you have received your paperwork and luggage tags.";

        public override string NotificationDetailsText =>
            Regex.Replace(NotificationDetailsHtml, "<.*?>", string.Empty);

        public override string NotificationDetailsHtml => "";

        public override bool ShowOnNotificationList => true;

        public override bool IsImportantDate => false;

        public override int ImportantDateDaysOut => 0;

        public override string BookingDateTitle { get; }

        public override bool IsPlanningResource => false;

        /// <summary>
        /// An empty string here while PlanningResourceSubTitle is null, so callers see two
        /// different blank values for the unused planning-resource fields.
        /// </summary>
        public override string PlanningResourceTitle => "";

        public override string PlanningResourceSubTitle { get; }

        /// <summary>
        /// Zero, whereas the non-resource booking-window notification uses 99.
        /// </summary>
        public override int PlanningResourceOrderId => 0;

        public override string PlanningResourceUrl =>
            "https://www.tripplanner.example/disneys-magical-express";
    }
}
