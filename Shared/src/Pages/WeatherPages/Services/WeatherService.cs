/*
 * Fetches weather forecast data for a saved location and keeps a copy in app settings for ten
 * minutes. GetWeather first asks IsWeatherApiDataCacheValid; on a hit it reads the stored JSON,
 * otherwise it calls the Visual Crossing timeline API, deserializes the reply, pads it with ad
 * placeholder rows outside the full app, and stores it through SetCachedWeatherApiData. Each
 * location's cache uses two settings keys, one for the data and one for the expiry time, both
 * suffixed with the location's CacheId.
 */
using Newtonsoft.Json;
using Shared.Interfaces;
using Shared.Models;
using Shared.Pages.WeatherPages.ViewModels;
using Shared.Services;
using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Shared.Pages.WeatherPages.Services
{
    public static class WeatherService
    {

        public static async Task<WeatherApiDataModel> GetWeather(AddressesViewModel.WeatherLocationInfo weatherLocationInfo)
        {
            // A location without a description gets an empty model and triggers no cache lookup or
            // network call.
            if (weatherLocationInfo?.WeatherLocation?.Description == null)
            {
                return new WeatherApiDataModel();
            }

            string weatherInfoId = weatherLocationInfo.CacheId;


            WeatherApiDataModel weatherApiData = new WeatherApiDataModel();

            // An expired entry is also cleared inside this check, so the web branch always starts
            // with no stored data for this CacheId.
            if (IsWeatherApiDataCacheValid(weatherInfoId))
            {
                weatherApiData = GetCachedWeatherApiData(weatherInfoId);
            }
            else
            {
                string? weatherApiDataJsonFromWeb = null;

                IMyOwnNetService? myOwnNetService = DependencyService.Get<IMyOwnNetService>();
                // The platform service supplies the handler. The requests below are relative to
                // BaseAddress, which WEATHER_API_BASE_URL can point at another server.
                var httpClient = new System.Net.Http.HttpClient(myOwnNetService.GetHttpClientHandler())
                {
                    BaseAddress = new Uri(Environment.GetEnvironmentVariable("WEATHER_API_BASE_URL") ?? "https://weather.visualcrossing.com"),       //This is in case of Android OS. There is a service in platform that sets this.
                };

                using (httpClient)
                {
                    string weatherLocation = weatherLocationInfo.WeatherLocation.Description;

                    // Legacy locations are queried by their free-text description, and others by
                    // their "latitude,longitude" pair. Both are URL-encoded into the path, and the
                    // unit group comes from the location.
                    if(weatherLocationInfo.WeatherLocation.IsLegacyWeatherLocation)
                    {
                        weatherApiDataJsonFromWeb = await httpClient.GetStringAsync($"VisualCrossingWebServices/rest/services/timeline/{System.Web.HttpUtility.UrlEncode(weatherLocation)}?&unitGroup={weatherLocationInfo.UnitGroup}&include=hours%2Cdays%2Ccurrent&key=YOUR_VISUALCROSSING_API_KEY&contentType=json");
                    }
                    else
                    {
                        weatherApiDataJsonFromWeb = await httpClient.GetStringAsync($"VisualCrossingWebServices/rest/services/timeline/{System.Web.HttpUtility.UrlEncode($"{weatherLocationInfo.WeatherLocation.Latitude},{weatherLocationInfo.WeatherLocation.Longitude}")}?&unitGroup={weatherLocationInfo.UnitGroup}&include=hours%2Cdays%2Ccurrent&key=YOUR_VISUALCROSSING_API_KEY&contentType=json");
                    }
                }

                if (weatherApiDataJsonFromWeb == null)
                {
                    return new WeatherApiDataModel();
                }

                try
                {
                    // If deserialization throws, weatherApiData keeps the empty model created
                    // above, so only a null result returns early below.
                    weatherApiData = JsonConvert.DeserializeObject<WeatherApiDataModel>(weatherApiDataJsonFromWeb, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
                }
                catch (Exception)
                {
                }

                if (weatherApiData == null)
                {
                    return new WeatherApiDataModel();
                }

                if(!AppSettings.FullApp)
                {
                    // Inserts an ad row after every four real days, with i tracking the growing
                    // count. For 15 days: insert at 4 (i=15, 14>4), at 9 (i=16), at 14 (i=17),
                    // then at j=19 the check 17>19 fails, giving 18 rows.
                    for(int i = weatherApiData.Days.Count, j = 4; i - 1 > j; j += 5, i++)
                    {
                        weatherApiData.Days.Insert(j, new WeatherViewModel { ShowAdForThisRecord = true, DontShowAdForThisRecord = false });
                    }

                    foreach(var weatherVm in weatherApiData.Days)
                    {
                        if(weatherVm.Hours != null)
                        {
                            // Inserts an ad row after every five real hours. For 24 hours, inserts
                            // go at 5, 11, 17 and 23, then j=29 stops the loop with 28 rows.
                            for(int i = weatherVm.Hours.Count, j = 5; i - 1 > j; j += 6, i++)
                            {
                                weatherVm.Hours.Insert(j, new WeatherViewModel { ShowAdForThisRecord = true, DontShowAdForThisRecord = false });
                            }
                        }
                    }
                }

                SetCachedWeatherApiData(weatherApiData, weatherInfoId);
            }

            return weatherApiData;
        }

        /// <summary>
        /// A model that fails to serialize is not stored, and its expiry is not advanced, so the
        /// next call fetches again.
        /// </summary>
        public static void SetCachedWeatherApiData(WeatherApiDataModel weatherApiDataModel, string cacheId) 
        {
            string weatherApiDataModelString = "";
            
            try
            {
                weatherApiDataModelString = JsonConvert.SerializeObject(weatherApiDataModel, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
            }
            catch(Exception)
            {
                return;
            }

            AppSettingsService.SetString("CachedWeatherApiData" + cacheId, weatherApiDataModelString);
            SetWeatherApiDataCacheTimeOut(DateTime.Now.AddMinutes(10), cacheId);
        }

        public static WeatherApiDataModel GetCachedWeatherApiData(string cacheId)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<WeatherApiDataModel>(AppSettingsService.GetString("CachedWeatherApiData" + cacheId, ""), new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
        }

        public static void SetWeatherApiDataCacheTimeOut(DateTime CacheTimout, string cacheId)
        {
            AppSettingsService.SetDateTime("WeatherApiDataCacheTimeOut" + cacheId, CacheTimout);
        }

        /// <summary>
        /// A missing or past expiry time counts as invalid.
        /// </summary>
        public static bool IsWeatherApiDataCacheValid(string cacheId)
        {
            if (AppSettingsService.GetDateTime("WeatherApiDataCacheTimeOut" + cacheId) > DateTime.Now)
            {
                return true;
            }

            ClearCachedWeatherApiData(cacheId);

            return false;
        }

        /// <summary>
        /// Only the data key is blanked, and the expiry key is left as it is.
        /// </summary>
        public static void ClearCachedWeatherApiData(string cacheId)
        {
            AppSettingsService.SetString("CachedWeatherApiData" + cacheId, "");
        }
    }
}
