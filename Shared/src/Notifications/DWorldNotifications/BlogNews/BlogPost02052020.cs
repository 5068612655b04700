using System.Text.RegularExpressions;

namespace Shared.Notifications.DWorldNotifications.BlogNews
{
    /// <summary>
    /// Blog-news entry whose content is only the message and the post URL, since its details are
    /// empty.
    /// </summary>
    public class BlogPost02052020 : NotificationBase
    {
        /// <summary>
        /// Id 25 does not clash with the other ids shown here.
        /// </summary>
        public override int Id => 25;

        //Internal name - Use this to cancel Android notifications, etc...
        public override string NameId => "BlogPost02052020";

        //Date of last edit or creation of the details. Leave as is or empty if you have never edited the description
        public override string NotificationDetailsLastUpdated => "02/05/2020";

        //If both, this means it shows for all users, if user is not premium this also shows premium info & link
        public override Enums.NotificationOwnerEnum NotificationOwner => Enums.NotificationOwnerEnum.Both;

        /// <summary>
        /// The BlogNews type has no explanatory comment above it, unlike the other types.
        /// </summary>
        public override Enums.NotificationTypeEnum NotificationType => Enums.NotificationTypeEnum.BlogNews;

        //Name to refer to this internal notification, i.e. <Notification TypeSpecificEvent> 
        public override string Name => "Thunder Mountain Closing for Refurbishment";

        //Should this be calculated based on the days between dates
        public override bool DaysBeforeIsCalculated => true;

        //Number of days to show on our notification label, to the days
        public override int DaysBefore => 2000;

        //Message Title, i.e. New Disney Trivia Added!
        public override string MessageTitle => "Thunder Mountain Closing for Refurbishment";

        //Message Body i.e. Trivia Facts Added on 2/1/1955 'Just some random facts about the release of Disney Land'
        public override string MessageDescription => "Big Thunder Mountain Railroad Closing for Refurbishment during May 2020\n\nTap the notification for details!";

        /// <summary>
        /// The stripped text is empty here.
        /// </summary>
        public override string NotificationDetailsText => Regex.Replace(NotificationDetailsHtml, @"<.*?>", string.Empty);
        /// <summary>
        /// Empty details, so the notification relies on PlanningResourceUrl for the post.
        /// </summary>
        public override string NotificationDetailsHtml => @"";

        //True/False If this shows on the notifications list
        public override bool ShowOnNotificationList => true;
        /// <summary>
        /// Not an important date.
        /// </summary>
        public override bool IsImportantDate => false;
        public override int ImportantDateDaysOut => 0;

        /// <summary>
        /// Always null, since nothing assigns it.
        /// </summary>
        public override string BookingDateTitle { get; }

        /// <summary>
        /// Not a planning resource, even though a URL is set.
        /// </summary>
        public override bool IsPlanningResource => false;
        public override string PlanningResourceTitle { get; }

        public override string PlanningResourceSubTitle { get; }
        public override int PlanningResourceOrderId => 99;

        public override string PlanningResourceUrl => "https://www.syvedex.com/post/big-thunder-mountain-railroad-closing-for-refurbishment-in-may-2020";

    }
}
