/*
 * Supplies the reminder that comes one day before CustomizeMagicBands11, as constant overrides
 * that NotificationBase turns into a due date and keys by NameId.
 */
using System;
using System.Text.RegularExpressions;
using Shared.Enums;

namespace Shared.Notifications.DWorldNotifications.OnSite
{
    public class CustomizeMagicBandsDayBefore : NotificationBase
    {
        public override int Id => 21;
        public override string NameId => "CustomizeMagicBandsDayBefore";
        public override string NotificationDetailsLastUpdated => "10/30/2019";
        public override NotificationOwnerEnum NotificationOwner => NotificationOwnerEnum.OnSite;
        public override NotificationTypeEnum NotificationType => NotificationTypeEnum.Notification;
        public override string Name => "Tomorrow is the last day to customize your magic band";
        /// <summary>
        /// NotificationBase never reads this flag; its due-date code subtracts DaysBefore directly,
        /// so the value below is used as written.
        /// </summary>
        public override bool DaysBeforeIsCalculated => true;
        /// <summary>
        /// 12 days before departure is one day ahead of CustomizeMagicBands11's 11, which matches
        /// the "tomorrow" wording of the message.
        /// </summary>
        public override int DaysBefore => 12;
        public override string MessageTitle => "Tomorrow is the last day to customize your magic band";
        public override string MessageDescription => "If you do not customize by tomorrow you will not be able to have the MagicBand shipped to you.";
        public override string NotificationDetailsText => Regex.Replace(NotificationDetailsHtml, "<.*?>", String.Empty);
        public override string NotificationDetailsHtml => @"";
        public override bool ShowOnNotificationList => true;
        public override bool IsImportantDate => false;
        public override int ImportantDateDaysOut => 0;
        public override string BookingDateTitle => "";
        public override bool IsPlanningResource => false;
        public override string PlanningResourceTitle => "";
        /// <summary>
        /// Unlike the title above, which returns an empty string, this getter-only auto-property
        /// has no initializer and stays null.
        /// </summary>
        public override string PlanningResourceSubTitle { get; }
        public override int PlanningResourceOrderId => 0;
        public override string PlanningResourceUrl => "https://www.parkplanner.example/magicbands";
    }
}
