/*
 * Defines the off-site notice that the booking window is approaching, with a constant DaysBefore
 * of 80. It is the only class in this namespace flagged as an important date. Its
 * ImportantDateDaysOut of 30 and two-line BookingDateTitle match the 30-day window described in
 * its message, and the open-window class's DaysBefore of 30. It is also a planning resource with
 * order value 3. All values are constants except NotificationDetailsText, which is stripped from
 * the HTML body on each read.
 */
using System;
using Shared.Enums;

namespace Shared.Notifications.DWorldNotifications.OffSite
{
    public class FastPassBookingWindowIsApproachingOffSite : NotificationBase
    {
        /// <summary>
        /// Id 6, distinct from the 22, 20, 7 and 8 of the other classes in this namespace.
        /// </summary>
        public override int Id => 6;
        /// <summary>
        /// Equal to the class name and not tied to it by the compiler, so it must be updated by
        /// hand on a rename.
        /// </summary>
        public override string NameId => "FastPassBookingWindowIsApproachingOffSite";
        public override string NotificationDetailsLastUpdated => "10/30/2019";

        public override NotificationOwnerEnum NotificationOwner => NotificationOwnerEnum.OffSite;
        public override NotificationTypeEnum NotificationType => NotificationTypeEnum.Notification;


        public override string Name => "FastPass+ booking window is approaching";
        public override bool DaysBeforeIsCalculated => false;
        /// <summary>
        /// 80 is the largest of the three booking-window values in this namespace (80, 31 and 30).
        /// It is a constant, not computed.
        /// </summary>
        public override int DaysBefore => 80;
        public override string MessageTitle => "FastPass+ booking window is approaching";
        /// <summary>
        /// The 30 days in this text has to agree with ImportantDateDaysOut below and with the
        /// open-window class's DaysBefore. Nothing in code ties these three together.
        /// </summary>
        public override string MessageDescription => "Your FastPass+ booking window will open 30 days prior to each day of your theme park visit. Start planning which FastPass+ selections you would like to get so you will be ready when your window opens.";
        /// <summary>
        /// Rebuilt from the HTML on every read; tags are removed and HTML entities are kept.
        /// </summary>
        public override string NotificationDetailsText => System.Text.RegularExpressions.Regex.Replace(NotificationDetailsHtml, "<.*?>", string.Empty);
        /// <summary>
        /// Matches the day-before class's body but is a separate copy, so changes must be made in
        /// both places.
        /// </summary>
        public override string NotificationDetailsHtml => @"<h2>What Is FastPass+?</h2>
<p>FastPass+ is a complimentary perk that is included with your valid theme park admission. FastPass+ service allows you to reserve access to select attractions, character meet-n-greets, and entertainment.</p>
<p>FastPass+ is Disney&rsquo;s way of allowing you to &ldquo;skip&rdquo; the standby wait line. FastPass+ has its own line with minimal to no wait times.&nbsp;</p>
<p><strong>How It Works</strong></p>
<p>You can select up to&nbsp;<strong>3</strong>&nbsp;FastPass+&nbsp;selections per day in advance either online in your My Disney Experience account or by using the My Disney Experience mobile app.</p>
<div>&nbsp;You will need to have valid theme park tickets purchased and linked to your&nbsp;<a href='https://www.syvedex.com/my-disney-experience' target='_self'>My Disney Experience</a>&nbsp;account to be able to make your selections.</div>
<p>FastPasses are scheduled in 1 hour long increments.&nbsp;</p>
<ul>
<li>
<p>Example you can schedule Space Mountain from 9 a.m. to 10&nbsp;a.m. Your next FastPass+ selection would have to be anytime before or after that 1 hour window, they cannot overlap.</p>
</li>
</ul>
<p>To use your Fastpass+ selections arrive at your prescheduled attraction anytime during your 1 hour Fastpass+ window. Go to the FastPass+ entrance&nbsp;line. There you will be asked to scan in using either your MagicBand or card, you can then&nbsp;enjoy the attraction with minimal to no wait.&nbsp;</p>
<h2>Two Ways of Scheduling FastPass+</h2>
<p><strong>Advanced FastPass+</strong>&nbsp;are the 3 FastPass+ selections you can make prior to entering the theme park.</p>
<ul>
<li>
<p>You must make all 3 of your advanced FastPass+ selections, for the day, in the same theme park. Example: Monday 3 FastPass+ selections in Magic Kingdom, Tuesday 3 FastPass+ selections in Epcot etc. They can not be split up to reserve 2 FastPasses in Animal Kingdom and 1 FastPass in Magic Kingdom.</p>
</li>
</ul>
<ul>
<li>
<p>Guests staying at a Disney Resort hotel can make their&nbsp;advanced FastPass+ selections up to&nbsp;60&nbsp;days prior to check-in for the entire length of their stay. Starting at 7:00 am Eastern time <strong>60</strong> days out from&nbsp;check-in.&nbsp;Everyone else with park tickets can book their advanced FastPass+ selections up to&nbsp;<strong>30</strong>&nbsp;days in advance, one day at a time.</p>
</li>
</ul>
<ul>
<li>
<p>Advanced FastPass+ selections can be made&nbsp;online in your&nbsp;<a href='https://www.syvedex.com/my-disney-experience' target='_self'>My Disney Experience account</a>&nbsp;or by using the My Disney Experience mobile app.</p>
</li>
</ul>
<p><strong>Same Day FastPass+</strong>&nbsp;are the additional FastPass+ selections you can make after you have used your 3 advanced FastPass+ selections.&nbsp;</p>
<ul>
<li>
<p>You can use the My Disney Expereince app or one of the in-park kiosks to make additional selections.</p>
</li>
</ul>
<ul>
<li>
<p>You can also make same day FastPass+ selections in multiple parks. If you have a Park Hopper pass, allowing you admission to all the parks on the same day, you can schedule same day FastPasses in more than one park after you have used your first 3.&nbsp;</p>
</li>
</ul>
<h2>Tips</h2>
<ul>
<li>
<p>Your Fastpass+ booking window is an important date that you do not want to miss especially if you are trying to score FastPasses for highly sought after attractions.</p>
</li>
</ul>
<ul>
<li>
<p>We recommend figuring out ahead of time which rides you would like to schedule your 3 advanced FastPass+ selections per day for. Popular rides book up fast at the 60 day mark. We highly recommend&nbsp;booking your FastPass+ selections as soon as your booking window opens.</p>
</li>
</ul>
<ul>
<li>
<p>Made your 3 FastPass+ selections for a park and decided to visit a different park that day? No problem you can change your selections to another park using My Disney Experience or the mobile app.</p>
</li>
</ul>
<ul>
<li>
<p>If scheduling FastPasses for your whole family or for friends make sure they are all linked ahead of time to the account of the person that will be scheduling them.</p>
</li>
</ul>
<p>Links to more information about FastPass+</p>
<ul>
<li>
<p><a href='https://disneyworld.disney.go.com/plan/my-disney-experience/fastpass-plus/' target='_blank' rel='noopener undefined' data-content='https://disneyworld.disney.go.com/plan/my-disney-experience/fastpass-plus/' data-type='external'>FastPass+ General Information</a></p>
</li>
</ul>
<ul>
<li>
<p><a href='https://disneyworld.disney.go.com/plan/my-disney-experience/fastpass-plus/' target='_blank' rel='noopener undefined' data-content='https://disneyworld.disney.go.com/plan/my-disney-experience/fastpass-plus/' data-type='external'>FastPass+ Frequently Asked Questions</a></p>
</li>
</ul>
";
        public override bool ShowOnNotificationList => true;
        /// <summary>
        /// True only in this class among those in the namespace. It is therefore the only one that
        /// gives ImportantDateDaysOut and BookingDateTitle values other than 0 and an empty string.
        /// </summary>
        public override bool IsImportantDate => true;
        /// <summary>
        /// 30 matches the message text and the open-window class's DaysBefore of 30.
        /// </summary>
        public override int ImportantDateDaysOut => 30;
        /// <summary>
        /// This is a regular, not verbatim, literal, so \n is a real newline and the title spans
        /// two lines; the second line holds the day count in parentheses.
        /// </summary>
        public override string BookingDateTitle => "FastPass+ Booking Opens\n(30 days out)";
        /// <summary>
        /// A planning resource, so the title, subtitle, order value and link below go with it.
        /// </summary>
        public override bool IsPlanningResource => true;
        public override string PlanningResourceTitle => "FastPass+";
        public override string PlanningResourceSubTitle => "FastPass+ is a complimentary perk that is included with your valid theme park admission.";
        /// <summary>
        /// 3 falls between the 2 and 17 used by the other planning-resource classes here.
        /// </summary>
        public override int PlanningResourceOrderId => 3;
        public override string PlanningResourceUrl => "https://www.syvedex.com/fastpass";

        /// <summary>
        /// Takes no arguments and does nothing; the class is defined entirely by its overrides.
        /// </summary>
        public FastPassBookingWindowIsApproachingOffSite()
        {
        }
    }
}
