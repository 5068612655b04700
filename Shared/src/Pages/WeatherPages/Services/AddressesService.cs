using Microsoft.AppCenter.Analytics;
using MySqlConnector;
using Newtonsoft.Json;
using Shared.Models;
using Shared.Pages.WeatherPages.ViewModels;
using Shared.Services;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using static Shared.Pages.WeatherPages.ViewModels.AddressesViewModel;

namespace Shared.Pages.WeatherPages.Services
{
    /// <summary>
    /// This class is to handle saving, loading, and deleting weather locations from local storage as well as get search results from the database.
    /// </summary>

    public class AddressesService
    {

        static CancellationTokenSource _cancellationTokenSource = null;

        /// <summary>
        ///     This function is to delete a weather location from the list of saved weather locations in local storage.
        ///     It also deletes the weather api data cache for that location.
        /// </summary>
        public static void DeleteWeatherLocation(WeatherLocationInfo weatherLocationInfo)
        {
            // Passing true means an empty store is seeded with this app's default location first,
            // so that default can be the one removed here.
            List<WeatherLocationInfo> updatedWeatherLocations = GetSavedWeatherLocations(true);
            WeatherLocationInfo weatherLocationToRemove = updatedWeatherLocations.Where(w => w.Id == weatherLocationInfo.Id).FirstOrDefault();

            if (weatherLocationInfo != null)
            {
                // Remove on a null item matches nothing, so the list is saved back unchanged when
                // no saved location has this Id.
                updatedWeatherLocations.Remove(weatherLocationToRemove!);

                string updatedWeatherLocationsString = JsonConvert.SerializeObject(updatedWeatherLocations);
                AppSettingsService.SetString("SavedWeatherLocations", updatedWeatherLocationsString);

                // Only the cached forecast text is blanked here; its timeout key stays, and an
                // expired timeout clears it again on the next check.
                WeatherService.ClearCachedWeatherApiData(weatherLocationInfo.CacheId);
            }
        }

        /// <summary>
        ///     This function is to add a new weather location to the list of saved weather locations in local storage.
        /// </summary>
        public static void AddWeatherLocation(WeatherLocationInfo newWeatherLocationInfo)
        {
            // Passing false matters: with true, an empty store would add the app default and then
            // this location, and GetDefaultLocationForApp calls this method, so true would loop
            // back into it.
            List<WeatherLocationInfo> savedWeatherLocations = GetSavedWeatherLocations(false);
            savedWeatherLocations.Add(newWeatherLocationInfo);

            SaveUpdatedWeatherLocations(savedWeatherLocations);
        }

