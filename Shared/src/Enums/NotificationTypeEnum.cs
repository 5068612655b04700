namespace Shared.Enums
{
    /// <summary>
    /// The kind of reminder. Notification falls due at departure minus DaysBefore, AppReleaseNews
    /// and BlogNews keep the date they were delivered, and FreeNotification is shown to free users
    /// only.
    /// </summary>
    public enum NotificationTypeEnum
    {
        Notification,
        AppReleaseNews,
        BlogNews,
        FreeNotification,
    }
}
