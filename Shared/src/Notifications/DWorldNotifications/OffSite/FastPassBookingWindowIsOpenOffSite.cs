/*
 * Defines the off-site notice for the day the booking window opens. Its constant DaysBefore is 30,
 * and the day-before class offsets that by one with 31. It is listed but is neither an important
 * date nor a planning resource. BookingDateTitle, PlanningResourceTitle and
 * PlanningResourceSubTitle are never assigned, so they read as null, yet the order value 99 and a
 * link are still set. NotificationDetailsText is derived from the HTML body on each read.
 */
using System;
using Shared.Enums;

namespace Shared.Notifications.DWorldNotifications.OffSite
{
    public class FastPassBookingWindowIsOpenOffSite : NotificationBase
    {
        /// <summary>
        /// Id 7, distinct from the other ids in this namespace.
        /// </summary>
        public override int Id => 7;
        public override string NameId => "FastPassBookingWindowIsOpenOffSite";
        public override string NotificationDetailsLastUpdated => "10/30/2019";

        public override NotificationOwnerEnum NotificationOwner => NotificationOwnerEnum.OffSite;
        public override NotificationTypeEnum NotificationType => NotificationTypeEnum.Notification;


        /// <summary>
        /// Name ends with a trailing space that MessageTitle lacks, so the two strings differ by
        /// that one character.
        /// </summary>
        public override string Name => "Your FastPass+ booking window is open! ";
        public override bool DaysBeforeIsCalculated => false;
        /// <summary>
        /// 30 equals the day-before class's 31 minus one and the approaching class's
        /// ImportantDateDaysOut, so these values should change together.
        /// </summary>
        public override int DaysBefore => 30;
        public override string MessageTitle => "Your FastPass+ booking window is open!";
        public override string MessageDescription => "Today is the day you can start making your FastPass+ selections. Log on to your My Disney Experience to schedule.";
        /// <summary>
        /// Same tag stripping as the siblings; it reruns on every read.
        /// </summary>
        public override string NotificationDetailsText => System.Text.RegularExpressions.Regex.Replace(NotificationDetailsHtml, "<.*?>", string.Empty);
        /// <summary>
        /// The long anchor's query string sits inside the tag, so stripping keeps only the link
        /// text. The address itself never reaches NotificationDetailsText.
        /// </summary>
        public override string NotificationDetailsHtml => @"<h2>Today is the day you can start making your FastPass+ selections!</h2>
<p>Starting at 7 a.m. Eastern time, 30 days in advance of each day of your theme park visit, you can start making your selections.&nbsp;</p>
<ul>
<li>
<p>You will need to have valid theme park tickets purchased and linked to your&nbsp;<a href='https://disneyworld.disney.go.com/plan/my-disney-experience/?ef_id=Cj0KCQjw6eTtBRDdARIsANZWjYbMrhCrh73GV5QrwjahyQyN8my_zWF5tHKdpiqnjwxh-9aHCzjlK1QaAj0AEALw_wcB:G:s&amp;s_kwcid=AL!5060!3!253183292768!e!!g!!my%20disney%20experience&amp;CMP=KNC-FY20_WDW_TRA_DOM-EXCFL_W365_SCP_MYDX_MDX_Exact|G|5201013.RR.AM.01.01|MWNOQXO|BR|253183292768&amp;keyword_id=kwd-50604197964|dc|my%20disney%20experience|253183292768|e|5060:3|&amp;gclid=Cj0KCQjw6eTtBRDdARIsANZWjYbMrhCrh73GV5QrwjahyQyN8my_zWF5tHKdpiqnjwxh-9aHCzjlK1QaAj0AEALw_wcB' target='_blank' rel='noopener undefined' data-content='https://disneyworld.disney.go.com/plan/my-disney-experience/?ef_id=Cj0KCQjw6eTtBRDdARIsANZWjYbMrhCrh73GV5QrwjahyQyN8my_zWF5tHKdpiqnjwxh-9aHCzjlK1QaAj0AEALw_wcB:G:s&amp;s_kwcid=AL!5060!3!253183292768!e!!g!!my%20disney%20experience&amp;CMP=KNC-FY20_WDW_TRA_DOM-EXCFL_W365_SCP_MYDX_MDX_Exact|G|5201013.RR.AM.01.01|MWNOQXO|BR|253183292768&amp;keyword_id=kwd-50604197964|dc|my%20disney%20experience|253183292768|e|5060:3|&amp;gclid=Cj0KCQjw6eTtBRDdARIsANZWjYbMrhCrh73GV5QrwjahyQyN8my_zWF5tHKdpiqnjwxh-9aHCzjlK1QaAj0AEALw_wcB' data-type='external'>My Disney Experience</a>&nbsp;account to be able to make your selections.</p>
</li>
</ul>
<ul>
<li>
<p>You can select up to 3 FastPass+ selections per day in advance either online at My Disney Experience or by using the My Disney Experience mobile app.</p>
</li>
</ul>
<ul>
<li>
<p>All 3 advanced FastPass+ selections must be made in the same park.</p>
</li>
</ul>
<p><strong>Hints</strong></p>
<p>If you do not see FastPass+ availability for your desired attractions, keep checking. Availability does open up as other people's plans change.</p>
<p>Made your 3 FastPass+&nbsp;selections for a park and then decide&nbsp;to visit a different park that day? No problem you can change your selections to another park using My Disney Experience or the mobile app.</p>
<p>Learn more about&nbsp;<a href='https://www.syvedex.com/fastpass' target='_self'>FastPass+</a></p>
<p>Last Updated 10/26/2019</p>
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
        /// Not an important date, so the days-out count is 0.
        /// </summary>
        public override bool IsImportantDate => false;
        public override int ImportantDateDaysOut => 0;
        /// <summary>
        /// Never assigned, so it returns null, unlike the empty string returned by the other
        /// classes here that are not important dates.
        /// </summary>
        public override string BookingDateTitle { get; }
        public override bool IsPlanningResource => false;
        /// <summary>
        /// Null for the same reason; nothing in the class sets it.
        /// </summary>
        public override string PlanningResourceTitle { get; }
        public override string PlanningResourceSubTitle { get; }
        /// <summary>
        /// 99 is the largest order value in this namespace, and it is set even though
        /// IsPlanningResource is false.
        /// </summary>
        public override int PlanningResourceOrderId => 99;
        public override string PlanningResourceUrl => "https://www.syvedex.com/off-site-day-of-fastpass";

        /// <summary>
        /// Takes no arguments and sets nothing, so the three null auto-properties stay null.
        /// </summary>
        public FastPassBookingWindowIsOpenOffSite()
        {
        }
    }
}
