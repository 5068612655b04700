using System.Text.RegularExpressions;

namespace Shared.Notifications.DWorldNotifications.Both
{
    /// <summary>
    /// Fixed reminder three days before the trip about in-app trivia.
    /// </summary>
    public class TriviaReminderThreeDays : NotificationBase
    {
        /// <summary>
        /// Id 2 is shared with two other reminders, so cancel by NameId, not Id.
        /// </summary>
        public override int Id => 2;

        //Internal name - Use this to cancel Android notifications, etc...
        public override string NameId => "TriviaReminderThreeDays";

        //Date of last edit or creation of the details. Leave as is or empty if you have never edited the description
        public override string NotificationDetailsLastUpdated => "";

        //If both, this means it shows for all users, if user is not premium this also shows premium info & link
        public override Enums.NotificationOwnerEnum NotificationOwner => Enums.NotificationOwnerEnum.Both;

        //FreeNotification = Too Early, Notification = Becomes a notification between two dates
        //SpecialEvent = Independence date, Opening Date, etc.., Premium = Is Premium user notification
        public override Enums.NotificationTypeEnum NotificationType => Enums.NotificationTypeEnum.Notification;

        //Name to refer to this internal notification, i.e. <Notification TypeSpecificEvent> 
        public override string Name => "Disney Trivia for your travel day?";

        //Should this be calculated based on the days between dates
        public override bool DaysBeforeIsCalculated => false;

        //Number of days to show on our notification label, to the days
        public override int DaysBefore => 3;

        //Message Title, i.e. New Disney Trivia Added!
        public override string MessageTitle => "Disney Trivia for your travel day?";

        //Message Body i.e. Trivia Facts Added on 2/1/1955 'Just some random facts about the release of Disney Land'
        public override string MessageDescription => "Don't forget, we have Disney Trivia for your travel day!";

        /// <summary>
        /// Tag stripping leaves just the heading text and a newline.
        /// </summary>
        public override string NotificationDetailsText => Regex.Replace(NotificationDetailsHtml, @"<.*?>", string.Empty);
        public override string NotificationDetailsHtml => @"<h3>Don't forget we have Disney Trivia for your travel day!!!</h3>
";

        //True/False If this shows on the notifications list
        public override bool ShowOnNotificationList => false;
        /// <summary>
        /// Not an important date; days-out 0.
        /// </summary>
        public override bool IsImportantDate => false;
        public override int ImportantDateDaysOut => 0;

        /// <summary>
        /// Nothing assigns this, so it is always null.
        /// </summary>
        public override string BookingDateTitle { get; }

        /// <summary>
        /// Not a planning resource; the URL is empty and the order is the default 99.
        /// </summary>
        public override bool IsPlanningResource => false;
        public override string PlanningResourceTitle { get; }

        public override string PlanningResourceSubTitle { get; }
        public override int PlanningResourceOrderId => 99;

        public override string PlanningResourceUrl => "";

    }
}
