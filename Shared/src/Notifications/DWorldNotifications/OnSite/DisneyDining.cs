/*
 * Defines the general dining notification, owned by both on-site and off-site kinds, with a fixed
 * 215-day lead and a planning-resource entry. Every member is a constant override of
 * NotificationBase.
 */
#region

using System.Text.RegularExpressions;
using Shared.Enums;

#endregion

namespace Shared.Notifications.DWorldNotifications.OnSite
{
    public class DisneyDining : NotificationBase
    {
        public override int Id => 18;
        public override string NameId => nameof(DisneyDining);

        public override string NotificationDetailsLastUpdated => "10/30/2019";

        public override NotificationOwnerEnum NotificationOwner => NotificationOwnerEnum.Both;

        public override NotificationTypeEnum NotificationType => NotificationTypeEnum.Notification;

        public override string Name => "Disney Dining";

        public override bool DaysBeforeIsCalculated => false;

        /// <summary>
        /// A fixed count because DaysBeforeIsCalculated is false, unlike the wristband
        /// notification, which calls the base helper.
        /// </summary>
        public override int DaysBefore => 215;

        public override string MessageTitle => "Disney Dining";

        public override string MessageDescription => "Disney Dining";

        public override string NotificationDetailsText =>
            Regex.Replace(NotificationDetailsHtml, "<.*?>", string.Empty);

        public override string NotificationDetailsHtml => "";

        public override bool ShowOnNotificationList => true;

        public override bool IsImportantDate => false;

        public override int ImportantDateDaysOut => 0;

        /// <summary>
        /// A getter-only auto-property with no initializer, so it always returns null rather than
        /// an empty string; IsImportantDate is false here, so no booking-date label is set.
        /// </summary>
        public override string BookingDateTitle { get; }

        public override bool IsPlanningResource => true;

        public override string PlanningResourceTitle => "Disney Dining";

        /// <summary>
        /// Escaped quotes keep the two dining style names quoted inside the literal.
        /// </summary>
        public override string PlanningResourceSubTitle =>
            "Disney offers two styles of dining, \"Table - Service\" and \"Quick - Service\"";

        public override int PlanningResourceOrderId => 11;

        public override string PlanningResourceUrl =>
            "https://www.tripplanner.example/disney-dining";
    }
}
