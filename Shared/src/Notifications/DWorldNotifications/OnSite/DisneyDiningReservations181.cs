/*
 * Supplies the on-site reminder sent the day before the dining booking window opens, as constants
 * that NotificationBase turns into a due date and keys by NameId.
 */
using System;
using System.Text.RegularExpressions;
using Shared.Enums;

namespace Shared.Notifications.DWorldNotifications.OnSite
{
    public class DisneyDiningReservations181 : NotificationBase
    {
        public override int Id => 12;
        public override string NameId => "DisneyDiningReservations181";
        public override string NotificationDetailsLastUpdated => "10/30/2019";
        public override NotificationOwnerEnum NotificationOwner => NotificationOwnerEnum.OnSite;
        public override NotificationTypeEnum NotificationType => NotificationTypeEnum.Notification;
        public override string Name => "Disney Dining Reservations";
        public override bool DaysBeforeIsCalculated => false;
        /// <summary>
        /// 61 days before departure is one day ahead of DisneyDiningReservations180's 60, so the
        /// two notices arrive on consecutive days.
        /// </summary>
        public override int DaysBefore => 61;
        public override string MessageTitle => "Tomorrow your Disney Dining reservation booking window opens!";
        public override string MessageDescription => "Tomorrow starting at 6am Eastern time you can begin booking dining reservations.";
        /// <summary>
        /// Recomputed on each read by stripping tags from the HTML below.
        /// </summary>
        public override string NotificationDetailsText => Regex.Replace(NotificationDetailsHtml, "<.*?>", String.Empty);
        public override string NotificationDetailsHtml => @"";
        public override bool ShowOnNotificationList => true;
        public override bool IsImportantDate => false;
        public override int ImportantDateDaysOut => 0;
        /// <summary>
        /// Returns an empty string, while PlanningResourceTitle and PlanningResourceSubTitle below
        /// are getter-only auto-properties left null.
        /// </summary>
        public override string BookingDateTitle => "";
        public override bool IsPlanningResource => false;
        public override string PlanningResourceTitle { get; }
        public override string PlanningResourceSubTitle { get; }
        public override int PlanningResourceOrderId => 99;
        public override string PlanningResourceUrl => "https://www.parkplanner.example/on-site-day-before-adr";
    }
}
