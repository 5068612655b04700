/*
 * Abstract base for the notification classes: subclasses supply constant text, offsets and flags,
 * and the base turns them into dates and send checks using AppSettings. Per-notification state is
 * not held in fields but read and written through NotificationAppService, with NameId as the only
 * key. DeliveredDate and GetFormatDateDue both take the due day as departure minus DaysBefore, and
 * IsItTimeToNotify combines a days-left threshold, the first-use flag and ValidHours.
 */
using System;
using System.Collections.Generic;
using Shared.ExtentionMethods;
using Shared.Interfaces;
using Shared.Models;
using Shared.Services;

namespace Shared.Notifications
{
    public abstract class NotificationBase : INotification
    {
        public abstract int Id { get; }
        public abstract string NameId { get; }
        public abstract Enums.NotificationTypeEnum NotificationType { get; }
        public abstract Enums.NotificationOwnerEnum NotificationOwner { get; }
        public abstract string Name { get; }
        public abstract bool DaysBeforeIsCalculated { get; }
        public abstract int DaysBefore { get; }
        public abstract string MessageTitle { get; }
        public abstract string MessageDescription { get; }
        public abstract string NotificationDetailsText { get; }
        public abstract string NotificationDetailsHtml { get; }
        public abstract string NotificationDetailsLastUpdated { get; }
        public abstract bool ShowOnNotificationList { get; }
        
        public abstract bool IsImportantDate { get; }
        public abstract int ImportantDateDaysOut { get; }
        public abstract string BookingDateTitle { get; }
        public abstract bool IsPlanningResource { get; }
        public abstract string PlanningResourceTitle { get; }
        public abstract string PlanningResourceSubTitle { get; }
        public abstract int PlanningResourceOrderId { get; }
        public abstract string PlanningResourceUrl { get; }

        /// <summary>
        /// No backing field here or in the next two properties: each get and set passes only NameId
        /// to the service, so notifications with the same NameId share this state.
        /// </summary>
        public DateTime? NotificationRemindMeLater
        {
            get => NotificationAppService.GetNotificationRemindMeLater(NameId);
            set => NotificationAppService.SetNotificationRemindMeLater(NameId, value);
        }

        public bool Delivered
        {
            get => NotificationAppService.GetNotificationDelivered(NameId);
            set => NotificationAppService.SetNotificationDelivered(NameId, value);
        }

        public DateTime? IOSScheduledDateTime
        {
            get => NotificationAppService.GetIOSNotificationScheduledDateTime(NameId);
            set => NotificationAppService.SetIOSNotificationScheduledDateTime(NameId, value);
        }

        public virtual DateTime DeliveredDate
        {
            get
            {
                // The two news types return a stored date keyed by NameId; every other type is
                // dated from departure below.
                if (NotificationType == Enums.NotificationTypeEnum.AppReleaseNews || NotificationType == Enums.NotificationTypeEnum.BlogNews)
                    return NotificationAppService.GetNotificationDeliveredDate(NameId);
                
                var dueDate = AppSettings.DepartureDate;
                // A departure at 10:00 on day 20 with DaysBefore 11 gives day 9, and .Date then
                // drops the time to midnight.
                dueDate = dueDate.AddDays(-DaysBefore);
                return dueDate.Date;
            }
            // Assignments are discarded; the getter alone decides the value.
            set { }
        }

        public bool IsItTimeToNotify(int notifyDaysOut)
        {
            // All three must hold. With notifyDaysOut 60, DaysLeft 60 passes and 61 fails. The
            // first-use questions must be answered, and the current time must be outside quiet
            // hours.
            if (AppSettings.DaysLeft <= notifyDaysOut && AppSettings.FirstTimeUseQuestionsAnswered && ValidHours())
                return true;

            return false;
        }

        public bool ValidHours()
        {
            var startNoNotifyTimeSpan = AppSettings.NoNotifyStart;
            var endNoNotifyTimeSpan = AppSettings.NoNotifyFinish;
            var currentTime = DateTime.Now.TimeOfDay;
            
            // A quiet window within one day, e.g. 13:00 to 15:00; both ends count as quiet, so
            // 15:00 returns false.
            if (startNoNotifyTimeSpan < endNoNotifyTimeSpan)
                return !(startNoNotifyTimeSpan <= currentTime && currentTime <= endNoNotifyTimeSpan);

            // A window that wraps past midnight, e.g. 22:00 to 07:00: only times strictly between
            // 07:00 and 22:00 pass. Equal start and end also land here, and then no time passes.
            return endNoNotifyTimeSpan < currentTime && currentTime < startNoNotifyTimeSpan;
        }

        public IList<INotification> GetNotificationList()
        {
            return NotificationAppService.GetNotificationList(null);
        }

        /// <summary>
        ///     Calculate the days left before or after a current date for the due date
        /// </summary>
        public int CalculateDaysAfterDateSet(int daysAfterToSend)
        {
            // Whole days from the date-set day to departure, less the offset. For example, 90 days
            // apart with daysAfterToSend 7 gives 83, while 15 days apart gives 8, which is raised
            // to 10 below, as is any negative result.
            var daysToCalculate = (AppSettings.DepartureDate.Date - AppSettings.DepartureDateSetDate.Date).Days - daysAfterToSend;

            // never go below 10 days out, always keep at least 10
            if (daysToCalculate < 10)
                return 10;

            return daysToCalculate;
        }

        public string DateDueOnString { get; }

        /// <summary>
        ///     Formats the day when the item is due Sunday, July 17th, 2016
        /// </summary>
        public string GetFormatDateDue()
        {
            var dueDate = AppSettings.DepartureDate.AddDays(-DaysBefore);
            // DayOfWeek.ToString() gives the enum name, so the weekday is always English, while
            // the MMMM format on the next line uses the current culture's month names.
            var dayName = dueDate.DayOfWeek.ToString();
            var month = dueDate.ToString("MMMM");
            var day = dueDate.Day.DisplayWithSuffix();
            var year = dueDate.Year.ToString();
            return $"{dayName}, {month} {day}, {year}";
        }
    }
}
