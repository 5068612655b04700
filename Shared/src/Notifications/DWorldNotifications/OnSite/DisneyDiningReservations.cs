/*
 * Defines the advance dining reservation notification for both owner kinds, fired at a fixed 60
 * days. It is also flagged as an important date 60 days out and listed as a planning resource with
 * order id 4.
 */
#region

using System.Text.RegularExpressions;
using Shared.Enums;

#endregion

namespace Shared.Notifications.DWorldNotifications.OnSite
{
    public class DisneyDiningReservations : NotificationBase
    {
        public override int Id => 11;
        public override string NameId => nameof(DisneyDiningReservations);

        public override string NotificationDetailsLastUpdated => "10/30/2019";

        /// <summary>
        /// Both, the same owner value the general dining notification uses, while most other
        /// classes in this folder use OnSite.
        /// </summary>
        public override NotificationOwnerEnum NotificationOwner => NotificationOwnerEnum.Both;

        public override NotificationTypeEnum NotificationType => NotificationTypeEnum.Notification;

        public override string Name => "Disney Dining Reservations";

        public override bool DaysBeforeIsCalculated => false;

        /// <summary>
        /// The number 60 is repeated in MessageDescription, ImportantDateDaysOut and
        /// BookingDateTitle as separate literals, so a change here must be made in all of them to
        /// keep the text consistent.
        /// </summary>
        public override int DaysBefore => 60;

        public override string MessageTitle => "Disney's Advanced Dining Reservations";

        public override string MessageDescription =>
            "You can begin making dining reservations 60 days prior to the start of your trip.";

        /// <summary>
        /// Re-evaluated on every read; tag stripping over the empty HTML below yields an empty
        /// details text.
        /// </summary>
        public override string NotificationDetailsText =>
            Regex.Replace(NotificationDetailsHtml, "<.*?>", string.Empty);

        public override string NotificationDetailsHtml => "";

        public override bool ShowOnNotificationList => true;

        public override bool IsImportantDate => true;

        public override int ImportantDateDaysOut => 60;

        public override string BookingDateTitle =>
            "Disney Dining Reservation Booking Opens\n(60 days out)";

        public override bool IsPlanningResource => true;

        public override string PlanningResourceTitle => "Disney's Advanced Dining Reservations";

        public override string PlanningResourceSubTitle =>
            "Select restaurants at Disney World Theme parks, Disney Resort hotels and Disney Springs accept Advanced Dining Reservations (ADRs).";

        public override int PlanningResourceOrderId => 4;

        public override string PlanningResourceUrl =>
            "https://www.tripplanner.example/disney-dining-reservations";
    }
}
