/*
 * Defines the off-site notice whose DaysBefore is computed rather than fixed, and marks it as a
 * planning resource with order value 2. Its HTML body is the empty string, so
 * NotificationDetailsText is empty as well.
 */
using System;
using Shared.Enums;

namespace Shared.Notifications.DWorldNotifications.OffSite
{
    public class TipMagicBandsOffSite : NotificationBase
    {
        public override int Id => 8;
        public override string NameId => "TipMagicBandsOffSite";
        public override string NotificationDetailsLastUpdated => "2/23/2019";

        public override NotificationOwnerEnum NotificationOwner => NotificationOwnerEnum.OffSite;
        public override NotificationTypeEnum NotificationType => NotificationTypeEnum.Notification;


        public override string Name => "MagicBands";
        /// <summary>
        /// True here, the only class in this namespace to set it, and it matches the computed
        /// DaysBefore below.
        /// </summary>
        public override bool DaysBeforeIsCalculated => true;
        /// <summary>
        /// Because the property is expression-bodied, CalculateDaysAfterDateSet(10) runs on every
        /// read and its result is not cached here.
        /// </summary>
        public override int DaysBefore => CalculateDaysAfterDateSet(10);
        public override string MessageTitle => "MagicBands";
        public override string MessageDescription => "What is a MagicBand?";
        public override string NotificationDetailsText => System.Text.RegularExpressions.Regex.Replace(NotificationDetailsHtml, "<.*?>", string.Empty);
        /// <summary>
        /// Empty verbatim string. Regex.Replace on an empty input returns an empty string, so both
        /// detail properties are empty rather than null.
        /// </summary>
        public override string NotificationDetailsHtml => @"";
        public override bool ShowOnNotificationList => true;
        public override bool IsImportantDate => false;
        public override int ImportantDateDaysOut => 0;
        /// <summary>
        /// Never assigned, so it reads as null.
        /// </summary>
        public override string BookingDateTitle { get; }
        public override bool IsPlanningResource => true;
        public override string PlanningResourceTitle => "MagicBands";
        public override string PlanningResourceSubTitle => "What Is A MagicBand?";
        /// <summary>
        /// 2 is the smallest order value among the classes here that are planning resources.
        /// </summary>
        public override int PlanningResourceOrderId => 2;
        public override string PlanningResourceUrl => "https://www.syvedex.com/magicbands";

        public TipMagicBandsOffSite()
        {
        }
    }
}
