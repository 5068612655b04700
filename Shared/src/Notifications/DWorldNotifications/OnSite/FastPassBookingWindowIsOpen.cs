/*
 * Defines the notification that the advance ride-reservation booking window has opened, fired at a
 * fixed 60 days. A full HTML details page supplies the content, and its tag-stripped form becomes
 * the plain-text details. It appears on the notification list but is neither an important date nor
 * a planning resource. Its planning-resource title and subtitle therefore return null, while the
 * order id and URL still return values.
 */
#region

using System.Text.RegularExpressions;
using Shared.Enums;

#endregion

namespace Shared.Notifications.DWorldNotifications.OnSite
{
    public class FastPassBookingWindowIsOpen : NotificationBase
    {
        public override int Id => 14;
        public override string NameId => nameof(FastPassBookingWindowIsOpen);

        public override string NotificationDetailsLastUpdated => "10/30/2019";

        public override NotificationOwnerEnum NotificationOwner => NotificationOwnerEnum.OnSite;

        public override NotificationTypeEnum NotificationType => NotificationTypeEnum.Notification;

        /// <summary>
        /// The name literal carries a trailing space that MessageTitle lacks, so the two strings
        /// are not equal.
        /// </summary>
        public override string Name => "Your FastPass+ booking window is open! ";

        public override bool DaysBeforeIsCalculated => false;

        /// <summary>
        /// A fixed 60 days, matching the 60 written in BookingDateTitle and inside the HTML text,
        /// each a separate literal.
        /// </summary>
        public override int DaysBefore => 60;

        public override string MessageTitle => "Your FastPass+ booking window is open!";

        public override string MessageDescription =>
            "Today is the day you can start making your FastPass+ selections. Log on to your My Disney Experience to schedule.";

        /// <summary>
        /// The lazy '&lt;.*?&gt;' removes every tag that sits on one line, since '.' does not cross
        /// line breaks. For example, '&lt;p&gt;&lt;strong&gt;Hints&lt;/strong&gt;&lt;/p&gt;'
        /// becomes 'Hints'. Entities such as '&amp;nbsp;' and '&amp;amp;' are not decoded, and the
        /// '\r\n' separators stay in the result, so the plain text keeps its line structure.
        /// </summary>
        public override string NotificationDetailsText =>
            Regex.Replace(NotificationDetailsHtml, "<.*?>", string.Empty);

