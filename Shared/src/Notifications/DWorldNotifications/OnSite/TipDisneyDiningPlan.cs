/*
 * Defines the dining plan tip for on-site stays, fired at a fixed 100 days. A long HTML page
 * covers the dining plan and refillable mugs, and the plain-text details are produced from that
 * HTML on every read. It is listed as a planning resource but not as an important date, so
 * BookingDateTitle returns null.
 */
#region

using System.Text.RegularExpressions;
using Shared.Enums;

#endregion

namespace Shared.Notifications.DWorldNotifications.OnSite
{
    public class TipDisneyDiningPlan : NotificationBase
    {
        public override int Id => 17;
        public override string NameId => nameof(TipDisneyDiningPlan);

        public override string NotificationDetailsLastUpdated => "10/30/2019";

        public override NotificationOwnerEnum NotificationOwner => NotificationOwnerEnum.OnSite;

        public override NotificationTypeEnum NotificationType => NotificationTypeEnum.Notification;

        public override string Name => "Disney Dining Plan";

        public override bool DaysBeforeIsCalculated => false;

        /// <summary>
        /// 100 is a literal lead time; DaysBeforeIsCalculated is false, so the base calculation
        /// helper is not used.
        /// </summary>
        public override int DaysBefore => 100;

        public override string MessageTitle => "All those tasty snacks and food!";

        /// <summary>
        /// The description literal begins with a space, which stays in the text wherever this value
        /// is used.
        /// </summary>
        public override string MessageDescription =>
            " Do you have the Disney Dining Plan? If not it can be added up to 72 hours before your scheduled arrival.";

        /// <summary>
        /// The lazy match removes each tag up to its first '&gt;'. For example,
        /// '&lt;ul&gt;\r\n&lt;li&gt;\r\n&lt;p&gt;The mugs can be used...&lt;/p&gt;' keeps the
        /// '\r\n' breaks and the sentence but drops '&lt;ul&gt;', '&lt;li&gt;' and '&lt;p&gt;'.
        /// Headings such as '&lt;h2&gt;' lose their markup too, so the two sections run together as
        /// plain lines.
        /// </summary>
        public override string NotificationDetailsText =>
            Regex.Replace(NotificationDetailsHtml, "<.*?>", string.Empty);

        /// <summary>
        /// Each anchor repeats its target in href and data-content. The whole anchor tag,
        /// attributes included, is removed in the plain-text form, leaving only link text such as
        /// 'here.', and the '&amp;nbsp;' entities remain undecoded.
        /// </summary>
        public override string NotificationDetailsHtml =>
            "<h2>What is The Disney Dining Plan?</h2>\r\n<p>Disney offers the ability to purchase one of their prepaid meal plans to those who have a Disney Resort hotel package, room with ticket package.&nbsp;</p>\r\n<ul>\r\n<li>\r\n<p>The Disney Dining Plan can only be purchased by guests staying at a Disney World Resort hotel who have purchased a ticket package through Disney.</p>\r\n</li>\r\n</ul>\r\n<ul>\r\n<li>\r\n<p>The Disney Dining Plan can be used at select restaurants at Disney Theme parks, Disney Resort hotels and Disney Springs.</p>\r\n</li>\r\n</ul>\r\n<ul>\r\n<li>\r\n<p>The Dining Plan must be purchased prior to your arrival.</p>\r\n</li>\r\n</ul>\r\n<ul>\r\n<li>\r\n<p>There are 3 tiers or levels of the Disney Dining Plan. See the plan options and pricing&nbsp;<a href='https://disneyworld.disney.go.com/dining/plans/#/drawer=drawerDisneyQuickServiceDiningPlan' target='_blank' rel='noopener undefined' data-content='https://disneyworld.disney.go.com/dining/plans/#/drawer=drawerDisneyQuickServiceDiningPlan' data-type='external'>here.</a></p>\r\n</li>\r\n</ul>\r\n<h2>Disney Refillable Mugs</h2>\r\n<p>Disney offers all guests the ability to purchase one of their refillable mugs sold at all of&nbsp;their Disney Resort hotels. The refillable mugs are 16 oz. insulted coffee&nbsp;mugs. Guests who purchase a mug are entitled to unlimited refills on fountain drinks, coffee, tea and hot cocoa from self-service beverage locations at Disney Resort hotels for the length of their stay.&nbsp;</p>\r\n<ul>\r\n<li>\r\n<p>The mugs can be used at all of the Disney Resort hotels</p>\r\n</li>\r\n</ul>\r\n<ul>\r\n<li>\r\n<p>The mugs cannot be used for refills inside the theme parks or at Disney Springs&nbsp;</p>\r\n</li>\r\n</ul>\r\n<ul>\r\n<li>\r\n<p>If&nbsp;purchasing&nbsp;a Disney Dining Plan a refillable mug will be included with the plan</p>\r\n</li>\r\n</ul>\r\n<ul>\r\n<li>\r\n<p>Mugs can be purchased at a Disney&nbsp;Resort hotel food court or gift shop</p>\r\n</li>\r\n</ul>\r\n<p><strong>Hints</strong></p>\r\n<ul>\r\n<li>\r\n<p>Not sure if&nbsp;purchasing the Dinning Plan is a good value? We suggest reading up on the plans and selecting the one that best suits your needs. There are many resources available online where the 'value' of these plans are discussed in detail. The plans are not for everyone, and depending on your eating habits and style they may or may not be for you.&nbsp;</p>\r\n</li>\r\n</ul>\r\n<ul>\r\n<li>\r\n<p>Want free food? Periodically Disney will run a&nbsp;<strong>free dining promotion</strong>, keep an eye out for Disney to list this very popular special offer on their site.</p>\r\n</li>\r\n</ul>\r\n<p>Links to more information about Disney's Dining Plan</p>\r\n<ul>\r\n<li>\r\n<p><a href='https://disneyworld.disney.go.com/dining/plans/#/drawer=drawerDisneyQuickServiceDiningPlan' target='_blank' rel='noopener undefined' data-content='https://disneyworld.disney.go.com/dining/plans/#/drawer=drawerDisneyQuickServiceDiningPlan' data-type='external'>Disney's Dining Plan</a></p>\r\n</li>\r\n</ul>\r\n";

        public override bool ShowOnNotificationList => true;

        public override bool IsImportantDate => false;

        public override int ImportantDateDaysOut => 0;

        /// <summary>
        /// Null, because there is no initializer and IsImportantDate is false.
        /// </summary>
        public override string BookingDateTitle { get; }

        public override bool IsPlanningResource => true;

        public override string PlanningResourceTitle => "Disney Dining Plan";

        public override string PlanningResourceSubTitle => "What is The Disney Dining Plan?";

        /// <summary>
        /// Order id 5, between the dining reservation resource at 4 and the transfer resource at 6.
        /// </summary>
        public override int PlanningResourceOrderId => 5;

        public override string PlanningResourceUrl =>
            "https://www.tripplanner.example/disney-dining-plan";
    }
}
