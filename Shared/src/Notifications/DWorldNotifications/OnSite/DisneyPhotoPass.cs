/*
 * Describes a notification that is also listed as a planning resource, with all behaviour carried
 * by constant property overrides of NotificationBase. Its content lives in one verbatim HTML
 * literal. NotificationDetailsText derives a plain-text copy from that literal by deleting tags
 * with a regex each time it is read. The owner is Both, and every planning-resource field is
 * filled in, with PlanningResourceOrderId 10.
 */
using System;
using System.Text.RegularExpressions;
using Shared.Enums;

namespace Shared.Notifications.DWorldNotifications.OnSite
{
    public class DisneyPhotoPass : NotificationBase
    {
        public override int Id => 19;

        public override string NameId => "DisneyPhotoPass";

        /// <summary>
        /// Kept as text in month/day/year form rather than as a DateTime, so any code that parses
        /// it must pass that exact format instead of relying on the current culture.
        /// </summary>
        public override string NotificationDetailsLastUpdated => "10/30/2019";

        public override NotificationOwnerEnum NotificationOwner => NotificationOwnerEnum.Both;

        public override NotificationTypeEnum NotificationType => NotificationTypeEnum.Notification;

        public override string Name => "Disney PhotoPass";

        public override bool DaysBeforeIsCalculated => false;

        public override int DaysBefore => 90;


        /// <summary>
        /// Title and description are the same literal, so a message that shows both repeats the
        /// words.
        /// </summary>
        public override string MessageTitle => "Disney PhotoPass";

        public override string MessageDescription => "Disney PhotoPass";

        /// <summary>
        /// Computed on every read from NotificationDetailsHtml, so edits to the HTML flow into the
        /// text with no second copy to keep in step.
        /// </summary>
        public override string NotificationDetailsText
        {
            get
            {
                // The lazy pattern removes each tag separately, so "<p><strong>Hints</strong></p>"
                // becomes "Hints". '.' does not match a newline, so a tag split across lines is
                // left as it is. Entities such as &nbsp; are not decoded and remain in the text.
                string noHTML = Regex.Replace(NotificationDetailsHtml, @"<.*?>", String.Empty);

                return noHTML;
            }
        }

