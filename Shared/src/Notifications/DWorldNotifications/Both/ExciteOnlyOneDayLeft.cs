using System.Text.RegularExpressions;

namespace Shared.Notifications.DWorldNotifications.Both
{
    /// <summary>
    /// Fixed-day reminder one day before the trip. DaysBeforeIsCalculated is false, so DaysBefore
    /// is used as is.
    /// </summary>
    public class ExciteOnlyOneDayLeft : NotificationBase
    {
        /// <summary>
        /// Id 1. Other reminders here share ids, so NameId is the distinct key.
        /// </summary>
        public override int Id => 1;

        //Internal name - Use this to cancel Android notifications, etc...
        public override string NameId => "ExciteOnlyOneDayLeft";

        //Date of last edit or creation of the details. Leave as is or empty if you have never edited the description
        public override string NotificationDetailsLastUpdated => "";

        //If both, this means it shows for all users, if user is not premium this also shows premium info & link
        public override Enums.NotificationOwnerEnum NotificationOwner => Enums.NotificationOwnerEnum.Both;

        //FreeNotification = Too Early, Notification = Becomes a notification between two dates
        //SpecialEvent = Independence date, Opening Date, etc.., Premium = Is Premium user notification
        public override Enums.NotificationTypeEnum NotificationType => Enums.NotificationTypeEnum.Notification;

        //Name to refer to this internal notification, i.e. <Notification TypeSpecificEvent> 
        public override string Name => "Only 1 Day Left!";

        //Should this be calculated based on the days between dates
        public override bool DaysBeforeIsCalculated => false;

        //Number of days to show on our notification label, to the days
        public override int DaysBefore => 1;

        //Message Title, i.e. New Disney Trivia Added!
        public override string MessageTitle => "Only 1 Day Left!";

        //Message Body i.e. Trivia Facts Added on 2/1/1955 'Just some random facts about the release of Disney Land'
        public override string MessageDescription => "Yay! It’s almost time! Make sure you have all of your travel documents in place and don’t forget the sunscreen!";

        /// <summary>
        /// Tag stripping keeps the heading and paragraph text run together with the raw line breaks
        /// of the verbatim string.
        /// </summary>
        public override string NotificationDetailsText => Regex.Replace(NotificationDetailsHtml, @"<.*?>", string.Empty);
        public override string NotificationDetailsHtml => @"<h3>Yay! It’s almost time!</h3>
<p>Make sure you have all of your travel documents in place and don’t forget the sunscreen!</p>
";

        //True/False If this shows on the notifications list
        public override bool ShowOnNotificationList => false;
        /// <summary>
        /// Not an important date, so the days-out value of 0 is unused.
        /// </summary>
        public override bool IsImportantDate => false;
        public override int ImportantDateDaysOut => 0;

        /// <summary>
        /// Getter-only with no initializer, so always null.
        /// </summary>
        public override string BookingDateTitle { get; }

        /// <summary>
        /// Not listed as a planning resource, yet it still carries a page URL.
        /// </summary>
        public override bool IsPlanningResource => false;
        public override string PlanningResourceTitle { get; }

        public override string PlanningResourceSubTitle { get; }
        public override int PlanningResourceOrderId => 99;

        public override string PlanningResourceUrl => "https://www.syvedex.com/only-one-day-left";

    }
}
