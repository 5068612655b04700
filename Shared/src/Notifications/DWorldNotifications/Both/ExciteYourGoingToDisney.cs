using System.Text.RegularExpressions;

namespace Shared.Notifications.DWorldNotifications.Both
{
    /// <summary>
    /// Reminder on the trip day itself, with DaysBefore at 0 and no calculation.
    /// </summary>
    public class ExciteYourGoingToDisney : NotificationBase
    {
        /// <summary>
        /// Same Id 2 as both trivia reminders; NameId is what tells them apart.
        /// </summary>
        public override int Id => 2;

        //Internal name - Use this to cancel Android notifications, etc...
        public override string NameId => "ExciteYourGoingToDisney";

        //Date of last edit or creation of the details. Leave as is or empty if you have never edited the description
        public override string NotificationDetailsLastUpdated => "";

        //If both, this means it shows for all users, if user is not premium this also shows premium info & link
        public override Enums.NotificationOwnerEnum NotificationOwner => Enums.NotificationOwnerEnum.Both;

        //FreeNotification = Too Early, Notification = Becomes a notification between two dates
        //SpecialEvent = Independence date, Opening Date, etc.., Premium = Is Premium user notification
        public override Enums.NotificationTypeEnum NotificationType => Enums.NotificationTypeEnum.Notification;

        //Name to refer to this internal notification, i.e. <Notification TypeSpecificEvent> 
        public override string Name => "You're Going To Disney!!!";

        //Should this be calculated based on the days between dates
        public override bool DaysBeforeIsCalculated => false;

        //Number of days to show on our notification label, to the days
        public override int DaysBefore => 0;

        //Message Title, i.e. New Disney Trivia Added!
        public override string MessageTitle => "You're Going To Disney!!!";

        //Message Body i.e. Trivia Facts Added on 2/1/1955 'Just some random facts about the release of Disney Land'
        public override string MessageDescription => "Have a Wonderful Trip!";

        /// <summary>
        /// Stripping the single h3 leaves only its text and the trailing newline.
        /// </summary>
        public override string NotificationDetailsText => Regex.Replace(NotificationDetailsHtml, @"<.*?>", string.Empty);
        public override string NotificationDetailsHtml => @"<h3>Have a Wonderful Trip!</h3>
";

        //True/False If this shows on the notifications list
        public override bool ShowOnNotificationList => false;
        /// <summary>
        /// Not an important date; days-out stays 0.
        /// </summary>
        public override bool IsImportantDate => false;
        public override int ImportantDateDaysOut => 0;

        /// <summary>
        /// Always null, since nothing assigns it.
        /// </summary>
        public override string BookingDateTitle { get; }

        /// <summary>
        /// Has a URL but IsPlanningResource is false, so the URL is carried without a planning
        /// entry.
        /// </summary>
        public override bool IsPlanningResource => false;
        public override string PlanningResourceTitle { get; }

        public override string PlanningResourceSubTitle { get; }
        public override int PlanningResourceOrderId => 99;

        public override string PlanningResourceUrl => "https://www.syvedex.com/going-to-disney";

    }
}
