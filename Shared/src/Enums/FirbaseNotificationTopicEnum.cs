namespace Shared.Enums
{
    /// <summary>
    /// Push notification topics. ToString() is the topic name used for subscribing and sending, so
    /// the names must not change.
    /// </summary>
    public enum FirbaseNotificationTopicEnum
    {
        TestingTesting,
        DisneyNews,
        Beta,
    }
}
