using System.Text.RegularExpressions;

namespace Shared.Notifications.DWorldNotifications.AppReleaseNews
{
    /// <summary>
    /// App-news note about new pictures. It is kept off the list and has no details HTML.
    /// </summary>
    public class AddedPicsBeach10252022 : NotificationBase
    {
        /// <summary>
        /// Id 2339 does not clash with the other ids shown here.
        /// </summary>
        public override int Id => 2339;

        //Internal name - Use this to cancel Android notifications, etc...
        public override string NameId => "AddedPicsBeach10252022";

        //Date of last edit or creation of the details. Leave as is or empty if you have never edited the description
        public override string NotificationDetailsLastUpdated => "04/06/2021";

        //If both, this means it shows for all users, if user is not premium this also shows premium info & link
        public override Enums.NotificationOwnerEnum NotificationOwner => Enums.NotificationOwnerEnum.Both;

        //FreeNotification = Too Early, Notification = Becomes a notification between two dates
        //SpecialEvent = Independence date, Opening Date, etc.., Premium = Is Premium user notification
        public override Enums.NotificationTypeEnum NotificationType => Enums.NotificationTypeEnum.AppReleaseNews;

        //Name to refer to this internal notification, i.e. <Notification TypeSpecificEvent> 
        public override string Name => "New Pictures!";

        //Should this be calculated based on the days between dates
        public override bool DaysBeforeIsCalculated => true;

        //Number of days to show on our notification label, to the days
        public override int DaysBefore => 2000;

        //Message Title, i.e. New Disney Trivia Added!
        public override string MessageTitle => "New Pictures!";

        //Message Body i.e. Trivia Facts Added on 2/1/1955 'Just some random facts about the release of Disney Land'
        public override string MessageDescription => "New Pictures Have Been Added!\n\nTake a look tap the notification to see!";

        /// <summary>
        /// The stripped text is empty because the HTML is empty.
        /// </summary>
        public override string NotificationDetailsText => Regex.Replace(NotificationDetailsHtml, @"<.*?>", string.Empty);
        public override string NotificationDetailsHtml => "";

        //True/False If this shows on the notifications list
        public override bool ShowOnNotificationList => false;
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
        /// Not a planning resource, and the URL is empty.
        /// </summary>
        public override bool IsPlanningResource => false;
        public override string PlanningResourceTitle { get; }

        public override string PlanningResourceSubTitle { get; }
        public override int PlanningResourceOrderId => 99;

        public override string PlanningResourceUrl => "";

    }
}
