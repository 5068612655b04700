/*
 * Describes a notification and planning resource about separately ticketed events, built only from
 * constant overrides of NotificationBase. The content is a single non-verbatim HTML string on one
 * source line. NotificationDetailsText strips its tags with a regex on each read to give a
 * plain-text version. The owner is Both and DaysBefore is 50. The planning-resource fields carry a
 * title, a subtitle sentence copied from the HTML's first paragraph, and order id 19.
 */
using System;
using System.Text.RegularExpressions;
using Shared.Enums;

namespace Shared.Notifications.DWorldNotifications.OnSite
{
    public class SpecialEventTickets : NotificationBase
    {
        public override int Id => 22;

        public override string NameId => "SpecialEventTickets";

        /// <summary>
        /// Stored as text in month/day/year form, not as a DateTime, so a reader parsing it should
        /// pass that format explicitly rather than rely on the current culture.
        /// </summary>
        public override string NotificationDetailsLastUpdated => "11/02/2019";

        public override NotificationOwnerEnum NotificationOwner => NotificationOwnerEnum.Both;

        public override NotificationTypeEnum NotificationType => NotificationTypeEnum.Notification;

        public override string Name => "Special Event Tickets";

        public override bool DaysBeforeIsCalculated => false;

        /// <summary>
        /// A constant, as in every class shown; no class here sets DaysBeforeIsCalculated to true.
        /// </summary>
        public override int DaysBefore => 50;


        public override string MessageTitle => "Special Event Tickets";

        public override string MessageDescription => "What Are Special Event Tickets? Tap the notification to find out.";

        /// <summary>
        /// Recomputed on each read, so the regex scans the whole long HTML string every time and
        /// each caller gets a freshly built string.
        /// </summary>
        public override string NotificationDetailsText
        {
            get
            {
                // For example, "<p>Current Price- Ages 10+ $145 Ages 3-9 $145</p>" becomes
                // "Current Price- Ages 10+ $145 Ages 3-9 $145". Each "<hr />" vanishes and leaves
                // only the CR/LF pairs around it, so section breaks show as blank lines. A '<' in
                // the content would start a match running to the next '>' before a line feed and
                // delete the text between.
                string noHTML = Regex.Replace(NotificationDetailsHtml, @"<.*?>", String.Empty);

                return noHTML;
            }
        }

