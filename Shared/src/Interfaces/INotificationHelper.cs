using Shared.Notifications.DWorldNotifications.BlogNews;

namespace Shared.Interfaces
{
    /// <summary>
    /// Platform scheduler of local notifications, fetched with DependencyService.
    /// </summary>
    public interface INotificationHelper
    {
        /// <summary>
        /// Schedules the periodic alarm that checks for due reminders and updates the days-left
        /// widget.
        /// </summary>
        void SetNotificationAndDaysLeftAlarmsDependency();

        /// <summary>
        /// Cancels and reschedules all reminders after a date, quiet-hour or permission change.
        /// </summary>
        void ResetNotificationsDependency();

        /// <summary>
        /// Whether the user granted notification permission. Platforms without the prompt return
        /// true.
        /// </summary>
        bool IOSNotificationPermissionsIsGrantedDependency();

        /// <summary>
        /// Opens the OS settings or permission prompt.
        /// </summary>
        void GetNotificationPermissionsDependency();

        /// <summary>
        /// Debug: sends the reminder with this NameId now.
        /// </summary>
        void DebugBuildAndSendNotificationDependency(string nameId);

        /// <summary>
        /// Shows a blog-post notification now; a tap opens the post.
        /// </summary>
        void BuildAndSendNotificationDependency(BlogPostNotificationModel blogPostNotification);

        /// <summary>
        /// Debug: clears delivered flags and pending notifications.
        /// </summary>
        void DebugResetAllNotificationsDependency();

        void IOSGetPendingNotificationRequestsAsyncDependency();

        void IOSRemoveAllPendingNotificationRequestsDependency();
    }
}
