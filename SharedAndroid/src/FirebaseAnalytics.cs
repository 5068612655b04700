using Shared.Interfaces;
using Xamarin.Forms;

[assembly: Dependency(typeof(SharedAndroid.FirebaseAnalytics))]

namespace SharedAndroid
{
    /// <summary>The trivia pages' analytics event logger; the interface has no members yet.</summary>
    public class FirebaseAnalytics : IFirebaseAnalytics
    {
    }
}
