/*
 * Supplies one fixed on-site reminder as constant overrides of NotificationBase, which turns
 * DaysBefore into a due date against the departure date and keys stored delivery state by NameId.
 */
using System;
using System.Text.RegularExpressions;
using Shared.Enums;

namespace Shared.Notifications.DWorldNotifications.OnSite
{
    public class CustomizeMagicBands11 : NotificationBase
    {
        public override int Id => 10;
        public override string NameId => "CustomizeMagicBands11";
        public override string NotificationDetailsLastUpdated => "2/23/2019";
        public override NotificationOwnerEnum NotificationOwner => NotificationOwnerEnum.OnSite;
        public override NotificationTypeEnum NotificationType => NotificationTypeEnum.Notification;
        public override string Name => "Customize MagicBands";
        public override bool DaysBeforeIsCalculated => false;
        /// <summary>
        /// Fixed offset: NotificationBase subtracts it from AppSettings.DepartureDate, so a
        /// departure on day 20 gives a due day of 9; CustomizeMagicBandsDayBefore uses 12 to land
        /// one day earlier.
        /// </summary>
        public override int DaysBefore => 11;
        public override string MessageTitle => "Today is the last day to customize your MagicBand.";
        public override string MessageDescription => "If you have not done so already log into your My Disney Experience account and do so now.";
        public override string NotificationDetailsText => Regex.Replace(NotificationDetailsHtml, "<.*?>", String.Empty);
        public override string NotificationDetailsHtml => @"";
        public override bool ShowOnNotificationList => true;
        public override bool IsImportantDate => false;
        public override int ImportantDateDaysOut => 0;
        /// <summary>
        /// Getter-only auto-properties with no initializer stay null, so BookingDateTitle and both
        /// planning-resource titles read as null here, not as empty strings.
        /// </summary>
        public override string BookingDateTitle { get; }
        public override bool IsPlanningResource => false;
        public override string PlanningResourceTitle { get; }
        public override string PlanningResourceSubTitle { get; }
        public override int PlanningResourceOrderId => 99;
        public override string PlanningResourceUrl => "https://www.parkplanner.example/on-site-magicbands";
    }
}
