using System.Text.RegularExpressions;

namespace Shared.Notifications.DWorldNotifications.Both
{
    /// <summary>
    /// Listed notification and planning resource. Its day count is calculated as 5 days after the
    /// date set.
    /// </summary>
    public class DisneyParkPass : NotificationBase
    {
        /// <summary>
        /// Id 53 does not clash with any other notification shown here.
        /// </summary>
        public override int Id => 53;

        //Internal name - Use this to cancel Android notifications, etc...
        public override string NameId => "DisneyParkPass";

        //Date of last edit or creation of the details. Leave as is or empty if you have never edited the description
        public override string NotificationDetailsLastUpdated => "05/31/2021";

        //If both, this means it shows for all users, if user is not premium this also shows premium info & link
        public override Enums.NotificationOwnerEnum NotificationOwner => Enums.NotificationOwnerEnum.Both;

        //FreeNotification = Too Early, Notification = Becomes a notification between two dates
        //SpecialEvent = Independence date, Opening Date, etc.., Premium = Is Premium user notification
        public override Enums.NotificationTypeEnum NotificationType => Enums.NotificationTypeEnum.Notification;

        //Name to refer to this internal notification, i.e. <Notification TypeSpecificEvent> 
        public override string Name => "Disney Park Pass System";

        //Should this be calculated based on the days between dates
        public override bool DaysBeforeIsCalculated => true;

        //Number of days to show on our notification label, to the days
        public override int DaysBefore => CalculateDaysAfterDateSet(5);

        //Message Title, i.e. New Disney Trivia Added!
        public override string MessageTitle => "Disney Park Pass Reservation";

        //Message Body i.e. Trivia Facts Added on 2/1/1955 'Just some random facts about the release of Disney Land'
        public override string MessageDescription => "Disney has implemented a new reservation system, Disney Park Pass, to help control crowd levels.\n Tap for more info...";

        /// <summary>
        /// With empty HTML the text is empty too, so the details come only from the URL.
        /// </summary>
        public override string NotificationDetailsText => Regex.Replace(NotificationDetailsHtml, @"<.*?>", string.Empty);
        /// <summary>
        /// Empty details, so the in-app details text is empty and only the URL carries more.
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

        public override bool IsPlanningResource => true;
        public override string PlanningResourceTitle => "Disney Park Pass System";

        public override string PlanningResourceSubTitle => "Disney has implemented a new reservation system, Disney Park Pass, to help control crowd levels.";
        /// <summary>
        /// Order 0 ranks it ahead of My Disney Experience (1) in planning resources.
        /// </summary>
        public override int PlanningResourceOrderId => 0;

        public override string PlanningResourceUrl => "https://www.syvedex.com/disney-park-pass-reservation-sytem";

    }
}
