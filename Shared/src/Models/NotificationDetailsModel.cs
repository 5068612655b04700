/*
 * Describes one notification entry for a list, carrying its text, delivery state and optional
 * booking-date or planning-resource details. Display strings are computed on every read. The due
 * date comes from the app-wide departure date shifted back by ImportantDateDaysOut, and the sent
 * text comes from DeliveredDate. The three share requests each build a new Xamarin.Essentials
 * ShareTextRequest from current property values. They differ only in which title fills the subject
 * and the quoted name in the text.
 */
using Shared.ExtentionMethods;
using Shared.Enums;
using Shared.Interfaces;
using System;
using System.Collections.Generic;
using Xamarin.Essentials;

namespace Shared.Models
{
    /// <summary>
    /// Used to popular the Notifications List
    /// </summary>
    public class NotificationDetailsModel : INotification
    {
        public int Id { get; set; }
        public string Name { get ; set; }
        public string? NotificationDetailsLastUpdated { get; set; }
        public bool DaysBeforeIsCalculated { get; set; }
        public int DaysBefore { get; set; }
        /// <summary>
        /// Recomputed on each read, e.g. DaysBefore 3 gives "(3 Days Before)", whatever
        /// DaysBeforeIsCalculated holds.
        /// </summary>
        public string? DaysBeforeText => $"({DaysBefore} Days Before)";
        public string? NameId { get; set; }
        public string? MessageTitle { get; set; } 
        public string? MessageDescription { get; set; }
        public string? NotificationDetailsText { get; set; }
        public string? NotificationDetailsHtml { get; set; }
        public bool ShowOnNotificationList { get; set; }
        public bool Delivered { get; set; }
        public DateTime DeliveredDate { get; set; }
        public NotificationOwnerEnum NotificationOwner { get; set; }
        public NotificationTypeEnum NotificationType { get; set; }
        public DateTime? NotificationRemindMeLater { get; set; }

        public IList<INotification> GetNotificationList()
        {
            return new List<INotification>();
        }

        public bool IsItTimeToNotify(int notifyDaysOut)
        {
            return true;
        }

        /// <summary>
        /// These strings are rebuilt from current values on every read, so they follow later
        /// changes to AppSettings.DepartureDate, ImportantDateDaysOut or DeliveredDate.
        /// </summary>
        public string DateDueOnString => GetFormatDateDue();
        public bool IsImportantDate { get; set; }
        public int ImportantDateDaysOut { get; set; }
        public string? BookingDateTitle { get; set; }
        public string DateSentText => GetFormatDateSent();

        public bool IsPlanningResource { get; set; }
        public string? PlanningResourceTitle { get; set; }
        public string? PlanningResourceSubTitle { get; set; }
        public int PlanningResourceOrderId { get; set; }
        public string? PlanningResourceUrl { get; set; }
        /// <summary>
        /// Returns a fresh request per read: Subject carries the resource title, Title and Uri come
        /// from the subtitle and URL, and the text ends in a newline.
        /// </summary>
        public ShareTextRequest PlanningResourceShareRequest
        {
            get
            {
                return new ShareTextRequest()
                {
                    Subject = PlanningResourceTitle,
                    Title = PlanningResourceSubTitle,
                    Text = @$"Below is a link to some information about ""{PlanningResourceTitle}"" a Planning Resource from the Countdown To The Mouse App which you can find in the Google Play store and the Apple's App Store" +"\n",
                    Uri = PlanningResourceUrl
                };
            }
        }
        /// <summary>
        /// Same shape as the planning-resource request, but the subject and quoted name come from
        /// BookingDateTitle.
        /// </summary>
        public ShareTextRequest BookingDateShareRequest
        {
            get
            {
                return new ShareTextRequest()
                {
                    Subject = BookingDateTitle,
                    Title = PlanningResourceSubTitle,
                    Text = @$"Below is a link to some information about ""{BookingDateTitle}"" a Planning Resource from the Countdown To The Mouse App which you can find in the Google Play store and the Apple's App Store" + "\n",
                    Uri = PlanningResourceUrl
                };
            }
        }
        /// <summary>
        /// Same shape again, using Name for the subject and the quoted name.
        /// </summary>
        public ShareTextRequest NotificationShareRequest
        {
            get
            {
                return new ShareTextRequest()
                {
                    Subject = Name,
                    Title = PlanningResourceSubTitle,
                    Text = @$"Below is a link to some information about ""{Name}"" a Planning Resource from the Countdown To The Mouse App which you can find in the Google Play store and the Apple's App Store" + "\n",
                    Uri = PlanningResourceUrl
                };
            }
        }

        public string GetFormatDateDue()
        {
            //subtract days to get the correct date
            var dateSnotifyOn = AppSettings.DepartureDate.AddDays(-ImportantDateDaysOut);

            // The parts use the current culture's names. With ImportantDateDaysOut 7 the date is
            // seven days before departure, shown as abbreviated weekday, full month name, the day
            // number passed through DisplayWithSuffix, and the year.
            var dayOfWeek = dateSnotifyOn.ToString("ddd");
            var month = dateSnotifyOn.ToString("MMMM");
            var day = dateSnotifyOn.Day.DisplayWithSuffix();
            var year = dateSnotifyOn.Year.ToString();
            return String.Format("{0}, {1} {2}, {3}", dayOfWeek, month, day, year);
        }

        public string GetFormatDateSent()
        {
            // In a custom format the slashes become the current culture's date separator, so the
            // text is not always slash-separated.
            var dateWeWillSendIt = DeliveredDate.ToString("MM/dd/yyyy");
            return String.Format("Sent On: {0}", dateWeWillSendIt);
        }
    }
}