        /// <summary>
        ///     This function is to save an updated list of weather locations to local storage.
        /// </summary>
        public static void SaveUpdatedWeatherLocations(List<WeatherLocationInfo> weatherLocationsList)
        {
            // Null properties are left out of the stored JSON, and the loaders read it back with
            // the same setting.
            string updatedWeatherLocationsString = JsonConvert.SerializeObject(weatherLocationsList, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
            AppSettingsService.SetString("SavedWeatherLocations", updatedWeatherLocationsString);
        }

        /// <summary>
        ///     This function is to save the current weather location in local storage.
        /// </summary>
        public static void SaveCurrentWeatherLocation(WeatherLocationInfo newCurrentWeatherLocation)
        {
            string newCurrentWeatherLocationString = JsonConvert.SerializeObject(newCurrentWeatherLocation, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
            AppSettingsService.SetString("CurrentWeatherLocationInfo", newCurrentWeatherLocationString);
        }

        /// <summary>
        ///     This function is to get the saved weather locations from local storage.
        ///     If getDefaultAppLocation is true, it will return the default weather location for the current app (check done inside GetDefaultSavedLocationForApp())
        ///     if the saved weather locations are null or empty.
        /// </summary>
        public static List<WeatherLocationInfo> GetSavedWeatherLocations(bool getDefaultAppLocation = true)
        {
            // An unset key comes back as "", which deserializes to null and is handled below like
            // an empty list.
            List<WeatherLocationInfo> savedWeatherLocations = JsonConvert.DeserializeObject<List<WeatherLocationInfo>>(AppSettingsService.GetString("SavedWeatherLocations", ""), new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });

            if (savedWeatherLocations == null || !savedWeatherLocations.Any())
            {
                if (getDefaultAppLocation)
                {
                    savedWeatherLocations = GetDefaultSavedLocationForApp();
                }
                else
                {
                    savedWeatherLocations = new List<WeatherLocationInfo>();
                }
            }
            else if (savedWeatherLocations.Any(a => a.WeatherLocation == null && !string.IsNullOrEmpty(a.description)))
            {
                foreach (WeatherLocationInfo wli in savedWeatherLocations)
                {
                    if (wli.WeatherLocation == null)
                        wli.WeatherLocation = new AllCountriesInfoAutoCompletePrediction { LegacyDescription = wli.description };
                }

                SaveUpdatedWeatherLocations(savedWeatherLocations);

                Analytics.TrackEvent("UPDATED Legacy Locations");
            }

            return savedWeatherLocations;
        }

        /// <summary>
        ///     This function is to get the current weather location from local storage.
        /// </summary>
        public static WeatherLocationInfo GetCurrentWeatherLocation()
        {
            WeatherLocationInfo currentWeatherLocationInfo = JsonConvert.DeserializeObject<WeatherLocationInfo>(AppSettingsService.GetString("CurrentWeatherLocationInfo", ""), new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });

            // The upgrade here only changes the returned object and is not stored, so it runs
            // again and is tracked again on every load until a new current location is saved.
            if (currentWeatherLocationInfo != null && currentWeatherLocationInfo.WeatherLocation == null && !string.IsNullOrEmpty(currentWeatherLocationInfo.description))
            {
                currentWeatherLocationInfo.WeatherLocation = new AllCountriesInfoAutoCompletePrediction { LegacyDescription = currentWeatherLocationInfo.description };

                Analytics.TrackEvent("UPDATED Legacy Current Location");
            }

            // With no current location stored, the default is built, and that call also appends it
            // to the saved list.
            if (currentWeatherLocationInfo == null)
            {
                currentWeatherLocationInfo = GetDefaultLocationForApp();
            }

            return currentWeatherLocationInfo;
        }

