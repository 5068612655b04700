/*
 * Supplies the on-site reminder for the day the dining booking window opens, as constants that
 * NotificationBase turns into a due date and keys by NameId.
 */
using System;
using System.Text.RegularExpressions;
using Shared.Enums;

namespace Shared.Notifications.DWorldNotifications.OnSite
{
    public class DisneyDiningReservations180 : NotificationBase
    {
        public override int Id => 12;
        public override string NameId => "DisneyDiningReservations180";
        public override string NotificationDetailsLastUpdated => "10/30/2019";
        public override NotificationOwnerEnum NotificationOwner => NotificationOwnerEnum.OnSite;
        public override NotificationTypeEnum NotificationType => NotificationTypeEnum.Notification;
        public override string Name => "Disney Dining Reservations";
        public override bool DaysBeforeIsCalculated => false;
        /// <summary>
        /// Sixty days before departure; DisneyDiningReservations181 uses 61, so its day-before
        /// notice is due exactly one day ahead of this one.
        /// </summary>
        public override int DaysBefore => 60;
        public override string MessageTitle => "Your dining reservation booking window is open!";
        public override string MessageDescription => "Starting today you can begin making your Disney Dining reservations for the entire length of your stay (60+10).";
        /// <summary>
        /// Removes each tag with a lazy match, e.g. "&lt;p&gt;a&lt;/p&gt;" becomes "a"; the HTML
        /// below is empty, so the text is empty too.
        /// </summary>
        public override string NotificationDetailsText => Regex.Replace(NotificationDetailsHtml, "<.*?>", String.Empty);
        public override string NotificationDetailsHtml => @"";
        public override bool ShowOnNotificationList => true;
        public override bool IsImportantDate => false;
        public override int ImportantDateDaysOut => 0;
        /// <summary>
        /// These getter-only auto-properties have no initializer and stay null.
        /// </summary>
        public override string BookingDateTitle { get; }
        public override bool IsPlanningResource => false;
        public override string PlanningResourceTitle { get; }
        public override string PlanningResourceSubTitle { get; }
        public override int PlanningResourceOrderId => 99;
        public override string PlanningResourceUrl => "https://www.parkplanner.example/on-site-day-of-adr";
    }
}
