using System.Text.RegularExpressions;

namespace Shared.Notifications.DWorldNotifications.Both
{
    /// <summary>
    /// Shown both as a list notification and as a planning resource. Its day count is calculated as
    /// 2 days after the date set.
    /// </summary>
    public class TipMyDisneyExperienceBoth : NotificationBase
    {
        /// <summary>
        /// Id 3 is not shared with any other notification shown here.
        /// </summary>
        public override int Id => 3;

        //Internal name - Use this to cancel Android notifications, etc...
        public override string NameId => "TipMyDisneyExperienceBoth";

        //Date of last edit or creation of the details. Leave as is or empty if you have never edited the description
        public override string NotificationDetailsLastUpdated => "10/30/2019";

        //If both, this means it shows for all users, if user is not premium this also shows premium info & link
        public override Enums.NotificationOwnerEnum NotificationOwner => Enums.NotificationOwnerEnum.Both;

        //FreeNotification = Too Early, Notification = Becomes a notification between two dates
        //SpecialEvent = Independence date, Opening Date, etc.., Premium = Is Premium user notification
        public override Enums.NotificationTypeEnum NotificationType => Enums.NotificationTypeEnum.Notification;

        //Name to refer to this internal notification, i.e. <Notification TypeSpecificEvent> 
        public override string Name => "Set up My Disney Experience";

        //Should this be calculated based on the days between dates
        public override bool DaysBeforeIsCalculated => true;

        //Number of days to show on our notification label, to the days
        public override int DaysBefore => CalculateDaysAfterDateSet(2);

        //Message Title, i.e. New Disney Trivia Added!
        public override string MessageTitle => "Set up My Disney Experience";

        //Message Body i.e. Trivia Facts Added on 2/1/1955 'Just some random facts about the release of Disney Land'
        public override string MessageDescription => "If you have not set up your My Disney Experience account you should do so now.";

