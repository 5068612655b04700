/*
 * Defines one off-site notification entry as a subclass of NotificationBase. Every override
 * returns a fixed value except NotificationDetailsText, which is rebuilt from the HTML body. The
 * class holds no state and its constructor does nothing, so every instance answers the same way.
 * The entry is shown on the notification list and is not an important date. It is marked as a
 * planning resource, with its own title, subtitle, order value and link.
 */
using System;
using Shared.Enums;

namespace Shared.Notifications.DWorldNotifications.OffSite
{
    public class ExtraMagicHoursOffSite : NotificationBase
    {
        /// <summary>
        /// Numeric identifier. It differs from the 20, 6, 7 and 8 used by the other off-site
        /// classes in this namespace, and should stay distinct from them.
        /// </summary>
        public override int Id => 22;
        /// <summary>
        /// Matches the class name character for character. Renaming the class does not update this
        /// string, so the two must be kept in step by hand.
        /// </summary>
        public override string NameId => "ExtraMagicHoursOffSite";
        /// <summary>
        /// Held as a plain string rather than a DateTime, so nothing here parses it and any change
        /// to it is purely textual.
        /// </summary>
        public override string NotificationDetailsLastUpdated => "10/30/2019";

        /// <summary>
        /// OffSite is the owner value shared by all five classes in this namespace.
        /// </summary>
        public override NotificationOwnerEnum NotificationOwner => NotificationOwnerEnum.OffSite;
        public override NotificationTypeEnum NotificationType => NotificationTypeEnum.Notification;


