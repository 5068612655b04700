/*
 * Drives the app on a device, through textual commands such as "tap" and "type", across the
 * Weather page, and asserts on the numbered text dump of each screen. Forecast rows are checked
 * against figures the tests fetch themselves from the server named by WEATHER_API_BASE_URL, so
 * page and test read the same data. Saved state is read back through AppSettingsService and
 * AddressesService inside device.OnMain. The helpers Number and SavedPlace turn a predicate into
 * the item number that "tap" and "type" expect, re-reading the screen first. One test swaps the
 * environment variable for its run and restores it afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Web;
using AndroidDevice;
using Shared.Pages.WeatherPages.Services;
using Shared.Services;
using Xamarin.Forms;
using Xunit;
using Device = AndroidDevice.Device;

namespace CruiseCountdown.Tests
{
    /// <summary>
    /// The Weather page: the variant's default place, the place search on the MariaDB server, saved places, the
    /// forecast from the weather stand-in (WEATHER_API_BASE_URL) cached for ten minutes, the unit switch.
    /// </summary>
    public class WeatherTests
    {
        const string Castaway = "Castaway Cay, The Bahamas";
        const string OpenedFromNotification = "NotificationName=YourVotesHaveBeenHeardWeather";

        /// <summary>
        /// Falls back to a fixed local address when the variable is unset; DayTemperatures builds
        /// its requests on this base.
        /// </summary>
        static string WeatherServer => Environment.GetEnvironmentVariable("WEATHER_API_BASE_URL") ?? "http://127.0.0.1:5080";

        [Fact]
        public void SearchACityPickItAndReadItsForecastFromTheWeatherServer()
        {
            var device = AppOnDevice.StartOnHomePage();
            device.Run("flyout");
            device.Run("tap Weather");

            // Until the user picks a place, the page shows this variant's default.
            string page = device.WaitFor("Label \"" + Castaway + "\"");
            Assert.Contains("> Weather", page);
            // Asks the server for the same coordinates with the "us" unit group and requires those
            // rounded low/high figures in the first daily row.
            Assert.Contains(DayTemperatures("26.087367350760985,-77.5385487751824", "us"), FirstDay(device.WaitFor("Label \"UV Index\"")));

            device.Run("tap " + Castaway);
            // Types into the first Entry on the screen, whichever item number it has.
            device.Run("type " + Number(device, i => i.Target is Entry) + " Orl");
            device.WaitFor("Orlando · FL, 32819 (US)");
            // Taps only the secondary part of the result row, which is the text the row shows
            // after "Orlando · ".
            device.Run("tap FL, 32819 (US)");

            page = device.WaitFor("Label \"Orlando, FL, 32819 (US)\"");
            foreach (string stat in new[] { "Feel Like", "Humidity", "Sunrise", "Sunset", "UV Index" })
            {
                Assert.Contains("Label \"" + stat + "\"", page);
            }
            Assert.Contains(DayTemperatures("28.4724,-81.4690", "us"), FirstDay(page));

            // Each day opens its hourly forecast.
            device.Run("tap Hourly");
            // Multiline makes ^ and $ match per line, so one line of the screen dump must carry
            // every hourly field in this order.
            Assert.Matches(new Regex(@"^\s*\d+\.\s+item 1: \d\d:00 · .* · Feel Like · .* · Humidity · .* mph · Wind · .* · UV Index$", RegexOptions.Multiline), device.Screen());

            string current = device.OnMain(() => AppSettingsService.GetString("CurrentWeatherLocationInfo"));
            Assert.Contains("\"PostalCode\":\"32819\"", current);
            var saved = device.OnMain(() => AddressesService.GetSavedWeatherLocations(false)).Select(l => l.WeatherLocation.Description);
            // Order matters: the default place stays first and the picked one is appended.
            Assert.Equal(new[] { Castaway, "Orlando, FL, 32819 (US)" }, saved);
            Assert.Empty(device.Crashes);
        }

        [Theory]
        [InlineData("33", "Key West|Miami|Miami Beach|West Palm Beach")]
        [InlineData("M", "Miami|Miami Beach|Manchester|Marne-la-Vallée|Marseille|Melbourne|Montréal|München")]
        [InlineData("K1A", "")]
        public void DigitsSearchPostalCodesTextSearchesCitiesAndUSPlacesComeFirst(string typed, string cities)
        {
            // Calls the search directly, without the device, blocking on the task.
            var found = AddressesService.GetSearchResultsFromSQL(typed).GetAwaiter().GetResult();

            // Joining with "|" turns an empty result into "", which is what the "K1A" case
            // expects.
            Assert.Equal(cities, string.Join("|", found.Select(p => p.City)));
        }

        [Fact]
        public void PickedPlacesAreSavedSwitchedAndDeletedButTheDefaultKeepsNoDeleteButton()
        {
            // Starting with this notification text needs no flyout navigation; the test only waits
            // for the forecast.
            var device = AppOnDevice.Start(OpenedFromNotification);
            device.WaitFor("Label \"UV Index\"");
            Pick(device, Castaway, "Mia", "Miami, FL, 33101 (US)");
            Pick(device, "Miami, FL, 33101 (US)", "Anah", "Anaheim, CA, 92802 (US)");

            // Switch back to Miami from the saved list.
            device.Run("tap Anaheim, CA, 92802 (US)");
            // SavedPlace skips the current-place label above the list, which has the same text.
            device.Run("tap " + SavedPlace(device, "Miami, FL, 33101 (US)"));
            string page = device.WaitFor("Label \"UV Index\"");
            Assert.Contains("Label \"Miami, FL, 33101 (US)\"", page);
            Assert.Contains(DayTemperatures("25.7791,-80.1978", "us"), FirstDay(page));

            // Delete Anaheim: the trash button on its row; the default row has none.
            device.Run("tap Miami, FL, 33101 (US)");
            var rows = device.Items.Where(i => i.Kind == "item").ToList();
            // Single also fails if more or fewer than one row contain the default place.
            Assert.DoesNotContain("Button", rows.Single(r => r.Line.Contains(Castaway)).Line);
            int anaheim = SavedPlace(device, "Anaheim, CA, 92802 (US)");
            // Number returns the first match in screen order, so this is the first Button after
            // Anaheim's label, the one on its row.
            device.Run("tap " + Number(device, i => i.Number > anaheim && i.Target is Button));

            page = device.Screen();
            Assert.DoesNotContain("Anaheim", page);
            var saved = device.OnMain(() => AddressesService.GetSavedWeatherLocations(false)).Select(l => l.WeatherLocation.Description);
            Assert.Equal(new[] { Castaway, "Miami, FL, 33101 (US)" }, saved);
            Assert.Empty(device.Crashes);
        }

        [Fact]
        public void LegacySavedPlacesAreUpgradedAndTheirForecastIsAskedByTheirText()
        {
            // Legacy entries carry only a description and an Id, no structured location.
            const string legacy = "{\"description\":\"Orlando, Florida\",\"Id\":\"100\"}";
            // A place picked in a later version, saved beside the legacy one, keeps its location.
            const string picked = "{\"WeatherLocation\":{\"City\":\"Miami\",\"State\":\"FL\",\"PostalCode\":\"33101\",\"Country\":\"US\",\"Latitude\":\"25.7743\",\"Longitude\":\"-80.1937\"},\"Id\":\"101\"}";
            var device = StartWithPreferences(new Dictionary<string, object>
            {
                ["SavedWeatherLocations"] = "[" + legacy + "," + picked + "]",
                ["CurrentWeatherLocationInfo"] = legacy,
            });

            string page = device.WaitFor("Label \"UV Index\"");
            Assert.Contains("Label \"Orlando, Florida\"", page);
            // With no coordinates, the forecast is asked by the description text itself.
            Assert.Contains(DayTemperatures("Orlando, Florida", "us"), FirstDay(page));

            // Opening the saved list is what makes the upgraded entries get written back before
            // they are read.
            device.Run("tap Orlando, Florida");
            device.WaitFor("Saved Locations");
            string saved = device.OnMain(() => AppSettingsService.GetString("SavedWeatherLocations"));
            // The old description is kept under LegacyDescription, the Id is kept, and the
            // already-structured entry keeps its postal code.
            Assert.Contains("\"LegacyDescription\":\"Orlando, Florida\"", saved);
            Assert.Contains("\"Id\":\"100\"", saved);
            Assert.Contains("\"PostalCode\":\"33101\"", saved);
        }

        [Theory]
        [InlineData(9, true)]
        [InlineData(11, false)]
        public void TheForecastIsTakenFromTheCacheForTenMinutes(int minutesLater, bool fromCache)
        {
            var device = AppOnDevice.Start(OpenedFromNotification);
            device.WaitFor("Label \"UV Index\"");
            string cacheId = device.OnMain(() => AddressesService.GetCurrentWeatherLocation().CacheId);
            // The cache id ends in the unit group, so each unit keeps its own cached forecast.
            Assert.EndsWith("_us", cacheId);
            device.OnMain(() =>
            {
                var cached = WeatherService.GetCachedWeatherApiData(cacheId);
                // A marker text that can only appear on screen if the cached copy is used.
                cached.CurrentConditions.Conditions = "Conditions from the cache";
                WeatherService.SetCachedWeatherApiData(cached, cacheId);
                // As if the forecast had been fetched minutesLater minutes ago.
                WeatherService.SetWeatherApiDataCacheTimeOut(DateTime.Now.AddMinutes(10 - minutesLater), cacheId);
            });

            // Choosing the place again loads its forecast again.
            device.Run("tap " + Castaway);
            device.Run("tap " + SavedPlace(device, Castaway));
            string page = device.WaitFor("Label \"UV Index\"");

            Assert.Equal(fromCache, page.Contains("Label \"Conditions from the cache\""));
        }

        [Fact]
        public void AFreeUserSeesAnAdAfterEveryFourDaysAlsoWhenTheForecastComesFromTheCache()
        {
            var device = AppOnDevice.Start(OpenedFromNotification);
            string page = device.WaitFor("Label \"UV Index\"");
            // Rows 5, 10 and 15 are ads: four days, an ad, four days, and so on, while item 18
            // shows the list goes on past the last ad.
            Assert.Equal(new[] { 5, 10, 15 }, AdRows(page));
            Assert.Contains("item 18: ", page);

            device.Run("tap " + Castaway);
            device.Run("tap " + SavedPlace(device, Castaway));
            page = device.WaitFor("Label \"UV Index\"");
            // Same positions after reopening the place, when the forecast can come from the cache.
            Assert.Equal(new[] { 5, 10, 15 }, AdRows(page));

            // The hours of a day: an ad after every five hours.
            device.Run("tap Hourly");
            // Hourly ads fall at 6, 12, 18 and 24: five hours, then an ad.
            Assert.Equal(new[] { 6, 12, 18, 24 }, Regex.Matches(device.Screen(), @"^\s*\d+\.\s{3}item (\d+): $", RegexOptions.Multiline).Select(m => int.Parse(m.Groups[1].Value)));
        }

        [Fact]
        public void TheUnitSwitchReloadsTheForecastInCelsius()
        {
            var device = AppOnDevice.Start(OpenedFromNotification);
            device.WaitFor("Label \"UV Index\"");

            // The unit button is the ImageButton whose font glyph currently shows F.
            device.Run("tap " + Number(device, i => i.Target is ImageButton && i.Line.Contains("font:F")));
            string dialog = device.WaitFor("[picker]");
            Assert.Contains("1) F  2) C  3) Cancel", dialog);
            device.Run("answer C");

            // Waiting for the glyph to read C confirms the page reloaded after the choice.
            string page = device.WaitFor("ImageButton source=font:C");
            Assert.Contains(DayTemperatures("26.087367350760985,-77.5385487751824", "metric"), FirstDay(page));
            // The key name is used exactly as the app stores it.
            Assert.Equal("C", device.OnMain(() => AppSettingsService.GetString("WeatherLocatioUnitGroup")));
            // The cache id switches to the "_metric" suffix, so the earlier "us" forecast is not
            // reused.
            Assert.EndsWith("_metric", device.OnMain(() => AddressesService.GetCurrentWeatherLocation().CacheId));
        }

        [Fact]
        public void WithTheWeatherServerStoppedThePageShowsThePlaceAndNoForecast()
        {
            // Kept so the finally block can put back the earlier value, or null if it was unset.
            string server = Environment.GetEnvironmentVariable("WEATHER_API_BASE_URL");
            // Points the app's forecast requests at another local port instead of the weather
            // server for this test only.
            Environment.SetEnvironmentVariable("WEATHER_API_BASE_URL", "http://127.0.0.1:9");
            try
            {
                var device = AppOnDevice.Start(OpenedFromNotification);
                string page = device.WaitFor("Label \"" + Castaway + "\"");
                // Gives the failed forecast request time to settle before the screen is read
                // again.
                device.WaitSeconds(0.5);
                page = device.Screen();

                // The place label is shown while the forecast list stays empty and nothing
                // crashed.
                Assert.Contains("ListView (no items)", page);
                Assert.DoesNotContain("Label \"Overcast\"", page);
                Assert.Empty(device.Crashes);
            }
            finally
            {
                Environment.SetEnvironmentVariable("WEATHER_API_BASE_URL", server);
            }
        }

        /// <summary>Opens the saved places under the current place, searches, and picks the result showing the description.</summary>
        static void Pick(Device device, string currentPlace, string typed, string description)
        {
            device.Run("tap " + currentPlace);
            device.Run("type " + Number(device, i => i.Target is Entry) + " " + typed);
            // Takes the text after the first ", ": "Miami, FL, 33101 (US)" gives "FL, 33101 (US)",
            // the part a search result row shows.
            string secondary = description.Substring(description.IndexOf(", ", StringComparison.Ordinal) + 2);
            device.WaitFor(secondary);
            device.Run("tap " + secondary);
            device.WaitFor("Label \"" + description + "\"");
            // Waiting for the stats label as well ensures the forecast, not just the title, has
            // loaded before the next step.
            device.WaitFor("Label \"UV Index\"");
        }

        /// <summary>The name label of a row in the saved places list (tapping it makes the place current).</summary>
        static int SavedPlace(Device device, string description)
        {
            // The "Saved Locations" header splits the page; only labels numbered after it belong
            // to the list.
            int list = Number(device, i => i.Kind == "Label" && i.Text == "Saved Locations");
            return Number(device, i => i.Number > list && i.Kind == "Label" && i.Text == description);
        }

        static int Number(Device device, Func<ScreenItem, bool> match)
        {
            // Screen is read before Items is searched, so the match is made against the current
            // screen.
            device.Screen();
            var item = device.Items.FirstOrDefault(match);
            // On failure the message lists every item with its number, to show what was on screen
            // instead.
            Assert.True(item != null, "Not on the screen:\n" + string.Join("\n", device.Items.Select(i => i.Number + ". " + i.Line)));
            return item.Number;
        }

        /// <summary>The first row of the daily list.</summary>
        static string FirstDay(string screen) =>
            Regex.Match(screen, @"^\s*\d+\. item 1: .*$", RegexOptions.Multiline).Value;

        /// <summary>The numbers of the daily list's rows that show nothing of a day (the ad rows).</summary>
        static int[] AdRows(string screen) =>
            Regex.Matches(screen, @"^\s*\d+\. item (\d+): $", RegexOptions.Multiline).Select(m => int.Parse(m.Groups[1].Value)).ToArray();

        /// <summary>Today's low / high as the day row shows them, asked of the weather server the way the app asks.</summary>
        static string DayTemperatures(string location, string unitGroup)
        {
            using var http = new HttpClient { BaseAddress = new Uri(WeatherServer) };
            // UrlEncode turns the comma in a coordinate pair into %2C and spaces into "+", as in
            // "Orlando,+Florida".
            string json = http.GetStringAsync("VisualCrossingWebServices/rest/services/timeline/" + HttpUtility.UrlEncode(location)
                + "?&unitGroup=" + unitGroup + "&include=hours%2Cdays%2Ccurrent&key=k&contentType=json").GetAwaiter().GetResult();
            // Only the first entry of "days" is used, the day shown in row 1.
            var today = JsonDocument.Parse(json).RootElement.GetProperty("days")[0];
            // Math.Round rounds halves to even by default, so 24.5 gives 24 and 25.5 gives 26; the
            // separators reproduce the row's text around the two figures.
            return " · " + Math.Round(today.GetProperty("tempmin").GetDouble()) + " · / · " + Math.Round(today.GetProperty("tempmax").GetDouble()) + " · ";
        }

        static Device StartWithPreferences(Dictionary<string, object> preferences)
        {
            // A new GUID in "N" form gives each run its own empty data directory, so saved
            // preferences from other tests cannot leak in.
            string dataDir = Path.Combine(Path.GetTempPath(), "cruise-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dataDir);
            // The app reads its starting preferences from this file, so it must exist before the
            // device starts.
            File.WriteAllText(Path.Combine(dataDir, "preferences.json"), JsonSerializer.Serialize(preferences));
            var device = new Device(dataDir);
            // Started with the notification text, like the other tests, so the Weather page opens
            // directly.
            device.Start(OpenedFromNotification);
            return device;
        }
    }
}
