/*
 * Describes the widget-replacement app-release-news notification through NotificationBase
 * overrides. All values are constants except NotificationDetailsText, which turns the multi-line
 * HTML body into plain text. DaysBefore is a fixed 4000 and the notification is kept off the
 * notification list.
 */
using Shared.Enums;
using System.Text.RegularExpressions;

namespace Shared.Notifications.DWorldNotifications.AppReleaseNews
{
    public class WidgetReplacement: NotificationBase
    {
        public override int Id => 88;

        public override string NameId => "WidgetReplacement";

        public override string NotificationDetailsLastUpdated => "12/10/2019";

        public override NotificationOwnerEnum NotificationOwner => NotificationOwnerEnum.Both;

        public override NotificationTypeEnum NotificationType => NotificationTypeEnum.AppReleaseNews;

        public override string Name => "Widget Replacement";

        public override bool DaysBeforeIsCalculated => false;

        public override int DaysBefore => 4000;

        public override string MessageTitle => "Widget Replacement";

        public override string MessageDescription => "Missing Widget? Tap For Details";

        /// <summary>
        /// Each tag sits on one line, which the pattern needs because '.' does not match a newline;
        /// for example "&lt;h2&gt;Missing Widget?&lt;/h2&gt;" becomes "Missing Widget?" and the
        /// empty &lt;p&gt;&lt;/p&gt; becomes an empty line.
        /// </summary>
        public override string NotificationDetailsText => Regex.Replace(NotificationDetailsHtml, "<.*?>", string.Empty);

        /// <summary>
        /// A verbatim string, so its line breaks stay in the HTML and carry through into the
        /// stripped text.
        /// </summary>
        public override string NotificationDetailsHtml => @"<h2>Missing Widget?</h2>
<p>Due to a change with the google play store that was out of my control, you may notice that your widget is no longer displayed on your devices home screen. If this is the case for you, you can place the widget again by following the original steps that you did when you first downloaded the app. If you need a refresher you can find the instructions on the main page of the app.</p>
<p>I apologize for this inconvenience.</p>
<p></p>
";
        public override bool ShowOnNotificationList => false;
        public override bool IsImportantDate => false;

        public override int ImportantDateDaysOut => 0;

        public override string BookingDateTitle { get; }
        public override bool IsPlanningResource => false;
        public override string PlanningResourceTitle { get; }
        public override string PlanningResourceSubTitle { get; }
        public override int PlanningResourceOrderId => 99;
        public override string PlanningResourceUrl => "";
    }
}
