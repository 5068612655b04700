/*
 * Holds the park choices and ride list for a rides page. The constructor creates four parks,
 * selects the first and loads its rides; a chip selection change reloads the list for the current
 * SelectedPark. The class also builds a "(checked/total)" summary string and lets outside code
 * raise change notifications by name.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Shared.Models;
using Syncfusion.Buttons.XForms;

namespace Shared.ViewModels
{
    public class RidesPageViewModel : INotifyPropertyChanged
    {
        ObservableCollection<Park> parks;

        //Property for the item collections to be shown on the SfChipGroup.
        public ObservableCollection<DisneyRide> _Rides = new ObservableCollection<DisneyRide>();

        public RidesPageViewModel()
        {
            Parks = new ObservableCollection<Park>
            {
                new Park {Name = "Magic Kingdom"},
                new Park {Name = "Epcot"},
                new Park {Name = "Animal Kingdom"},
                new Park {Name = "Hollywood Studios"}
            };

            SelectedPark = Parks[0];
            InitializeRides();
        }

        public ObservableCollection<DisneyRide> Rides
        {
            get { return _Rides; }
            private set
            {
                _Rides = value;
                OnPropertyChanged("Rides");
            }
        }

        void InitializeRides()
        {
            // The same collection instance is cleared and refilled rather than replaced, so
            // anything bound to Rides keeps receiving item changes.
            Rides.Clear();
            foreach (var ride in DisneyWorldRides.GetDisneyWorldRides(SelectedPark))
            {
                Rides.Add(ride);
            }
            OnPropertyChanged("Rides");
        }


        //Property for the item collections to be shown on the SfChipGroup.
        public ObservableCollection<Park> Parks
        {
            get { return parks; }
            set
            {
                parks = value;
                OnPropertyChanged("Parks");
            }
        }

        public Park _SelectedParks { get; set; }
        public Park SelectedPark
        {
            get => _SelectedParks;
            // The setter raises no change notification; rides reload only through
            // SfChipsParks_SelectionChanged.
            set
             {
                _SelectedParks = value;
            }
        }

        public void SfChipsParks_SelectionChanged(object sender, SfChip.SelectionChangedEventArgs e)
        {
            InitializeRides();
        }

        public string _CheckedVsTotal { get; private set; }
        public string CheckedVsTotal
        {
            get
            {
                // The summary is computed on the first read and then cached. Later changes to the
                // rides or their IsChecked flags leave it as it is until the setter runs.
                if (_CheckedVsTotal == null)
                {
                    _CheckedVsTotal = FormatCheckedVsTotal(Rides.Where(w => w.IsChecked == true).ToList().Count.ToString());
                }

                return _CheckedVsTotal;
            }
            set
            {
                // The setter takes a checked count as text and pairs it with the current total:
                // "3" with 12 rides becomes "(3/12)".
                _CheckedVsTotal = FormatCheckedVsTotal(value);
                OnPropertyChanged();
            }
        }

        string FormatCheckedVsTotal(string checkedCount)
        {
            return $"({checkedCount}/{Rides.Count})";
        }

        /// <summary>
        /// Lets code outside the class raise PropertyChanged for any property name.
        /// </summary>
        public void FirePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    public class Park
    {
        public string Name { get; set; }
    }
}
