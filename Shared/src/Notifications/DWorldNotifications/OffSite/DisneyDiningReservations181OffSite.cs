/*
 * Declares a second off-site notification from constant overrides of NotificationBase, shaped like
 * the 60-day off-site class but with DaysBefore 61, one more. Its details HTML is empty, so the
 * tag-stripped text is empty too, and IsPlanningResource is false.
 */
using System;
using Shared.Enums;

namespace Shared.Notifications.DWorldNotifications.OffSite
{
    public class DisneyDiningReservations181OffSite : NotificationBase
    {
        public override int Id => 20;

        public override string NameId => "DisneyDiningReservations181OffSite";

        public override string NotificationDetailsLastUpdated => "10/30/2019";

        public override NotificationOwnerEnum NotificationOwner => NotificationOwnerEnum.OffSite;

        public override NotificationTypeEnum NotificationType => NotificationTypeEnum.Notification;

        public override string Name => "Disney Dining Reservations";

        public override bool DaysBeforeIsCalculated => false;

        public override int DaysBefore => 61;


        public override string MessageTitle => @"Tomorrow your Disney Dining reservation booking window opens!";

        public override string MessageDescription => "Tomorrow starting at 6am Eastern time you can begin booking dining reservations.";

        public override string NotificationDetailsText
        {
            get
            {
                // The property is computed rather than stored, so the tag-stripping regex runs
                // again on every read; an empty input yields an empty output.
                string noHTML = System.Text.RegularExpressions.Regex.Replace(NotificationDetailsHtml, @"<.*?>", String.Empty);

                return noHTML;
            }
        }

        public override string NotificationDetailsHtml
        {
            get
            {
                return @"";
            }
        }

        public override bool ShowOnNotificationList => true;

        public override bool IsImportantDate => false;

        public override int ImportantDateDaysOut => 0;

        /// <summary>
        /// Returns an empty string, whereas a bare { get; } auto-property with no initializer would
        /// return null.
        /// </summary>
        public override string BookingDateTitle => "";

        #region Planning Resources
        public override bool IsPlanningResource => false;

        /// <summary>
        /// Never assigned in this class, so it reads as null, as does the subtitle below.
        /// </summary>
        public override string PlanningResourceTitle { get; }

        public override string PlanningResourceSubTitle { get; }

        public override int PlanningResourceOrderId => 99;

        public override string PlanningResourceUrl => "https://www.trip-planner.example/off-site-day-before-adr";
        #endregion
    }
}
