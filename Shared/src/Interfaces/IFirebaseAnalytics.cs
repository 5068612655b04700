namespace Shared.Interfaces
{
    /// <summary>
    /// Platform analytics event logger for the trivia pages. No member is called yet.
    /// </summary>
    public interface IFirebaseAnalytics
    {
    }
}
