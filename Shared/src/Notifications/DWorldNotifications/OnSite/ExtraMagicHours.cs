/*
 * Defines an on-site notification and planning resource through constant overrides of
 * NotificationBase, with its details held as a verbatim HTML string. NotificationDetailsText turns
 * that HTML into plain text by removing tags on every read. The planning-resource fields give the
 * resource a title, a subtitle matching the HTML heading, and order position 17.
 */
using System;
using System.Text.RegularExpressions;
using Shared.Enums;

namespace Shared.Notifications.DWorldNotifications.OnSite
{
    public class ExtraMagicHours : NotificationBase
    {
       public override int Id => 22;

       public override string NameId => "ExtraMagicHours";

       /// <summary>
       /// This string and the last-updated line written inside the HTML body are separate literals,
       /// so changing one does not change the other.
       /// </summary>
       public override string NotificationDetailsLastUpdated => "10/30/2019";

       public override NotificationOwnerEnum NotificationOwner => NotificationOwnerEnum.OnSite;

       public override NotificationTypeEnum NotificationType => NotificationTypeEnum.Notification;

       public override string Name => "Extra Magic Hours";

       public override bool DaysBeforeIsCalculated => false;

       public override int DaysBefore => 68;


        public override string MessageTitle => "Extra Magic Hours";

        public override string MessageDescription => "What Are Extra Magic Hours? Tap the notification to find out.";

        /// <summary>
        /// For "&lt;p&gt;&lt;strong&gt;How it works&lt;/strong&gt;&lt;/p&gt;" the pattern removes
        /// the four tags in turn and leaves "How it works".
        /// </summary>
        public override string NotificationDetailsText
        {
            get
            {
                // Strips tags one at a time. The "<p>&nbsp;</p>" spacer lines become a bare
                // "&nbsp;" in the text, because entities are not decoded.
                string noHTML = Regex.Replace(NotificationDetailsHtml, @"<.*?>", String.Empty);

                return noHTML;
            }
        }

        public override string NotificationDetailsHtml
        {
            get
            {
                // The literal starts directly with the <h2> tag and ends with a line break before
                // the closing quote, so the stripped text also ends with a newline. Lines sit at
                // column zero because any indentation inside an @-string becomes part of the
                // value. Attribute values use single quotes so that no doubled quotes are needed.
                return @"<h2>What Are Extra Magic Hours?</h2>
<p>Extra Magic Hours are extended theme park hours for guests staying at a Disney Resort hotel and some select&nbsp;<a href='https://www.trip-planner.example/off-site-extra-magic-hours' target='_self'>non-Disney hotels</a>. Extra Magic Hours allow these guests to&nbsp;enjoy extra time in the parks with less crowds.​</p>
<p>&nbsp;</p>
<p><strong>How it works</strong></p>
<ul>
<li>
<p>Extra Magic Hours are a free perk</p>
</li>
</ul>
<ul>
<li>
<p>On select days guests can enter a park one hour early or stay in a park up to two hours later than normal park operating hours (longer than the general public).&nbsp;</p>
</li>
</ul>
<ul>
<li>
<p>Each day at least 1 of the 4 theme parks will offer Extra Magic Hours before or after regular&nbsp;park operating hours.</p>
</li>
</ul>
<ul>
<li>
<p>You can view Disney's theme park schedule and operating hours&nbsp;<a href='https://disneyworld.disney.go.com/calendars/five-day/' target='_blank' rel='noopener undefined' data-content='https://disneyworld.disney.go.com/calendars/five-day/' data-type='external'>here</a>. Extra Magic Hours can get added to the schedule at the last minute so always check when your there to see if more hours have been added.</p>
</li>
</ul>
<ul>
<li>
<p>Most attractions are open during Extra Magic Hours but not all. See the list of attractions that are open&nbsp;<a href='https://www.trip-planner.example/extra-magic-hour-attractions' target='_self'>here</a>.</p>
</li>
</ul>
<ul>
<li>
<p>Valid theme park admission required.</p>
</li>
</ul>
<p>&nbsp;</p>
<p><strong>Last Updated 10/30/2019</strong></p>
<ul>
<li>
<p><a href='https://disneyworld.disney.go.com/guest-services/extra-magic-hours/' target='_blank' rel='noopener undefined' data-content='https://disneyworld.disney.go.com/guest-services/extra-magic-hours/' data-type='external'>Extra Magic Hours</a></p>
</li>
</ul>
";
            }
        }

        public override bool ShowOnNotificationList => true;

        public override bool IsImportantDate => false;

        public override int ImportantDateDaysOut => 0;

        /// <summary>
        /// An empty string, not null; some other classes here leave this as a get-only
        /// auto-property, which returns null.
        /// </summary>
        public override string BookingDateTitle => "";

        #region Planning Resources
        public override bool IsPlanningResource => true;

        public override string PlanningResourceTitle => "Extra Magic Hours";

        public override string PlanningResourceSubTitle => "What Are Extra Magic Hours?";

        /// <summary>
        /// 17 sits between 10 and 19, the order ids of the other on-site planning resources shown.
        /// </summary>
        public override int PlanningResourceOrderId => 17;

        public override string PlanningResourceUrl => "https://www.trip-planner.example/extra-magic-hours";
        #endregion
    }
}