        /// <summary>
        /// One paragraph states a count of seven attractions, which matches the seven &lt;li&gt;
        /// items that follow it; adding or removing an item means changing that number too.
        /// </summary>
        public override string NotificationDetailsHtml
        {
            // The whole value sits on one source line. Attribute values use single quotes, which
            // need no escaping, while a double quote here would have to be written as \". Prices
            // and event details are plain text within the literal, so updating them means editing
            // this string.
            get
            {
                // A regular, non-verbatim string: "\r\n" here becomes real CR/LF characters.
                // Converting it to an @-string would print those escapes literally. Entities such
                // as &rsquo; and &nbsp; pass into the plain text unchanged.
                return "<h2>Special Event Tickets</h2>\r\n<p>Disney offers a variety of special ticketed events. These events require the purchase of an additional ticket. The events take place outside of regular park operating hours and are limited in&nbsp;the number of tickets that are sold. Some events, such as Early Morning Magic, require regular park admission in addition to the special event ticket. Some events are only offered seasonally while others are offered year round.</p>\r\n<p>Disney is always adding new special events so be sure to check their&nbsp;<a href='https://disneyworld.disney.go.com/tickets/events/' target='_blank' rel='noopener undefined' data-content='https://disneyworld.disney.go.com/tickets/events/' data-type='external'>website</a>&nbsp;prior to your trip to see what is available.&nbsp;</p>\r\n<p>Below are some of the current Special Events</p>\r\n<p>&nbsp;</p>\r\n<hr />\r\n<p><strong>Disney Villains After Hours at Magic Kingdom Park</strong></p>\r\n<p>On select nights guests who purchase a ticket to the Disney Villains After Hours&nbsp;event can enjoy 3 hours in the park&nbsp;after the park closes to regular guests. The price of the ticket includes free ice cream, popcorn, water and soda. You can ride the rides and explore the park&nbsp;on a night full of villainous&nbsp;fun. The event does not have a villains meet-n-greet, but does have a special villains stage show and the fire-breathing Maleficent float makes it way through the park several times throughout the night.</p>\r\n<p>This special ticketed event does not require regular park admission, you can enter at the start of the event with just the purchase of the special event ticket.</p>\r\n<p>Current Price- Ages 10+ $145 Ages 3-9 $145</p>\r\n<p>&nbsp;</p>\r\n<hr />\r\n<p><strong>Disney After Hours at Magic Kingdom Park</strong></p>\r\n<p>On select nights guests who purchase a ticket to the Disney After Hours Event can can enjoy 3 hours in the park&nbsp;after the park closes to regular guests. The price of your ticket includes free ice cream, popcorn, water and soda. Disney sells a limited number of tickets for this event and boasts that the event will allow you to enjoy Magic Kingdom attractions and character greetings with little wait time.&nbsp;</p>\r\n<p>This special ticketed event does not require regular park admission, you can enter at the start of the event with just the purchase of the special event ticket.</p>\r\n<p>Current Price- Ages 10+ $129 Ages 3-9 $129&nbsp;</p>\r\n<p>&nbsp;</p>\r\n<hr />\r\n<p><strong>Disney After Hours at Animal&nbsp;Kingdom Park</strong></p>\r\n<p>On select nights guests who purchase a ticket to the Disney After Hours Event can enjoy 3 hours in the park&nbsp;after the park closes to regular guests. The price of your ticket includes free ice cream, popcorn, water and soda. Disney sells a limited number of tickets for this event and boasts that the event will allow you to enjoy Animal Kingdom attractions and character greetings with little wait time.</p>\r\n<p>This special ticketed event does not require regular park admission, you can enter at the start of the event with just the purchase of the special event ticket.</p>\r\n<p>Current Price- Ages 10+ $129 Ages 3-9 $129&nbsp;</p>\r\n<p>&nbsp;</p>\r\n<hr />\r\n<p><strong>Mickey&rsquo;s Very Merry Christmas Party</strong></p>\r\n<p>Select nights November to December Disney holds a Christmas party in the Magic Kingdom after the park closes to regular guests. The party runs from 7 p.m. to midnight. In addition to the attractions and character meet-n- greets, the party includes a special Christmas parade, holiday stage show, exclusive holiday fireworks and snow falling on Main St. U.S.A. A limited number of tickets are sold for this event and dates due sell out so if you plan on attending get your tickets early.</p>\r\n<p>This special ticketed event does not require regular park admission, you can enter at the start of the event with just the purchase of the special event ticket.</p>\r\n<p>Current Price-&nbsp;(advanced ticket price, day of is $10 more per ticket)&nbsp;Ages 10+ $99 Ages 3-9 $94&nbsp;</p>\r\n<p>&nbsp;</p>\r\n<hr />\r\n<p><strong>Mickey&rsquo;s Not-So-Scary Halloween Party</strong></p>\r\n<p>Select nights August to October Disney holds a Halloween party in the Magic Kingdom after the park closes to regular guests. The party runs from 7 p.m.&nbsp;to midnight. In addition to the attractions and character meet-n- greets, the party includes an exclusive Halloween themed parade, stage show, and fireworks. Of course Halloween wouldn&rsquo;t be complete without trick- or treating, there are multiple trick- or -treating spots throughout the park where you can collect candy. A limited number of tickets are sold for this event and dates due sell out so if you plan on attending get your tickets early.</p>\r\n<p>This special ticketed event does not require regular park admission, you can enter at the start of the event with just the purchase of the special event ticket.</p>\r\n<p>Current Price-&nbsp;(advanced ticket price, day of price may vary) Ages 10+ $79 Ages 3-9 $74</p>\r\n<p>&nbsp;</p>\r\n<hr />\r\n<p><strong>Early Morning Magic Fantasyland</strong></p>\r\n<p>Select mornings throughout the year Magic Kingdom's Fantasyland opens early for a special ticketed event. The event runs from 7:45&nbsp;a.m. to 10:00 a.m. The event includes access to select attractions&nbsp;in the Fantasyland section of the park as well as a breakfast buffet at Cosmic Ray's Starlight Cafe.</p>\r\n<p>The&nbsp;7 current attractions&nbsp;included in the event are:</p>\r\n<ul>\r\n<li>\r\n<p>'it's a small world'</p>\r\n</li>\r\n<li>\r\n<p>Mad Tea Party,</p>\r\n</li>\r\n<li>\r\n<p>The Many Adventures of Winnie the Pooh,</p>\r\n</li>\r\n<li>\r\n<p>Peter Pan's Flight,</p>\r\n</li>\r\n<li>\r\n<p>Princess Fairytale Hall,&nbsp;</p>\r\n</li>\r\n<li>\r\n<p>Seven Dwarfs Mine Train</p>\r\n</li>\r\n<li>\r\n<p>Under the Sea- Journey of the Little Mermaid.</p>\r\n</li>\r\n</ul>\r\n<p>More information on the event can be found&nbsp;<a href='https://disneyworld.disney.go.com/dining/early-morning-magic/' target='_blank' rel='noopener undefined' data-content='https://disneyworld.disney.go.com/dining/early-morning-magic/' data-type='external'>here</a>.</p>\r\n<p>This special ticketed event&nbsp;does&nbsp;require regular theme park admission, in addition to the special event&nbsp;ticket price.</p>\r\n<p>Current Price-&nbsp;Ages 10+ $89 Ages 3-9 $79</p>\r\n<p>&nbsp;</p>\r\n<p><strong>Links to more information about Special Event Tickets</strong></p>\r\n<ul>\r\n<li>\r\n<p><a href='https://disneyworld.disney.go.com/tickets/events/' target='_blank' rel='noopener undefined' data-content='https://disneyworld.disney.go.com/tickets/events/' data-type='external'>Special Event Tickets</a></p>\r\n</li>\r\n<li>\r\n<p><a href='https://disneyworld.disney.go.com/dining/early-morning-magic-toy-story-land/' target='_blank' rel='noopener undefined' data-content='https://disneyworld.disney.go.com/dining/early-morning-magic-toy-story-land/' data-type='external'>Early Morning Magic Toy Story Land</a></p>\r\n</li>\r\n</ul>\r\n";
            }
        }

