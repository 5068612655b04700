/*
 * Defines the online room check-in notification for on-site stays. It carries a full HTML details
 * page whose tag-stripped form becomes the plain-text details. It is flagged both as an important
 * date and as a planning resource. Its message description is empty, so the title and details
 * carry the content.
 */
#region

using System.Text.RegularExpressions;
using Shared.Enums;

#endregion

namespace Shared.Notifications.DWorldNotifications.OnSite
{
    public class OnlineCheckIn : NotificationBase
    {
        public override int Id => 16;
        public override string NameId => nameof(OnlineCheckIn);

        public override string NotificationDetailsLastUpdated => "10/30/2019";

        public override NotificationOwnerEnum NotificationOwner => NotificationOwnerEnum.OnSite;

        public override NotificationTypeEnum NotificationType => NotificationTypeEnum.Notification;

        public override string Name => "Online Check-in";

        public override bool DaysBeforeIsCalculated => false;

        /// <summary>
        /// Fired at a fixed 55 days, while ImportantDateDaysOut, BookingDateTitle, the subtitle and
        /// the HTML all say 60. These are independent values, so changing one does not change the
        /// others.
        /// </summary>
        public override int DaysBefore => 55;

        public override string MessageTitle => "You can begin online check-in for your room!";

        /// <summary>
        /// An empty description, so anything showing only the title and description gets no body
        /// text for this notification.
        /// </summary>
        public override string MessageDescription => "";

        /// <summary>
        /// Example: '&lt;p&gt;&lt;strong&gt;Hint&lt;/strong&gt;&lt;/p&gt;' reduces to 'Hint'. The
        /// '&amp;nbsp;' entities around the bolded 60 stay as literal text, giving 'up
        /// to&amp;nbsp;60&amp;nbsp;days'.
        /// </summary>
        public override string NotificationDetailsText =>
            Regex.Replace(NotificationDetailsHtml, "<.*?>", string.Empty);

        /// <summary>
        /// Single-quoted attributes mean the markup needs no escaped double quotes inside the C#
        /// literal. Two adjacent anchors with the same target become two pieces of link text joined
        /// by an '&amp;nbsp;'.
        /// </summary>
        public override string NotificationDetailsHtml =>
            "<h2>Online Check-in</h2>\r\n<p>You can check-in to your Disney Resort hotel up to&nbsp;<strong>60</strong>&nbsp;days prior to your arrival. You can begin the check-in process using your&nbsp;<a href='https://www.tripplanner.example/my-disney-experience' target='_self'>My Disney Experience account</a>.</p>\r\n<p>Advanced check-in online may reduce your wait time at check-in by allowing you to visit a specially designated front desk location.</p>\r\n<p><strong>Hint</strong></p>\r\n<p>If you use the Online Check-In feature along with the&nbsp;<a href='https://disneyworld.disney.go.com/guest-services/unlock-doors/' target='_blank' rel='noopener undefined' data-content='https://disneyworld.disney.go.com/guest-services/unlock-doors/' data-type='external'>Unlock Your Door</a>&nbsp;feature, in the My Disney Experience app, it may allow you to skip the front desk completely and go straight to your hotel room once it is ready.</p>\r\n<p>Online Check-In does not mean that your room will be ready prior to check-in time, however if it is ready early you will be notified.&nbsp;</p>\r\n<p>Links to more information about Online Check-In</p>\r\n<ul>\r\n<li>\r\n<p><a href='https://disneyworld.disney.go.com/guest-services/unlock-doors/' target='_blank' rel='noopener undefined' data-content='https://disneyworld.disney.go.com/guest-services/unlock-doors/' data-type='external'>Unlock Your Door Feature</a></p>\r\n</li>\r\n</ul>\r\n<ul>\r\n<li>\r\n<p><a href='https://disneyworld.disney.go.com/faq/online-check-in/' target='_blank' rel='noopener undefined' data-content='https://disneyworld.disney.go.com/faq/online-check-in/' data-type='external'>Online Check-In</a>&nbsp;<a href='https://disneyworld.disney.go.com/faq/online-check-in/' target='_blank' rel='noopener undefined' data-content='https://disneyworld.disney.go.com/faq/online-check-in/' data-type='external'>Questions and Answers</a></p>\r\n</li>\r\n</ul>\r\n";

        public override bool ShowOnNotificationList => true;

        public override bool IsImportantDate => true;

        /// <summary>
        /// 60 matches the 60 in BookingDateTitle and in the planning-resource subtitle, each a
        /// separate literal.
        /// </summary>
        public override int ImportantDateDaysOut => 60;

        public override string BookingDateTitle => "Online Hotel Check-In Opens\n(60 days out)";

        public override bool IsPlanningResource => true;

        public override string PlanningResourceTitle => "Online Hotel Check-in";

        public override string PlanningResourceSubTitle =>
            "You can check-in to your Disney Resort hotel up to 60 days prior to your arrival.";

        public override int PlanningResourceOrderId => 7;

        public override string PlanningResourceUrl => "https://www.tripplanner.example/online-check-in";
    }
}