        /// <summary>
        ///     This function is to get the default weather location for the current app.
        ///     It's only used when the user hasn't selected a weather location yet.
        ///     It will also save the default weather location in local storage.
        /// </summary>
        public static WeatherLocationInfo GetDefaultLocationForApp()
        {
            // Each app variant has its own default place. Both cruise variants share one entry,
            // and any variant not listed falls back to West Palm Beach.
            WeatherLocationInfo defaultLocationForApp = new WeatherLocationInfo();

            switch (AppSettings.CurrentAppNameEnum)
            {
                case Enums.AppNameEnum.VacationCountdown:
                    defaultLocationForApp.WeatherLocation = new AllCountriesInfoAutoCompletePrediction { City = "West Palm Beach", Country = "US", PostalCode = "33401", State = "FL", Latitude = "26.7153", Longitude = "-80.0534", DefaultLocationDescription = "West Palm Beach", IsDefaultLocation = true };
                    break;
                case Enums.AppNameEnum.CountdownToTheMouse:
                    defaultLocationForApp.WeatherLocation = new AllCountriesInfoAutoCompletePrediction { City = "Orlando", Country = "US", PostalCode = "32830", State = "FL", Latitude = "28.419201759177618", Longitude = "-81.57927499781702", DefaultLocationDescription = "Disney World Florida", IsDefaultLocation = true };
                    break;
                case Enums.AppNameEnum.UniversalStudiosCountdown:
                    defaultLocationForApp.WeatherLocation = new AllCountriesInfoAutoCompletePrediction { City = "Orlando", Country = "US", PostalCode = "32819", State = "FL", Latitude = "28.4724", Longitude = "-81.4690", DefaultLocationDescription = "Universal Studios Florida", IsDefaultLocation = true };
                    break;
                case Enums.AppNameEnum.CountdownToTheMouseDisneyland:
                    defaultLocationForApp.WeatherLocation = new AllCountriesInfoAutoCompletePrediction { City = "Anaheim", Country = "US", PostalCode = "92802", State = "CA", Latitude = "33.8111", Longitude = "-117.9220", DefaultLocationDescription = "Disneyland California", IsDefaultLocation = true };
                    break;
                case Enums.AppNameEnum.DisCruiseCountdown:
                case Enums.AppNameEnum.CountdownToTheCruise:
                    defaultLocationForApp.WeatherLocation = new AllCountriesInfoAutoCompletePrediction { City = "Castaway Cay, The Bahamas", Country = "US", PostalCode = "00000", State = "Bahamas", Latitude = "26.087367350760985", Longitude = "-77.5385487751824", DefaultLocationDescription = "Castaway Cay, The Bahamas", IsDefaultLocation = true };
                    break;
                default:
                    defaultLocationForApp.WeatherLocation = new AllCountriesInfoAutoCompletePrediction { City = "West Palm Beach", Country = "US", PostalCode = "33401", State = "FL", Latitude = "26.7153", Longitude = "-80.0534", DefaultLocationDescription = "West Palm Beach", IsDefaultLocation = true };
                    break;
            }

            // The tick count gives a practically unique Id, which DeleteWeatherLocation matches
            // on.
            defaultLocationForApp.Id = DateTime.Now.Ticks.ToString();
            // Side effect: every call appends another default to the saved list, so calling this
            // twice stores two entries.
            AddWeatherLocation(defaultLocationForApp);

            return defaultLocationForApp;
        }

        /// <summary>
        ///     This function is used to get the default saved locations for the app.
        ///     If the user hasn't selected a weather location yet, it will return the default location for the app.
        ///     If the current application doesn't have a default location, it will return an empty list.
        /// </summary>
        public static List<WeatherLocationInfo> GetDefaultSavedLocationForApp()
        {
            // Only these three variants seed the saved list. Other variants get an empty list,
            // although GetCurrentWeatherLocation still gives them a default current location.
            List<WeatherLocationInfo> savedWeatherLocations = new List<WeatherLocationInfo>();

            switch (AppSettings.CurrentAppNameEnum)
            {
                case Enums.AppNameEnum.VacationCountdown:
                case Enums.AppNameEnum.CountdownToTheMouse:
                case Enums.AppNameEnum.CountdownToTheMouseDisneyland:
                    savedWeatherLocations.Add(GetDefaultLocationForApp());
                    break;
            }

            return savedWeatherLocations;
        }

        /// <summary>
        ///     This function is to open a MySQL database connection for getting search results.
        /// </summary>
        public static MySqlConnection OpenAddressSearchSqlConnection()
        {
            // The caller owns the returned open connection and must dispose it.
            var sqlConnection = new MySqlConnection(GetSqlConnectionString());
            sqlConnection.Open();

            return sqlConnection;
        }

        /// <summary>
        ///     This function is to get the SQL connection string for the address search.
        /// </summary>
        public static string GetSqlConnectionString()
        {
            MySqlConnectionStringBuilder sqlConnectionStringBuilder = new MySqlConnectionStringBuilder
            {
                Server = "addresses-db.example",
                Database = "AllCountriesInfo",
                UserID = "ReadOnlyAddressInfo",
                Password = "YOUR_DATABASE_PASSWORD"
            };

            return sqlConnectionStringBuilder.ConnectionString;
        }

