/*
 * Defines one notification entirely through constant property overrides of NotificationBase, with
 * no fields, constructor or logic beyond the getters. DaysBefore is 60 and the planning-resource
 * flag is false. NotificationDetailsText is rebuilt on each read by stripping tags from
 * NotificationDetailsHtml, which is empty here, so both return an empty string.
 */
using System;
using Shared.Enums;

namespace Shared.Notifications.DWorldNotifications.OffSite
{
    public class DisneyDiningReservations180OffSite : NotificationBase
    {
        public override int Id => 4;

        public override string NameId => "DisneyDiningReservations180OffSite";

        public override string NotificationDetailsLastUpdated => "10/30/2019";

        public override NotificationOwnerEnum NotificationOwner => NotificationOwnerEnum.OffSite;

        public override NotificationTypeEnum NotificationType => NotificationTypeEnum.Notification;

        public override string Name => "Disney Dining Reservations";

        public override bool DaysBeforeIsCalculated => false;

        public override int DaysBefore => 60;


        public override string MessageTitle => @"Your dining reservation booking window is open!";

        public override string MessageDescription => "Starting today you can begin making your Disney dining reservations.";

        public override string NotificationDetailsText
        {
            get
            {
                // The lazy <.*?> pattern removes each tag on its own, so "<b>Hi</b>" gives "Hi".
                // Regex.Replace throws ArgumentNullException if the HTML getter ever returns null.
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
        /// A get-only auto-property with no initializer, and no constructor sets it, so it always
        /// returns null rather than an empty string.
        /// </summary>
        public override string BookingDateTitle { get; }

        #region Planning Resources
        public override bool IsPlanningResource => false;

        /// <summary>
        /// PlanningResourceTitle and PlanningResourceSubTitle likewise stay null, since nothing in
        /// the class assigns them.
        /// </summary>
        public override string PlanningResourceTitle { get; }

        public override string PlanningResourceSubTitle { get; }

        public override int PlanningResourceOrderId => 99;

        public override string PlanningResourceUrl => "https://www.trip-planner.example/off-site-day-of-adr";
        #endregion
    }
}