        public override string Name => "Extra Magic Hours Off-Site";
        /// <summary>
        /// False here, paired with the constant DaysBefore below. The sibling class that sets this
        /// flag true gets its DaysBefore from CalculateDaysAfterDateSet instead.
        /// </summary>
        public override bool DaysBeforeIsCalculated => false;
        /// <summary>
        /// A constant 68, not derived from any date within this class.
        /// </summary>
        public override int DaysBefore => 68;
        public override string MessageTitle => "Extra Magic Hours Off-Site";
        public override string MessageDescription => "What Are Extra Magic Hours? Tap the notification to find out.";
        /// <summary>
        /// Derived rather than stored, so every read reruns Regex.Replace over the HTML. The lazy
        /// pattern removes each span from a '&lt;' to the nearest following '&gt;', so
        /// '&lt;p&gt;Tip&amp;nbsp;one&lt;/p&gt;' becomes 'Tip&amp;nbsp;one'. Entities such as
        /// &amp;nbsp; and &amp;reg; and the line breaks between tags remain in the result. Because
        /// '.' does not match a newline by default, a tag written across two lines would be left in
        /// place.
        /// </summary>
        public override string NotificationDetailsText => System.Text.RegularExpressions.Regex.Replace(NotificationDetailsHtml, "<.*?>", string.Empty);
        /// <summary>
        /// A verbatim literal, so its line breaks are part of the value and the attribute quotes
        /// inside are single. A double quote would have to be doubled to stay inside the string.
        /// </summary>
        public override string NotificationDetailsHtml => @"<h2>What Are Extra Magic Hours?</h2>
<p>Extra Magic Hours are extended or 'extra' theme park hours for guests staying at a Disney Resort hotel and some select non-Disney hotels. Extra Magic Hours allow these guests to&nbsp;enjoy extra time in the parks with less crowds.&nbsp;</p>
<p>If you are a guest staying at one of the below participating hotels you may be eligible&nbsp;for Extra Magic Hours. Check with your hotel to verify as it does change periodically.&nbsp;</p>
<p>&nbsp;</p>
<p><strong>Participating Hotels:</strong></p>
<ul>
<li>
<p><a href='https://disneyworld.disney.go.com/resorts/swan-hotel/' target='_blank' rel='noopener undefined' data-content='https://disneyworld.disney.go.com/resorts/swan-hotel/' data-type='external'>Walt Disney World Swan Hotel</a></p>
</li>
<li>
<p><a href='https://disneyworld.disney.go.com/resorts/dolphin-hotel/' target='_blank' rel='noopener undefined' data-content='https://disneyworld.disney.go.com/resorts/dolphin-hotel/' data-type='external'>Walt Disney World Dolphin Hotel</a></p>
</li>
<li>
<p><a href='http://www.shadesofgreen.org/' target='_blank' rel='noopener undefined' data-content='http://www.shadesofgreen.org/' data-type='external'>Shades of Green&reg; Resort</a></p>
</li>
<li>
<p><a href='https://disneyworld.disney.go.com/resorts/more/four-seasons/' target='_blank' rel='noopener undefined' data-content='https://disneyworld.disney.go.com/resorts/more/four-seasons/' data-type='external'>Four Seasons Resort Orlando</a></p>
</li>
<li>
<p><a href='https://disneyworld.disney.go.com/resorts/more/hilton-orlando-bonnet-creek/' target='_blank' rel='noopener undefined' data-content='https://disneyworld.disney.go.com/resorts/more/hilton-orlando-bonnet-creek/' data-type='external'>Hilton Orlando Bonnet Creek</a></p>
</li>
<li>
<p><a href='https://disneyworld.disney.go.com/resorts/more/waldorf-astoria-orlando/' target='_blank' rel='noopener undefined' data-content='https://disneyworld.disney.go.com/resorts/more/waldorf-astoria-orlando/' data-type='external'>Waldorf Astoria Orlando</a></p>
</li>
</ul>
<p>&nbsp;</p>
<p><strong>Disney Springs Resort Hotels:&nbsp;(through December 31, 2020)</strong></p>
<ul>
<li>
<p>Wyndham Lake Buena Vista</p>
</li>
<li>
<p>Holiday Inn Orlando</p>
</li>
<li>
<p>DoubleTree Suits by Hilton Orlando</p>
</li>
<li>
<p>BResort &amp; Spa Lake Buena</p>
</li>
<li>
<p>Hilton Orlando Buena Vista Palace</p>
</li>
<li>
<p>Hilton Orlando Lake Buena Vista</p>
</li>
<li>
<p>Wyndham Garden Lake Buena Vista</p>
</li>
<li>
<p>Best Western Lake Buena Vista</p>
</li>
</ul>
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
<p>Most attractions are open during Extra Magic Hours but not all. See the list of attractions that are open&nbsp;<a href='https://www.syvedex.com/extra-magic-hour-attractions' target='_self'>here</a>.</p>
</li>
</ul>
<ul>
<li>
<p>You must have valid theme park admission and resort ID for entrance</p>
</li>
</ul>
<p>&nbsp;</p>
<p><strong>Links to more information about Extra Magic Hours</strong></p>
<ul>
<li>
<p><a href='https://disneyworld.disney.go.com/guest-services/extra-magic-hours/' target='_blank' rel='noopener undefined' data-content='https://disneyworld.disney.go.com/guest-services/extra-magic-hours/' data-type='external'>Extra Magic Hours</a></p>
</li>
</ul>
";
        public override bool ShowOnNotificationList => true;
        /// <summary>
        /// Not an important date, so the days-out count below stays 0 and the booking title is an
        /// empty string rather than null.
        /// </summary>
        public override bool IsImportantDate => false;
        public override int ImportantDateDaysOut => 0;
        public override string BookingDateTitle => "";
        /// <summary>
        /// Marked as a planning resource; the title, subtitle, order value and link below belong
        /// with this flag.
        /// </summary>
        public override bool IsPlanningResource => true;
        public override string PlanningResourceTitle => "Extra Magic Hours Off-Site";
        public override string PlanningResourceSubTitle => "What Are Extra Magic Hours?";
        /// <summary>
        /// 17 is the largest order value among the classes here that set IsPlanningResource true;
        /// the others use 3 and 2.
        /// </summary>
        public override int PlanningResourceOrderId => 17;
        public override string PlanningResourceUrl => "https://www.syvedex.com/off-site-extra-magic-hours";

        /// <summary>
        /// Takes no arguments and sets nothing; every value comes from the overrides above.
        /// </summary>
        public ExtraMagicHoursOffSite()
        {
        }
    }
}
