using System;
using System.Text.RegularExpressions;
using Shared.Models;

namespace Shared.Notifications.DWorldNotifications.BlogNews
{
    /// <summary>
    /// Blog-news base with every text field left empty, including NameId, so it has no name to
    /// cancel by.
    /// </summary>
    public class BlogPostNotificationBase : NotificationBase
    {
        /// <summary>
        /// Id 777 is fixed for every instance of this type.
        /// </summary>
        public override int Id => 777;

        //Internal name - Use this to cancel Android notifications, etc...
        public override string NameId => "";

        //Date of last edit or creation of the details. Leave as is or empty if you have never edited the description
        public override string NotificationDetailsLastUpdated => "";

        //If both, this means it shows for all users, if user is not premium this also shows premium info & link
        public override Enums.NotificationOwnerEnum NotificationOwner => Enums.NotificationOwnerEnum.Both;

        public override Enums.NotificationTypeEnum NotificationType => Enums.NotificationTypeEnum.BlogNews;

        //Name to refer to this internal notification, i.e. <Notification TypeSpecificEvent> 
        public override string Name => "";

        //Should this be calculated based on the days between dates
        public override bool DaysBeforeIsCalculated => true;

        //Number of days to show on our notification label, to the days
        public override int DaysBefore => 2000;

        //Message Title, i.e. New Disney Trivia Added!
        public override string MessageTitle => "";

        //Message Body i.e. Trivia Facts Added on 2/1/1955 'Just some random facts about the release of Disney Land'
        public override string MessageDescription => "";

        /// <summary>
        /// An empty source gives an empty result.
        /// </summary>
        public override string NotificationDetailsText => Regex.Replace(NotificationDetailsHtml, @"<.*?>", string.Empty);
        public override string NotificationDetailsHtml => @"";

        //True/False If this shows on the notifications list
        public override bool ShowOnNotificationList => true;
        public override bool IsImportantDate => false;
        public override int ImportantDateDaysOut => 0;

        /// <summary>
        /// Always null, since nothing assigns it.
        /// </summary>
        public override string BookingDateTitle { get; }

        public override bool IsPlanningResource => false;
        public override string PlanningResourceTitle { get; }

        public override string PlanningResourceSubTitle { get; }
        public override int PlanningResourceOrderId => 99;

        public override string PlanningResourceUrl => "";

    }

    /// <summary>
    /// Data shape for a blog post, with a publish date, an image and a quiet-hours check.
    /// </summary>
    public class BlogPostNotificationModel
    {
        public int Id { get; set; }
        //Internal name - Use this to cancel Android notifications, etc...
        public string NameId { get; set; }

        //Date of last edit or creation of the details. Leave as is or empty if you have never edited the description
        public string NotificationDetailsLastUpdated { get; set; }
        public string PostUrl { get; set; }
        //If both, this means it shows for all users, if user is not premium this also shows premium info & link
        public Enums.NotificationOwnerEnum NotificationOwner { get; set; }
        public Enums.NotificationTypeEnum NotificationType { get; set; }
        //Name to refer to this internal notification, i.e. <Notification TypeSpecificEvent> 
        public string Name { get; set; }
        //Message Title, i.e. New Disney Trivia Added!
        public string MessageTitle { get; set; }
        //Message Body i.e. Trivia Facts Added on 2/1/1955 'Just some random facts about the release of Disney Land'
        public string MessageDescription { get; set; }
        /// <summary>
        /// Raw image bytes; null when no image is set.
        /// </summary>
        public byte[] PostImageByteArray { get; set; }

        public DateTime PublishDate { get; set; }

        /// <summary>
        /// False during the quiet window from NoNotifyStart to NoNotifyFinish, with both ends
        /// included, and true otherwise. Example: a window from 22:00 to 07:00 wraps past midnight,
        /// so 23:00 is quiet and 12:00 is allowed. If start equals end, nothing is allowed, because
        /// the strict comparisons never both hold.
        /// </summary>
        public bool ValidHours()
        {
            var start = AppSettings.NoNotifyStart;
            var end = AppSettings.NoNotifyFinish;

            // Uses the device's local clock time, not UTC.
            var now = DateTime.Now.TimeOfDay;

            // see if start comes before end
            if (start < end)
                return !(start <= now && now <= end);

            // start is after end, so valid hours lie between end and start
            return end < now && now < start;
        }
    }
}
