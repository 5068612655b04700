/*
 * Holds the raw fields of one weather period, a day or an hour, plus a layout height for the
 * hourly panel. Most values start at zero or an empty string, so bound views show something for a
 * field that is never set, though the nullable doubles can still be assigned null.
 * WeatherViewModel builds its formatted display properties on top of these fields.
 */
using Newtonsoft.Json;
using Shared.Models;
using System.Collections.Generic;

namespace Shared.Pages.WeatherPages.ViewModels
{
    public class DayWeatherBaseClass
    {            
        public double? Cloudcover { get; set; } = 0;
        public string Conditions { get; set; } = "";
        /// <summary>
        /// WeatherViewModel parses this both as a date and as a time of day; the default parses as
        /// midnight of the current day.
        /// </summary>
        public string Datetime { get; set; } = "00:00:00";
        public int DatetimeEpoch { get; set; }
        public double? Dew { get; set; } = 0;
        public double? Feelslike { get; set; } = 0;
        public double? Humidity { get; set; } = 0;
        public string Icon { get; set; } = "";
        public double? Moonphase { get; set; } = 0;
        public double? Precip { get; set; } = 0;
        public double? Precipprob { get; set; } = 0;
        public object Preciptype { get; set; }
        public double? Pressure { get; set; } = 0;
        public double? Snow { get; set; } = 0;
        public double? Snowdepth { get; set; } = 0;
        public double? Solarenergy { get; set; } = 0;
        public double? Solarradiation { get; set; } = 0;
        public string Source { get; set; } = "";
        public string Sunrise { get; set; } = "";
        public int SunriseEpoch { get; set; }
        public string Sunset { get; set; } = "";
        public int SunsetEpoch { get; set; }
        public double? Temp { get; set; } = 0;
        public double? Uvindex { get; set; } = 0;
        public double? Visibility { get; set; } = 0;
        public double? Winddir { get; set; } = 0;
        public double? Windgust { get; set; } = 0;
        public double? Windspeed { get; set; } = 0;
        public string Description { get; set; } = "";
        public double? Feelslikemax { get; set; } = 0;
        public double? Feelslikemin { get; set; } = 0;
        public double? Precipcover { get; set; } = 0;
        public double? Severerisk { get; set; } = 0;
        public double? Tempmax { get; set; } = 0;
        public double? Tempmin { get; set; } = 0;

        /// <summary>
        /// Stays null unless hourly data is assigned; WeatherViewModel.ShowHoursExpander depends on
        /// that.
        /// </summary>
        public List<WeatherViewModel> Hours { get; set; }

        private int _HourlyPanalHight { get; set; }
        public int HourlyPanalHight
        {
            get
            {
                // Zero marks the height as not yet computed; once chosen, it stays fixed for the
                // instance even if the settings change.
                if (_HourlyPanalHight != 0)
                {
                    return _HourlyPanalHight;
                }
                // A font scale above 1.0 or a small screen picks 400; anything else gets 300.
                if (AppSettings.DeviceFontScale > 1.0 || AppSettings.IsSmallScreen)
                {
                    _HourlyPanalHight = 400;
                }
                else
                {
                    _HourlyPanalHight = 300;
                }
                return _HourlyPanalHight;
            }
        }
    }
}
