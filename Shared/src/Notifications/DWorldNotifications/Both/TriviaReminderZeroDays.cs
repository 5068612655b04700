using System.Text.RegularExpressions;

namespace Shared.Notifications.DWorldNotifications.Both
{
    /// <summary>
    /// Trip-day trivia reminder, with DaysBefore 0 and no calculation.
    /// </summary>
    public class TriviaReminderZeroDays : NotificationBase
    {
        /// <summary>
        /// Id 2 is shared with the three-day reminder and the trip-day reminder, so NameId is the
        /// distinct key.
        /// </summary>
        public override int Id => 2;

        //Internal name - Use this to cancel Android notifications, etc...
        public override string NameId => "TriviaReminderZeroDays";

        //Date of last edit or creation of the details. Leave as is or empty if you have never edited the description
        public override string NotificationDetailsLastUpdated => "";

        //If both, this means it shows for all users, if user is not premium this also shows premium info & link
        public override Enums.NotificationOwnerEnum NotificationOwner => Enums.NotificationOwnerEnum.Both;

        //FreeNotification = Too Early, Notification = Becomes a notification between two dates
        //SpecialEvent = Independence date, Opening Date, etc.., Premium = Is Premium user notification
        public override Enums.NotificationTypeEnum NotificationType => Enums.NotificationTypeEnum.Notification;

        //Name to refer to this internal notification, i.e. <Notification TypeSpecificEvent> 
        public override string Name => "Disney Trivia while you travel?";

        //Should this be calculated based on the days between dates
        public override bool DaysBeforeIsCalculated => false;

        //Number of days to show on our notification label, to the days
        public override int DaysBefore => 0;

        //Message Title, i.e. New Disney Trivia Added!
        public override string MessageTitle => "Disney Trivia while you travel?";

        //Message Body i.e. Trivia Facts Added on 2/1/1955 'Just some random facts about the release of Disney Land'
        public override string MessageDescription => "At the airport or driving in the car? Play some Disney Trivia to pass the time!";

        /// <summary>
        /// The details HTML matches the three-day reminder word for word, so only the message text
        /// differs.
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
        /// Getter-only with no initializer, so always null.
        /// </summary>
        public override string BookingDateTitle { get; }

        /// <summary>
        /// Not a planning resource; order 99 and the empty URL go with that.
        /// </summary>
        public override bool IsPlanningResource => false;
        public override string PlanningResourceTitle { get; }

        public override string PlanningResourceSubTitle { get; }
        public override int PlanningResourceOrderId => 99;

        public override string PlanningResourceUrl => "";

    }
}