        /// <summary>
        /// Single-quoted attributes let the markup sit inside one C# string without escaped double
        /// quotes. Each anchor's long attribute list is removed along with its tag in the
        /// plain-text form, leaving only link text such as the account name.
        /// </summary>
        public override string NotificationDetailsHtml =>
            "<h2>Today is the day you can start making your FastPass+ selections!</h2>\r\n<p>Starting at 7 a.m. Eastern time you can start making FastPass+ selections for the entire length of your stay. Guests staying at a Disney Resort hotel can make their FastPass+ selections up to 60 days prior to check-in.</p>\r\n<ul>\r\n<li>\r\n<p>You will need to have valid theme park tickets purchased and linked to your&nbsp;<a href='https://disneyworld.disney.go.com/plan/my-disney-experience/?ef_id=Cj0KCQjw6eTtBRDdARIsANZWjYbMrhCrh73GV5QrwjahyQyN8my_zWF5tHKdpiqnjwxh-9aHCzjlK1QaAj0AEALw_wcB:G:s&amp;s_kwcid=AL!5060!3!253183292768!e!!g!!my%20disney%20experience&amp;CMP=KNC-FY20_WDW_TRA_DOM-EXCFL_W365_SCP_MYDX_MDX_Exact|G|5201013.RR.AM.01.01|MWNOQXO|BR|253183292768&amp;keyword_id=kwd-50604197964|dc|my%20disney%20experience|253183292768|e|5060:3|&amp;gclid=Cj0KCQjw6eTtBRDdARIsANZWjYbMrhCrh73GV5QrwjahyQyN8my_zWF5tHKdpiqnjwxh-9aHCzjlK1QaAj0AEALw_wcB' target='_blank' rel='noopener undefined' data-content='https://disneyworld.disney.go.com/plan/my-disney-experience/?ef_id=Cj0KCQjw6eTtBRDdARIsANZWjYbMrhCrh73GV5QrwjahyQyN8my_zWF5tHKdpiqnjwxh-9aHCzjlK1QaAj0AEALw_wcB:G:s&amp;s_kwcid=AL!5060!3!253183292768!e!!g!!my%20disney%20experience&amp;CMP=KNC-FY20_WDW_TRA_DOM-EXCFL_W365_SCP_MYDX_MDX_Exact|G|5201013.RR.AM.01.01|MWNOQXO|BR|253183292768&amp;keyword_id=kwd-50604197964|dc|my%20disney%20experience|253183292768|e|5060:3|&amp;gclid=Cj0KCQjw6eTtBRDdARIsANZWjYbMrhCrh73GV5QrwjahyQyN8my_zWF5tHKdpiqnjwxh-9aHCzjlK1QaAj0AEALw_wcB' data-type='external'>My Disney Experience</a>&nbsp;account to be able to make your selections.</p>\r\n</li>\r\n</ul>\r\n<ul>\r\n<li>\r\n<p>You can select up to 3 FastPass+ selections per day in advance either online at My Disney Experience or by using the My Disney Experience mobile app.</p>\r\n</li>\r\n</ul>\r\n<ul>\r\n<li>\r\n<p>All 3 advanced FastPass+ selections must be made in the same park.</p>\r\n</li>\r\n</ul>\r\n<p><strong>Hints</strong></p>\r\n<p>If you do not see FastPass+ availability for your desired attractions, keep checking. Availability does open up as other people's plans change.</p>\r\n<p>Made your 3 FastPass+&nbsp;selections for a park and then decide&nbsp;to visit a different park that day? No problem you can change your selections to another park using My Disney Experience or the mobile app.</p>\r\n<p>Learn more about&nbsp;<a href='https://www.tripplanner.example/fastpass' target='_self'>FastPass+</a></p>\r\n<p>Last Updated 10/25/2019</p>\r\n<p>Links to more information about FastPass+</p>\r\n<ul>\r\n<li>\r\n<p><a href='https://disneyworld.disney.go.com/plan/my-disney-experience/fastpass-plus/' target='_blank' rel='noopener undefined' data-content='https://disneyworld.disney.go.com/plan/my-disney-experience/fastpass-plus/' data-type='external'>FastPass+ General Information</a></p>\r\n</li>\r\n</ul>\r\n<ul>\r\n<li>\r\n<p><a href='https://disneyworld.disney.go.com/plan/my-disney-experience/fastpass-plus/' target='_blank' rel='noopener undefined' data-content='https://disneyworld.disney.go.com/plan/my-disney-experience/fastpass-plus/' data-type='external'>FastPass+ Frequently Asked Questions</a></p>\r\n</li>\r\n</ul>\r\n";

        public override bool ShowOnNotificationList => true;

        public override bool IsImportantDate => false;

        public override int ImportantDateDaysOut => 0;

        public override string BookingDateTitle => "FastPass+ Booking Opens\n(60 days out)";

        /// <summary>
        /// False, so this class is not listed as a planning resource. PlanningResourceTitle and
        /// PlanningResourceSubTitle below have no initializer and return null.
        /// </summary>
        public override bool IsPlanningResource => false;

        public override string PlanningResourceTitle { get; }

        public override string PlanningResourceSubTitle { get; }

        /// <summary>
        /// 99 is returned even though IsPlanningResource is false.
        /// </summary>
        public override int PlanningResourceOrderId => 99;

        public override string PlanningResourceUrl => "https://www.tripplanner.example/on-site-day-of-fastpass";
    }
}
