/*
 * Turns the raw weather fields into display strings and images for binding, and defines the shape
 * of a weather response. Most computed properties carry JsonIgnore, so Newtonsoft serialization
 * skips them while keeping the inherited raw fields. Unit-dependent images are chosen from
 * AppSettings at first access and cached, and temperatures are rounded to whole numbers.
 * WeatherApiDataModel carries the current conditions and the list of days.
 */
using Newtonsoft.Json;
using Shared.Models;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
namespace Shared.Pages.WeatherPages.ViewModels
{
    public class WeatherViewModel: DayWeatherBaseClass
    {
        [JsonIgnore]               
        public string Temperature
        {
            get
            {
                return this.DoubleToTemp(this.Temp);
            }           
        }
        [JsonIgnore]
        public ImageSource IconSource
        {
            get
            {
                // Builds an embedded-resource name from Icon, e.g. Icon "rain" gives
                // "Shared.Images.WeatherIcons.rain.png".
                return ImageSource.FromResource("Shared.Images.WeatherIcons." + Icon + ".png");
            }
        }
        [JsonIgnore]
        public DateTime _dateTime { get; set; }

        [JsonIgnore]
        public DateTime DateFromApiStringValue
        {
            get
            {
                // Parses with the current UI culture and treats a value with no zone as local. On
                // failure it returns the last value this instance parsed, or DateTime.MinValue if
                // there was none.
                if(DateTime.TryParse(this.Datetime, System.Globalization.CultureInfo.CurrentUICulture,System.Globalization.DateTimeStyles.AssumeLocal, out var tempDate))
                {
                    _dateTime = tempDate;
                }
                return _dateTime;
            }
        }
        public string DateDay
        {
            get
            {

                string result = "";
                // Weekday name, then month/day without leading zeros, taken from the parsed date.
                result += $"{DateFromApiStringValue.DayOfWeek} {DateFromApiStringValue.Month}/{DateFromApiStringValue.Day}";
                // Compares only the day of the year against the device clock.
                if (DateFromApiStringValue.Date.DayOfYear == DateTime.Now.DayOfYear)
                {
                    result += " (Today)";
                }
                else if(DateFromApiStringValue.Date.DayOfYear == DateTime.Now.AddDays(1).DayOfYear)
                {
                    result += " (Tomorrow)";
                }                
                return result;
            }
        }
        public string DateCurrent
        {
            get
            {
                // Same text with "(Today)" shown as "(Current)"; other days are unchanged.
                return DateDay.Replace("Today", "Current");
            }
        }
        public string DateHour
        {
            get
            {
                // Shows only the time of day, e.g. "14:00:00" gives "2:00 PM" under an en-US
                // culture.
                return TimeStringToAmPm(Datetime);
            }
        }

        public string TemperatureHigh
        {
            get
            {
                return this.DoubleToTemp(this.Tempmax);
            }
        }

        private ImageSource _FahrenheitOrCelsiusImageSource { get; set; }

        [JsonIgnore]
        public ImageSource FahrenheitOrCelsiusImageSource
        {
            get
            {
                // Chosen once per instance from AppSettings and cached; the application resource
                // must be a FontImageSource, or the cast throws.
                return _FahrenheitOrCelsiusImageSource ?? (_FahrenheitOrCelsiusImageSource = AppSettings.WeatherLocatioUnitGroup == "F" ? (FontImageSource)Xamarin.Forms.Application.Current.Resources["WeatherTemperatureFahrenheit"] : (FontImageSource)Xamarin.Forms.Application.Current.Resources["WeatherTemperatureCelsius"]);
            }
        }

        private ImageSource _FahrenheitOrCelsiusImageSourceW { get; set; }