        /// <summary>
        /// Prices and other facts are plain text inside the literal, and no value in code tracks
        /// them, so changing one means editing this string.
        /// </summary>
        public override string NotificationDetailsHtml
        {
            get
            {
                // Verbatim string: the line breaks typed in the source become part of the value,
                // with whatever line endings the file is saved with, and indenting these lines
                // would add leading spaces. Attribute values use single quotes because a double
                // quote inside an @-string must be written twice.
                return @"<h2>What is Disney PhotoPass?</h2>
<p>Disney PhotoPass is the name of the overall photo service used at Disney World. It is a complimentary service that includes ride photos as well as photos taken by a Disney PhotoPass photographer.</p>
<p><strong>PhotoPass Photographers</strong></p>
<ul>
<li>
<p>Disney PhotoPass photographers are available at select locations throughout the parks and at select&nbsp;character meet-n-greets.</p>
</li>
</ul>
<ul>
<li>
<p>The photographers will take your photo (free of charge) and scan your&nbsp;<a href='https://www.trip-planner.example/magicbands' target='_self'>MagicBand</a>&nbsp;to link your photos to your My Disney Experience account. If you do not have a MagicBand you will be given a PhotoPass card with a code that you can enter at&nbsp;<object width='300' height='0' data-mce-fragment='1'><a data-auto-recognition='true' data-content='www.disneyphotopass.com' href='http://www.disneyphotopass.com/' target='_blank' data-type='external'>www.disneyphotopass.com</a></object>&nbsp;to view your photos.</p>
</li>
</ul>
<ul>
<li>
<p>Some PhotoPass locations also offer 'Magic Shots'.&nbsp;Magic&nbsp;Shots are are Disney's way of&nbsp;adding a little extra magic to your photo&nbsp;such as Mickey Mouse sitting beside you or Tinkerbell standing in your hand.&nbsp;</p>
</li>
</ul>
<ul>
<li>
<p>PhotoPass photographers will also take the photos for you with your own camera or phone free of charge.​</p>
</li>
</ul>
<p><strong>Ride Photos</strong></p>
<ul>
<li>
<p>Select rides throughout&nbsp;the parks take ride photos.&nbsp;</p>
</li>
</ul>
<ul>
<li>
<p>If wearing a MagicBand that is linked to your My Disney Experience account the ride photo should automatically get connected to your account. Just to be sure it gets connected or if using a card instead of a MagicBand scan your card or band at the attractions sales center or ride photo screen after exiting the ride.&nbsp;</p>
</li>
</ul>
<ul>
<li>
<p>Ride photos must be purchased in the park or you need to have&nbsp;<a href='https://disneyworld.disney.go.com/photopass/' target='_blank' rel='noopener undefined' data-content='https://disneyworld.disney.go.com/photopass/' data-type='external'>Memory Maker</a>&nbsp;to get them (they cannot be downloaded and purchased individually).</p>
</li>
</ul>
<p><strong>Paying for Photos</strong></p>
<ul>
<li>
<p>Disney offers the photography of the photos for free but downloading or having the photos printed is a paid service.</p>
</li>
</ul>
<ul>
<li>
<p>PhotoPass&nbsp;pictures can be purchased individually (except ride photos which must be purchased in the park)&nbsp;or you can purchase&nbsp;<a href='https://disneyworld.disney.go.com/photopass/' target='_blank' rel='noopener undefined' data-content='https://disneyworld.disney.go.com/photopass/' data-type='external'>Memory Maker.</a></p>
</li>
</ul>
<ul>
<li>
<p><a href='https://disneyworld.disney.go.com/photopass/' target='_blank' rel='noopener undefined' data-content='https://disneyworld.disney.go.com/photopass/' data-type='external'>​Memory Maker&nbsp;</a>&nbsp;is a package that allows you to download ALL of your photos (ride, Magic Shots etc.)&nbsp;for one set price no matter how many you have.</p>
</li>
</ul>
<p>Using PhotoPass can be a great way for you to capture some of those magical Disney memories.</p>
<p><strong>Hints</strong></p>
<ul>
<li>
<p>Currently Memory Maker is&nbsp;$199 if you purchase it more than 3 days in advance of your trip you can get it for the discounted rate of $169.</p>
</li>
</ul>
<ul>
<li>
<p>Memory Maker One Day&nbsp;is also available for $69. It allows you to purchase all of the photos from&nbsp;1&nbsp;of your days in the park.</p>
</li>
</ul>
<ul>
<li>
<p>Make sure to scan your MagicBand after the rides at the ride photo screen. The RFID technology should automatically link your ride photo to your My Disney Experience account but it does not always work.</p>
</li>
</ul>
<p>Links to more information about PhotoPass and Memory Maker</p>
<ul>
<li>
<p><a href='https://disneyworld.disney.go.com/photopass/' target='_blank' rel='noopener undefined' data-content='https://disneyworld.disney.go.com/photopass/' data-type='external'>PhotoPass</a></p>
</li>
</ul>";
            }
        }
        /// <summary>
        /// ShowOnNotificationList and IsPlanningResource are both true here, while the two off-site
        /// classes set only the first.
        /// </summary>
        public override bool ShowOnNotificationList => true;

        public override bool IsImportantDate => false;

        /// <summary>
        /// Zero, paired with IsImportantDate false; every class shown sets these two the same way.
        /// </summary>
        public override int ImportantDateDaysOut => 0;
        /// <summary>
        /// A get-only auto-property with no initializer or constructor, so it always returns null;
        /// the extra-hours class returns "" instead.
        /// </summary>
        public override string BookingDateTitle { get; }

        #region Planning Resources
        public override bool IsPlanningResource => true;

        public override string PlanningResourceTitle => "Disney PhotoPass";

        public override string PlanningResourceSubTitle => "What is Disney PhotoPass?";

        /// <summary>
        /// The PlanningResourceOrderId values shown are 10 here, 17 and 19 in the other two on-site
        /// classes, and 99 in both off-site classes, where IsPlanningResource is false.
        /// </summary>
        public override int PlanningResourceOrderId => 10;

        public override string PlanningResourceUrl => "https://www.trip-planner.example/photopass";


        #endregion

    }

}
