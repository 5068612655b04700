namespace Shared.Enums
{
    /// <summary>
    /// Who a reminder is for: guests staying on site, off site, or both.
    /// </summary>
    public enum NotificationOwnerEnum
    {
        OnSite,
        OffSite,
        Both,
    }
}