        [JsonIgnore]
        public ImageSource FahrenheitOrCelsiusImageSourceW
        {
            get
            {
                // Same choice and caching, using the W-suffixed resources.
                return _FahrenheitOrCelsiusImageSourceW ?? (_FahrenheitOrCelsiusImageSourceW = AppSettings.WeatherLocatioUnitGroup == "F" ? (FontImageSource)Xamarin.Forms.Application.Current.Resources["WeatherTemperatureFahrenheitW"] : (FontImageSource)Xamarin.Forms.Application.Current.Resources["WeatherTemperatureCelsiusW"]);
            }
        }
        [JsonIgnore]
        public string TemperatureLow
        {
            get
            {
                return this.DoubleToTemp(this.Tempmin);
            }
        }
        [JsonIgnore]
        public string FeelslikeFormatted
        {
            get
            {
                return DoubleToTempFormatted(this.Feelslike);
            }
        }
        [JsonIgnore]
        public string HumidityFormatted
        {
            get
            {
                // Not rounded: 65.3 gives "65.3%" where the decimal separator is a point, and a
                // null humidity gives just "%".
                return string.Format("{0}%",this.Humidity);
            }
        }
        [JsonIgnore]
        public string SunriseFormatted
        {
            get
            {
                return TimeStringToAmPm(Sunrise);
            }
        }
        [JsonIgnore]
        public string SunsetFormatted
        {
            get
            {
                return TimeStringToAmPm(Sunset);
            }
        }
        [JsonIgnore]
        public bool ShowHoursExpander
        {
            get
            {
                // True whenever Hours is set, even to an empty list.
                return Hours != null;
            }
        }
        [JsonIgnore]
        public string WindspeedFormatted
        {
            get
            {
                return DoubleToMPHFormatted(Windspeed);
            }
        }
        [JsonIgnore]
        public string UvIndexFormatted
        {
            get
            {
                return DoubleToUvIndexFormatted(Uvindex);
            }
        }

        public string DoubleToTemp(double? tempDouble)
        {
            // Null counts as 0. Math.Round here rounds halves to the even number: 21.5 gives "22",
            // and 22.5 also gives "22".
            return string.Format("{0}", Math.Round(tempDouble ?? 0));
        }

        public string DoubleToTempFormatted(double? tempDouble)
        {
            // Same rounding with a degree sign, e.g. 18.4 gives "18°".
            return string.Format("{0}°",Math.Round(tempDouble ?? 0));
        }
        public string DoubleToMPHFormatted(double? tempDouble)
        {
            return string.Format("{0} mph", Math.Round(tempDouble ?? 0));
        }      
        public string DoubleToUvIndexFormatted(double? tempDouble)
        {
            // Rounded value with a fixed range label, e.g. 6.6 gives "7 (0-11)".
            return string.Format("{0} (0-11)", Math.Round(tempDouble ?? 0));
        }
        public bool ShowAdForThisRecord { get; set; }

        /// <summary>
        /// Two independent flags; neither setter updates the other.
        /// </summary>
        public bool DontShowAdForThisRecord { get; set; } = true;

        public string TimeStringToAmPm(string timeString)
        {
            // Text that is missing or does not parse gives an empty string. A time-only value such
            // as "06:30:00" gives today at that time, shown in the current culture's short time format.
            if (!DateTime.TryParse(timeString, out var tempDate))
            {
                return "";
            }
            return tempDate.ToShortTimeString();
        }
    }
    /// <summary>
    /// Its CurrentConditions and Days have the same types as AddressesViewModel's CurrentConditions
    /// and DaysWeatherList.
    /// </summary>
    public class WeatherApiDataModel
    {
        public string Address { get; set; }
        public WeatherViewModel CurrentConditions { get; set; }
        public System.Collections.ObjectModel.ObservableCollection<WeatherViewModel> Days { get; set; }
        public double? Latitude { get; set; }
        public double? Longitude { get; set; }
        public int QueryCost { get; set; }
        public string ResolvedAddress { get; set; }
        public string Timezone { get; set; }
        public double? Tzoffset { get; set; }
    }



}
