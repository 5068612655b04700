/*
 * Stores a checked flag per ride in Xamarin.Essentials Preferences under "RideCheckedValue" plus
 * the ride key; rides never set read as false.
 */
using Xamarin.Essentials;

namespace Shared.Models.PackingListModels
{
    public class RidesService
    {
        public static void SetRideCheckedValue(string rideKey, bool value)
        {
            Preferences.Set("RideCheckedValue" + rideKey, value);
        }

        public static bool GetRideCheckedValue(string rideKey)
        {
            return Preferences.Get("RideCheckedValue" + rideKey, false);
        }
    }
}
