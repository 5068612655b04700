/*
 * Describes one on-site reminder about customizing wristbands as a set of overrides of
 * NotificationBase. Every value is a constant except DaysBefore, which comes from a base-class
 * helper. The plain-text details are derived from the HTML details each time they are read.
 */
#region

using System.Text.RegularExpressions;
using Shared.Enums;

#endregion

namespace Shared.Notifications.DWorldNotifications.OnSite
{
    public class CustomizeMagicBands : NotificationBase
    {
        public override int Id => 9;
        public override string NameId => nameof(CustomizeMagicBands);

        public override string NotificationDetailsLastUpdated => "10/30/2019";

        public override NotificationOwnerEnum NotificationOwner => NotificationOwnerEnum.OnSite;

        public override NotificationTypeEnum NotificationType => NotificationTypeEnum.Notification;

        public override string Name => "Customize MagicBands";

        /// <summary>
        /// True here because DaysBefore is not a constant but the result of the base
        /// CalculateDaysAfterDateSet call with 10, whereas the sibling notifications set this false
        /// and return a fixed count.
        /// </summary>
        public override bool DaysBeforeIsCalculated => true;

        public override int DaysBefore => CalculateDaysAfterDateSet(10);

        public override string MessageTitle => "Customize MagicBands";

        public override string MessageDescription =>
            "You can customize your MagicBands as soon as you have made your Disney Resort hotel reservation.";

        /// <summary>
        /// Strips tags with a lazy match, so each tag ends at its first '&gt;'. With the empty HTML
        /// below, the result is an empty string, and it is recomputed on every read.
        /// </summary>
        public override string NotificationDetailsText =>
            Regex.Replace(NotificationDetailsHtml, "<.*?>", string.Empty);

        public override string NotificationDetailsHtml => "";

        public override bool ShowOnNotificationList => true;

        public override bool IsImportantDate => true;

        /// <summary>
        /// Eleven, matching the '(11 days out)' wording in BookingDateTitle; the two are separate
        /// literals, so changing one leaves the label disagreeing with the number.
        /// </summary>
        public override int ImportantDateDaysOut => 11;

        public override string BookingDateTitle => "Last Chance To Customize Magic Bands\n(11 days out)";

        public override bool IsPlanningResource => true;

        public override string PlanningResourceTitle => "MagicBands";

        public override string PlanningResourceSubTitle => "What Is A MagicBand?";

        public override int PlanningResourceOrderId => 2;

        public override string PlanningResourceUrl => "https://www.tripplanner.example/magicbands";
    }
}
