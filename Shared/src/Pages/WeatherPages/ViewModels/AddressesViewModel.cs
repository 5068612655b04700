/*
 * Drives the weather page: it searches places as the user types, saves a chosen place as a weather
 * location, and loads current and daily weather for the active location. Typed text flows from
 * AddWeatherLocationText into GetPlacesByName, which queries AddressesService off the UI thread
 * and posts the matches back into Places. Picking a match through PlaceSelected saves it, makes it
 * current and fetches its weather from WeatherService. The current location, the unit group and
 * the saved locations are loaded lazily from AddressesService or AppSettings on first read and
 * cached in public backing properties. Views bind through PropertyChanged, so most setters also
 * raise notices for the derived visibility flags.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Shared.Models;
using Shared.ViewModels;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Shared.Pages.WeatherPages.Services;
using MySqlConnector;
using Newtonsoft.Json;

namespace Shared.Pages.WeatherPages.ViewModels
{
    public class AddressesViewModel : INotifyPropertyChanged
    {
        AllCountriesInfoAutoCompletePrediction _placeSelected;      
        ObservableCollection<AllCountriesInfoAutoCompletePrediction> _places;
        string _addWeatherLocationText;

        public MySqlConnection _addressSearchSqlConnection { get; set; }
        public MySqlConnection AddressSearchSqlConnection
        {
            get
            {
                // Opens the connection through AddressesService only on the first read; later
                // reads return the same instance.
                return _addressSearchSqlConnection ?? (_addressSearchSqlConnection = AddressesService.OpenAddressSearchSqlConnection());
            }
        }
        /// <summary>
        /// Opens the search connection ahead of use so the first AddressSearchSqlConnection read
        /// finds it ready; does nothing if one is already held.
        /// </summary>
        public void PrepSqlConnection()
        {
            if (_addressSearchSqlConnection == null)
            {
                _addressSearchSqlConnection = AddressesService.OpenAddressSearchSqlConnection();
            }
        }
        public WeatherLocationInfo _currentWeatherLocationInfo { get; set; }
        public WeatherLocationInfo CurrentWeatherLocationInfo
        {
            get
            {
                // Loaded from AddressesService only while the cache is null;
                // SetCurrentWeatherLocation writes the cache directly and bypasses this load.
                if (_currentWeatherLocationInfo == null)
                {
                   _currentWeatherLocationInfo =AddressesService.GetCurrentWeatherLocation();
                }
                return _currentWeatherLocationInfo;
            }
        }
        public string _WeatherLocatioUnitGroup { get; set; }
        public String WeatherLocatioUnitGroup
        {
            get
            {
                if (_WeatherLocatioUnitGroup == null)
                {
                    _WeatherLocatioUnitGroup = AppSettings.WeatherLocatioUnitGroup;
                }
                return _WeatherLocatioUnitGroup;
            }
            set
            {
                // Persisted to AppSettings before refreshing, because
                // WeatherLocationInfo.UnitGroup and the unit icons read AppSettings, not this
                // property.
                AppSettings.WeatherLocatioUnitGroup = value;
                _WeatherLocatioUnitGroup = value;
                // The returned task is not awaited, so the setter returns before the new weather
                // has been assigned.
                InitializeWeather();             
            }
        }
        public List<WeatherLocationInfo> _savedWeatherLocations { get; set; }
        public List<WeatherLocationInfo> SavedWeatherLocations
        {
            get
            {
                // Loaded once from AddressesService and cached until RefreshSavedWeatherLocations
                // clears it.
                if (_savedWeatherLocations == null)
                {
                       _savedWeatherLocations = AddressesService.GetSavedWeatherLocations(true);
                }
                // Runs on every read, so every item, freshly loaded or not, carries this view
                // model's tap command.
                foreach (WeatherLocationInfo weItem in _savedWeatherLocations)
                {
                    weItem.SavedWeatherLocation_TappedCommand2 = SavedWeatherLocation_TappedCommand;
                }
                return _savedWeatherLocations;
            }
        }
        /// <summary>
        /// Dropping the cache and raising the change makes the next binding read of
        /// SavedWeatherLocations reload from AddressesService.
        /// </summary>
        public void RefreshSavedWeatherLocations()
        {
            _savedWeatherLocations = null;
            OnPropertyChanged("SavedWeatherLocations");
        }
        public AllCountriesInfoAutoCompletePrediction PlaceSelected
        {
            get{
                return _placeSelected;
            }
            set{
                _placeSelected = value;                
                // Only a non-null selection saves and switches location; CleanFields sets this
                // back to null, which this check turns into a plain reset with no recursion.
                if (_placeSelected != null)
                {
                    SetAndSaveSelectedWeather(_placeSelected);
                }
            }
        }     
        public bool AddressSearchIsExpanded
        {
            get
            {
                // Whitespace-only text counts as empty, so the search panel stays collapsed for "
                // " even though the text setter still runs a search for it.
                return !(string.IsNullOrWhiteSpace(AddWeatherLocationText));
            }
        }
        public bool _savedAddressesIsExpanded { get; set; }
        public bool SavedAddressesIsExpanded
        {
            get
            {                
                return _savedAddressesIsExpanded;
            }
            set
            {
                _savedAddressesIsExpanded = value;
                // Passes false so CleanFields does not set this property again; closing the panel
                // from code goes through CleanFields(true) instead.
                CleanFields(false);
                OnPropertyChanged("SavedAddressesIsExpanded");
                OnPropertyChanged("ShowWeatherResults");
            }
        }    
        public bool ShowWeatherResults
        {
            get
            {
                // Weather results show only while neither the search panel nor the saved list is
                // open.
                return !AddressSearchIsExpanded && !SavedAddressesIsExpanded;
            }
        }
        public bool ShowSavedAddresses
        {
            get
            {
                return !AddressSearchIsExpanded;
            }
        }
        public ICommand FocusOriginCommand { get; set; }
        public ICommand GetPlacesCommand { get; set; }
        public Command SavedWeatherLocation_TappedCommand { get; set; }

        public ObservableCollection<AllCountriesInfoAutoCompletePrediction> Places
        {
            get
            {
                return _places;
            }
            set
            {
                _places = value;              
                OnPropertyChanged("Places");
            }
        }
        public AddressesViewModel()
        {
            // Command.Execute does not await these async lambdas, so callers such as the
            // AddWeatherLocationText setter return before the work finishes.
            GetPlacesCommand = new Command<string>(async (param) => await GetPlacesByName(param));
            SavedWeatherLocation_TappedCommand = new Command<WeatherLocationInfo>(async (param) => await SetCurrentWeatherLocationAsync(param));
        }

        public string AddWeatherLocationText
        {
            get
            {
                return _addWeatherLocationText;
            }
            set
            {
                _addWeatherLocationText = value;

                // Any non-empty text, even one character, starts a search; null or empty text
                // instead resets Places to an empty collection so earlier matches disappear at
                // once.
                if (!String.IsNullOrEmpty(_addWeatherLocationText) && _addWeatherLocationText.Length >= 1)
                {
                    GetPlacesCommand.Execute(_addWeatherLocationText);
                }
                else
                {                 
                    Places = new ObservableCollection<AllCountriesInfoAutoCompletePrediction>();
                }
                // Raised after either branch because both visibility flags depend on the text.
                OnPropertyChanged("AddressSearchIsExpanded");
                OnPropertyChanged("ShowWeatherResults");
            }
        }
        public void AddWeatherLocation_Completed(object sender, EventArgs e)
        {
            // Passes the current text as it is, even when it is null or empty.
            GetPlacesCommand.Execute(_addWeatherLocationText);
        }

        /// <summary>
        /// Optional view references; when set, fresh search results make them re-measure their
        /// content.
        /// </summary>
        public Expander AddWeatherLocationExpander { get; set; }
        public Expander SavedAddressesExpander { get; set; }

        public async Task GetPlacesByName(string placeText)
        {

            // Counted before the background work starts and decremented on the main thread once
            // results are handled, so overlapping searches keep MySqlStatementRunning true until
            // the last one ends; stale results are still counted down.
            MySqlActiveCount = MySqlActiveCount + 1;

            await Task.Run(async () =>
            {
                // Runs the service query on a thread-pool thread so the UI thread does not wait on
                // it.
                var results = await AddressesService.GetSearchResultsFromSQL(placeText);

                List<AllCountriesInfoAutoCompletePrediction> placeResult = results;

                //make sure it is assigned back in on main thread
                Device.BeginInvokeOnMainThread(() =>
                {
                    //if the current text is still equal to the query we just finished, update the search list, if not, ignore it as its out of date
                    if (placeText == AddWeatherLocationText)
                    {
                        // A null or empty result still replaces Places with an empty collection
                        // instead of leaving earlier matches.
                        if (placeResult != null && placeResult.Count > 0)
                        {
                            Places = new ObservableCollection<AllCountriesInfoAutoCompletePrediction>(placeResult);
                        }
                        else
                        {
                            Places = new ObservableCollection<AllCountriesInfoAutoCompletePrediction>();
                        }

                        //update the sizes for the result sections
                        if (AddWeatherLocationExpander != null)
                        {
                            AddWeatherLocationExpander.ForceUpdateSize();
                        }
                        if (SavedAddressesExpander != null)
                        {
                            SavedAddressesExpander.ForceUpdateSize();
                        }
                    }

                    MySqlActiveCount = MySqlActiveCount - 1;
                });

            });
        }
        /// <summary>
        /// True while at least one search started by GetPlacesByName has not yet reached its
        /// main-thread callback.
        /// </summary>
        public bool MySqlStatementRunning
        {
            get
            {
                return MySqlActiveCount > 0;
            }
        }

        public int _MySqlActiveCount { get; set; }
        public int MySqlActiveCount
        {
            get
            {
                return _MySqlActiveCount;
            }
            set
            {
                _MySqlActiveCount = value;
                // Only MySqlStatementRunning is notified, since the raw count itself raises no
                // change.
                OnPropertyChanged("MySqlStatementRunning");
            }
        }

        /// <summary>
        /// async void: callers such as SetAndSaveSelectedWeather continue as soon as the first
        /// await yields, before the weather fetch completes and before the saved list is refreshed.
        /// </summary>
        public async void AddUserWeatherLocation(AllCountriesInfoAutoCompletePrediction selectedLocation)
        {
            // Id is the current DateTime tick count as text; CacheId later appends the unit group
            // to it.
            var newWl = new AddressesViewModel.WeatherLocationInfo()
            {
                Id = DateTime.Now.Ticks.ToString(),
                WeatherLocation = selectedLocation,
                SavedWeatherLocation_TappedCommand2 = this.SavedWeatherLocation_TappedCommand,
            };
            // The location is stored first, then made current with its weather fetched, and only
            // after that fetch is the saved list dropped so it reloads with the new entry.
            AddressesService.AddWeatherLocation(newWl);
            await SetCurrentWeatherLocationAsync(newWl);
            RefreshSavedWeatherLocations();
            OnPropertyChanged("Description");
        }
        /// <summary>
        /// One saved weather location; the tap command is excluded from Newtonsoft JSON through
        /// JsonIgnore.
        /// </summary>
        public class WeatherLocationInfo
        {
            public AllCountriesInfoAutoCompletePrediction WeatherLocation { get; set; }          
            public string description { get; set; }
            public bool CanDelete
            {
                get
                {
                    // Deletable unless the place is flagged as the default; a null WeatherLocation
                    // counts as deletable.
                    return WeatherLocation?.IsDefaultLocation != true;
                }
            }
            public string Id { get; set; }            
            public string UnitGroup
            {
                get
                {
                    // Read from AppSettings on each access: "F" maps to "us", any other value,
                    // null included, to "metric".
                    return AppSettings.WeatherLocatioUnitGroup == "F" ? "us" : "metric";
                }
            }
            public string CacheId
            {
                get
                {
                    // Example: Id "42" with unit "F" gives "42_us", so one location yields a
                    // different value per unit group.
                    return Id + "_" + UnitGroup;
                }
            }
            [JsonIgnore]
            public ICommand SavedWeatherLocation_TappedCommand2 { get; set; }
        }

        public ObservableCollection<WeatherViewModel> _DaysWeatherLIst { get; set; }
        public ObservableCollection<WeatherViewModel> DaysWeatherList
        {
            get
            {
                return _DaysWeatherLIst;
            }
            set
            {
                _DaysWeatherLIst = value;
                OnPropertyChanged("DaysWeatherList");
            }
        }
        public WeatherViewModel _CurrentConditions { get; set; }
        public WeatherViewModel CurrentConditions
        {
            get
            {
                return _CurrentConditions;
            }
            set
            {
                _CurrentConditions = value;
                OnPropertyChanged("CurrentConditions");
            }
        }

        public async Task<bool> InitializeWeather()
        {
            // Uses the current location, which is loaded from AddressesService on first use; the
            // method returns true once the fetch completes.
            await SetCurrentWeatherLocationAsync(CurrentWeatherLocationInfo);

            return true;
        }
        public async Task<bool> SetCurrentWeatherLocationAsync(WeatherLocationInfo weatherLocationInfo)
        {
            // Saves and publishes the location before the network call, so the page shows the new
            // location while weather still loads; CurrentConditions and DaysWeatherList change
            // only after GetWeather returns.
            SetCurrentWeatherLocation(weatherLocationInfo);

            var weatherResult = await WeatherService.GetWeather(weatherLocationInfo);

            this.CurrentConditions = weatherResult.CurrentConditions;
            this.DaysWeatherList = weatherResult.Days;

            return true;
        }

        public void SetCurrentWeatherLocation(WeatherLocationInfo weatherLocationInfo)
        {
            // Writing the backing field directly skips the lazy load in
            // CurrentWeatherLocationInfo.
            _currentWeatherLocationInfo = weatherLocationInfo;
            AddressesService.SaveCurrentWeatherLocation(weatherLocationInfo);
            
            // Empties the search text and closes the saved list, so ShowWeatherResults becomes
            // true after any location change.
            CleanFields();

            OnPropertyChanged("CurrentWeatherLocationInfo");
        }
        public void SetAndSaveSelectedWeather(AllCountriesInfoAutoCompletePrediction placeA)
        {
            if (placeA != null)
            {
                // Runs synchronously up to the weather fetch, so the place is already saved and
                // made current, and CleanFields has already run, when this line returns.
                AddUserWeatherLocation(placeA);
                // Starts a search for the description; the CleanFields call below empties the text
                // again, so that search's results fail the check against the current text in
                // GetPlacesByName and are dropped.
                AddWeatherLocationText = placeA.Description;

                //update the sizes for the result sections
                if (SavedAddressesExpander != null)
                {
                    SavedAddressesExpander.ForceUpdateSize();
                }

                CleanFields();
            }
        }

        /// <summary>
        /// With the default true, setting SavedAddressesIsExpanded to false runs CleanFields(false)
        /// from its setter before the rest of this body, so the fields are cleared twice. Emptying
        /// AddWeatherLocationText replaces Places with an empty collection, so Places ends empty
        /// rather than null.
        /// </summary>
        private void CleanFields( bool closeSavedAddressExpander = true)
        {
            if(closeSavedAddressExpander == true)
            {
                SavedAddressesIsExpanded = false;
            }          
            Places = null;
            AddWeatherLocationText = string.Empty;
            PlaceSelected = null;

            OnPropertyChanged("Places");
            OnPropertyChanged("AddWeatherLocationText");
        }


        #region NotifyPropertyChanges
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName supplies the caller's name when no argument is given; every call in
        /// this class passes the name explicitly.
        /// </summary>
        public void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

    }

   
}
