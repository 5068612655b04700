using System.Text.RegularExpressions;

namespace Shared.Notifications.DWorldNotifications.FreeNotification
{
    /// <summary>
    /// Predefined free reminder offering the slideshow and photos unlock. Its day count comes from
    /// CalculateDaysAfterDateSet rather than a fixed number, so it follows the date the user set.
    /// </summary>
    public class UnlockSlideshowAndPhotos : NotificationBase
    {
        /// <summary>
        /// Ids are not unique across this set, so code that looks notifications up or cancels them
        /// should key on NameId, which the comments name for cancelling.
        /// </summary>
        public override int Id => 18;

        //Internal name - Use this to cancel Android notifications, etc...
        public override string NameId => "UnlockSlideshowAndPhotos";

        //Date of last edit or creation of the details. Leave as is or empty if you have never edited the description
        public override string NotificationDetailsLastUpdated => "11/11/2019";

        //If both, this means it shows for all users, if user is not premium this also shows premium info & link
        public override Enums.NotificationOwnerEnum NotificationOwner => Enums.NotificationOwnerEnum.Both;

        //FreeNotification = Too Early (After Booking), Notification = Becomes a notification between two dates
        //SpecialEvent = Independence date, Opening Date, etc.., Premium = Is Premium user notification
        public override Enums.NotificationTypeEnum NotificationType => Enums.NotificationTypeEnum.FreeNotification;

        //Name to refer to this internal notification, i.e. <Notification TypeSpecificEvent> 
        public override string Name => "Slideshow And Photos";

        //Should this be calculated based on the days between dates
        public override bool DaysBeforeIsCalculated => true;

        //Number of days to show on our notification label, to the days
        public override int DaysBefore => CalculateDaysAfterDateSet(7);

        //Message Title, i.e. New Disney Trivia Added!
        public override string MessageTitle => "Unlock Slideshow And Photos For FREE!";

        //Message Body i.e. Trivia Facts Added on 2/1/1955 'Just some random facts about the release of Disney Land'
        public override string MessageDescription => "You can now unlock the Slideshow feature and Photos for free!\n\nTap the notification to see how!";


        /// <summary>
        /// Plain text is made by deleting anything between angle brackets. Entities like &amp;nbsp;
        /// stay in the result, and the lazy pattern stops at the first '&gt;'.
        /// </summary>
        public override string NotificationDetailsText => Regex.Replace(NotificationDetailsHtml, @"<.*?>", string.Empty);
        public override string NotificationDetailsHtml => @"<h2>Unlock the Slideshow and Photos for Free!</h2>
<p>You can now unlock the Slideshow and Photos for free by watching a few short videos.</p>
<p>Go to the (Set Image) page, click on a locked photo or try to turn on the Slideshow feature and the offer will appear.</p>
";

        //True/False If this shows on the notifications list
        public override bool ShowOnNotificationList => false;
        /// <summary>
        /// Not an important date, so ImportantDateDaysOut stays 0.
        /// </summary>
        public override bool IsImportantDate => false;
        public override int ImportantDateDaysOut => 0;

        /// <summary>
        /// No setter and no initializer, so this is always null for this type.
        /// </summary>
        public override string BookingDateTitle { get; }

        /// <summary>
        /// Not a planning resource; the empty URL and order 99 go with that.
        /// </summary>
        public override bool IsPlanningResource => false;
        public override string PlanningResourceTitle { get; }

        public override string PlanningResourceSubTitle { get; }
        public override int PlanningResourceOrderId => 99;

        public override string PlanningResourceUrl => "";

    }
}