        /// <summary>
        ///     This function is to cancel the previous search if the user is typing.
        /// </summary>
        public static void CancelPreviousSearch()
        {
            // Cancelling the previous source makes an earlier search still reading end with
            // OperationCanceledException, which is swallowed below. The new source then serves
            // this call.
            _cancellationTokenSource?.Cancel();
            _cancellationTokenSource = new CancellationTokenSource();
        }

        /// <summary>
        ///     This function is to get the search results from the database based on the search text provided.
        /// </summary>
        public static async Task<List<AllCountriesInfoAutoCompletePrediction>> GetSearchResultsFromSQL(string searchText)
        {
            // Every failure path returns this list, so callers get an empty or partial list
            // instead of an exception.
            List<AllCountriesInfoAutoCompletePrediction> autoCompletions = new List<AllCountriesInfoAutoCompletePrediction>();
            
            try
            {
                // This must run before any token use: _cancellationTokenSource starts null and is
                // only created here.
                CancelPreviousSearch();

                using var sqlConnection = new MySqlConnection(GetSqlConnectionString());

                if (sqlConnection.State != ConnectionState.Open)
                    sqlConnection.Open();

                MySqlCommand mySqlCommand = new MySqlCommand
                {
                    Connection = sqlConnection,
                    CommandType = CommandType.Text,
                    CommandTimeout = 30
                };

                string fieldText = "";

                int result = 0;

                // All-digit text searches postal codes and anything else searches cities, so
                // "33401" hits POSTAL_CODE while "K1A 0B1" or "-5" goes to CITY. Leading zeros
                // still parse, so "00501" counts as a postal code.
                if (Int32.TryParse(searchText, out result))
                {
                    fieldText = "POSTAL_CODE";
                }
                else
                {
                    fieldText = "CITY";
                }

                // Only the two fixed column names are concatenated into the SQL. The user's text
                // goes in through the parameter. US rows sort first, then rows sort by the
                // searched column, and at most 50 come back.
                mySqlCommand.CommandText = "select * from AllCountriesInfoTable where " + fieldText + " like @SearchText ORDER BY CASE WHEN Country = 'US' THEN 0 ELSE 1 END, " + fieldText + " ASC LIMIT 50";
                // The trailing % makes this a prefix match: "Orl" finds "Orlando".
                mySqlCommand.Parameters.AddWithValue("@SearchText", $"{searchText}%");

                // If a newer keystroke already cancelled this search, it stops before running the
                // query.
                _cancellationTokenSource.Token.ThrowIfCancellationRequested();

                using (var reader = await mySqlCommand.ExecuteReaderAsync(_cancellationTokenSource.Token))
                {
                    if (reader.HasRows)
                    {
                        // ReadAsync gets no token, so after the reader opens, cancellation no
                        // longer stops the row loop.
                        while (await reader.ReadAsync())
                        {
                            //Search autocomplete
                            AllCountriesInfoAutoCompletePrediction p = new AllCountriesInfoAutoCompletePrediction
                            {
                                Country = reader.GetString(0),
                                PostalCode = reader.GetString(1),
                                City = reader.GetString(2),
                                State = reader.GetString(3),
                                Latitude = reader.GetString(4),
                                Longitude = reader.GetString(5)
                            };

                            autoCompletions.Add(p);
                        }
                    }
                }
            }
            catch (MySqlException mySqlEx)
            {

                Dictionary<string, string> notesDict = new Dictionary<string, string>()
                {
                    { "MySqlException", mySqlEx.ToString() }
                };

                Analytics.TrackEvent("Something Went WRONG with Weather SQL Call (MySqlException) Probably Normal", notesDict);
            }
            catch (OperationCanceledException)
            {
                //Okay to ignore this exception
            }
            catch (Exception ex)
            {
                Dictionary<string, string> notesDict = new Dictionary<string, string>()
                {
                    { "WeatherSQLFail", ex.ToString() }
                };

                Analytics.TrackEvent("Something Went WRONG with Weather SQL Call (Exception)", notesDict);
            }

            return autoCompletions;
        }
    }
}