        /// <summary>
        /// True, as in every class shown.
        /// </summary>
        public override bool ShowOnNotificationList => true;

        /// <summary>
        /// IsImportantDate false with ImportantDateDaysOut 0, the same pairing every class shown
        /// uses.
        /// </summary>
        public override bool IsImportantDate => false;

        public override int ImportantDateDaysOut => 0;

        /// <summary>
        /// An empty string rather than null, as the extra-hours class and the 61-day off-site class
        /// also return.
        /// </summary>
        public override string BookingDateTitle => "";

        #region Planning Resources
        public override bool IsPlanningResource => true;

        /// <summary>
        /// The title matches Name and MessageTitle, but all three are separate literals, so
        /// renaming the entry means changing each one.
        /// </summary>
        public override string PlanningResourceTitle => "Special Event Tickets";

        /// <summary>
        /// This is the opening sentence of the first paragraph in NotificationDetailsHtml, copied
        /// as a separate literal rather than read from it.
        /// </summary>
        public override string PlanningResourceSubTitle => "Disney offers a variety of special ticketed events.";

        /// <summary>
        /// 19 is the highest order id among the on-site planning resources shown, where the others
        /// are 10 and 17; the off-site classes use 99.
        /// </summary>
        public override int PlanningResourceOrderId => 19;

        /// <summary>
        /// This planning-resource link is kept separate from the links embedded in the HTML body.
        /// </summary>
        public override string PlanningResourceUrl => "https://www.trip-planner.example/special-event-tickets";
        #endregion
    }
}