        /// <summary>
        /// The lazy pattern removes the anchor tags with their long attributes, so only the link
        /// text "here" is left. &amp;nbsp; and &amp;amp; are not decoded.
        /// </summary>
        public override string NotificationDetailsText => Regex.Replace(NotificationDetailsHtml, @"<.*?>", string.Empty);
        /// <summary>
        /// Verbatim string: the links use single quotes because a double quote would end the
        /// literal. Any double quote added would need to be doubled.
        /// </summary>
        public override string NotificationDetailsHtml => @"<h2>What Is My Disney Experience?</h2>
<p>My Disney Experience is an online account you set up on Disneyworld.com.</p>
<p>This will be where you will manage the planning of your Walt Disney World vacation.</p>
<h2>My Disney Experience is Where You Will Manage Your:</h2>
<ul>
<li>
<p>Hotel reservations if&nbsp;staying at a Disney Resort hotel</p>
</li>
<li>
<p>Theme park tickets</p>
</li>
<li>
<p>FastPass+ selections</p>
</li>
<li>
<p>Dinning reservations</p>
</li>
</ul>
<p>Your My Disney Experience account will be your 'planning central' for your trip.</p>
<p>You will need an account to be able to schedule your advanced FastPass+ and Disney Dining reservations. This will also be where you can customize your MagicBands if staying at a Disney Resort hotel.&nbsp;</p>
<p>If you do not have an account, but have a Disney trip planned you should get your My Disney Experience account set up&nbsp;<a href='https://disneyworld.disney.go.com/plan/my-disney-experience/?ef_id=Cj0KCQjwl8XtBRDAARIsAKfwtxCu0lBxjAt0r6wJ-e66TGXQeFOiYfizUgGQi05Bbo1WMJYRhtRid7MaAk_BEALw_wcB:G:s&amp;s_kwcid=AL!5060!3!253183292768!e!!g!!my%20disney%20experience&amp;CMP=KNC-FY20_WDW_TRA_DOM-EXCFL_W365_SCP_MYDX_MDX_Exact|G|5201013.RR.AM.01.01|MWNOQXO|BR|253183292768&amp;keyword_id=kwd-50604197964|dc|my%20disney%20experience|253183292768|e|5060:3|&amp;gclid=Cj0KCQjwl8XtBRDAARIsAKfwtxCu0lBxjAt0r6wJ-e66TGXQeFOiYfizUgGQi05Bbo1WMJYRhtRid7MaAk_BEALw_wcB' target='_blank' rel='noopener undefined' data-content='https://disneyworld.disney.go.com/plan/my-disney-experience/?ef_id=Cj0KCQjwl8XtBRDAARIsAKfwtxCu0lBxjAt0r6wJ-e66TGXQeFOiYfizUgGQi05Bbo1WMJYRhtRid7MaAk_BEALw_wcB:G:s&amp;s_kwcid=AL!5060!3!253183292768!e!!g!!my%20disney%20experience&amp;CMP=KNC-FY20_WDW_TRA_DOM-EXCFL_W365_SCP_MYDX_MDX_Exact|G|5201013.RR.AM.01.01|MWNOQXO|BR|253183292768&amp;keyword_id=kwd-50604197964|dc|my%20disney%20experience|253183292768|e|5060:3|&amp;gclid=Cj0KCQjwl8XtBRDAARIsAKfwtxCu0lBxjAt0r6wJ-e66TGXQeFOiYfizUgGQi05Bbo1WMJYRhtRid7MaAk_BEALw_wcB' data-type='external'>here</a></p>
<h2>Manage Your Plans on the Go</h2>
<p>Manage your My Disney Experience account on the go by downloading the&nbsp;<strong>My Disney Experience Mobile</strong>&nbsp;app.</p>
<p>The mobile app will have all of the same information as your My Disney Experience account but will allow you the ability to manage your plans from your mobile device. The app also has extra features such as attraction wait times and interactive theme park maps as well as the&nbsp;ability to schedule same day Fastpass+ selections.</p>
<p>Links to more information about My Disney Experience</p>
<ul>
<li>
<p><a href='https://disneyworld.disney.go.com/plan/my-disney-experience/?ef_id=Cj0KCQjwl8XtBRDAARIsAKfwtxCu0lBxjAt0r6wJ-e66TGXQeFOiYfizUgGQi05Bbo1WMJYRhtRid7MaAk_BEALw_wcB:G:s&amp;s_kwcid=AL!5060!3!253183292768!e!!g!!my%20disney%20experience&amp;CMP=KNC-FY20_WDW_TRA_DOM-EXCFL_W365_SCP_MYDX_MDX_Exact|G|5201013.RR.AM.01.01|MWNOQXO|BR|253183292768&amp;keyword_id=kwd-50604197964|dc|my%20disney%20experience|253183292768|e|5060:3|&amp;gclid=Cj0KCQjwl8XtBRDAARIsAKfwtxCu0lBxjAt0r6wJ-e66TGXQeFOiYfizUgGQi05Bbo1WMJYRhtRid7MaAk_BEALw_wcB' target='_blank' rel='noopener undefined' data-content='https://disneyworld.disney.go.com/plan/my-disney-experience/?ef_id=Cj0KCQjwl8XtBRDAARIsAKfwtxCu0lBxjAt0r6wJ-e66TGXQeFOiYfizUgGQi05Bbo1WMJYRhtRid7MaAk_BEALw_wcB:G:s&amp;s_kwcid=AL!5060!3!253183292768!e!!g!!my%20disney%20experience&amp;CMP=KNC-FY20_WDW_TRA_DOM-EXCFL_W365_SCP_MYDX_MDX_Exact|G|5201013.RR.AM.01.01|MWNOQXO|BR|253183292768&amp;keyword_id=kwd-50604197964|dc|my%20disney%20experience|253183292768|e|5060:3|&amp;gclid=Cj0KCQjwl8XtBRDAARIsAKfwtxCu0lBxjAt0r6wJ-e66TGXQeFOiYfizUgGQi05Bbo1WMJYRhtRid7MaAk_BEALw_wcB' data-type='external'>My Disney Experience</a></p>
</li>
</ul>
";

        //True/False If this shows on the notifications list
        public override bool ShowOnNotificationList => true;
        /// <summary>
        /// Not an important date; ImportantDateDaysOut 0 is unused.
        /// </summary>
        public override bool IsImportantDate => false;
        public override int ImportantDateDaysOut => 0;

        /// <summary>
        /// Getter-only with no initializer, so always null.
        /// </summary>
        public override string BookingDateTitle { get; }

        /// <summary>
        /// A planning resource, so the title, subtitle, order and URL below are the values that are
        /// filled in.
        /// </summary>
        public override bool IsPlanningResource => true;
        public override string PlanningResourceTitle => "My Disney Experience";

        public override string PlanningResourceSubTitle => "My Disney Experience is an online account you set up on Disneyworld.com.";
        /// <summary>
        /// Order 1 puts it after DisneyParkPass (0) and before entries left at the default 99.
        /// </summary>
        public override int PlanningResourceOrderId => 1;

        /// <summary>
        /// This points to the app's own page, not the external account links inside the HTML.
        /// </summary>
        public override string PlanningResourceUrl => "https://www.syvedex.com/my-disney-experience";

    }
}
