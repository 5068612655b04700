using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Shared.FirebaseModels
{
    /// <summary>
    /// Every setter stores the value, raises PropertyChanged and then calls UpdateDatabase, even
    /// when the new value equals the old one.
    /// </summary>
    public class AppFeatureToggles : INotifyPropertyChanged
    {
        private bool showRateUsButton;

        /// <summary>
        /// Show rate us button, good to disable if web gets too many requests
        /// </summary>
        public bool ShowRateUsButton
        {
            get { return showRateUsButton; }
            set 
            { 
                // The field is written before notifying, so handlers that read the property back
                // see the new value.
                showRateUsButton = value;
                OnPropertyChanged(nameof(ShowRateUsButton));
                UpdateDatabase();
            }
        }

        private bool showGetAppForFreeSHARE;

        /// <summary>
        /// Show Get App for free link on SHARE page
        /// </summary>
        public bool ShowGetAppForFreeSHARE
        {
            get { return showGetAppForFreeSHARE; }
            set 
            {
                showGetAppForFreeSHARE = value;
                OnPropertyChanged(nameof(ShowGetAppForFreeSHARE));
                UpdateDatabase();
            }
        }

        private bool showGetAppForFreeBETA;

        /// <summary>
        /// Show Get App for free link on BETA page
        /// </summary>
        public bool ShowGetAppForFreeBETA
        {
            get { return showGetAppForFreeBETA; }
            set
            {
                showGetAppForFreeBETA = value;
                OnPropertyChanged(nameof(ShowGetAppForFreeBETA));
                UpdateDatabase();
            }
        }

        private bool showGetAppForFreeYouTube;

        /// <summary>
        /// Show Get App for free link on YouTube page
        /// </summary>
        public bool ShowGetAppForFreeYouTube
        {
            get { return showGetAppForFreeYouTube; }
            set
            {
                showGetAppForFreeYouTube = value;
                OnPropertyChanged(nameof(ShowGetAppForFreeYouTube));
                UpdateDatabase();
            }
        }

        private bool showGetAppForFreeInstagram;

        /// <summary>
        /// Show Get App for free link on Instagram page
        /// </summary>
        public bool ShowGetAppForFreeInstagram
        {
            get { return showGetAppForFreeInstagram; }
            set
            {
                showGetAppForFreeInstagram = value;
                OnPropertyChanged(nameof(ShowGetAppForFreeInstagram));
                UpdateDatabase();
            }
        }

        /// <summary>
        /// Ads default to on, so they show until a remote value turns them off; every other switch
        /// starts false.
        /// </summary>
        private bool adsAreEnabled = true;

        /// <summary>
        /// Displays Ads on the App (only applicable for paid apps)
        /// </summary>
        public bool AdsAreEnabled
        {
            get { return adsAreEnabled; }
            set
            {
                adsAreEnabled = value;
                OnPropertyChanged(nameof(AdsAreEnabled));
                UpdateDatabase();
            }
        }

        private bool showWeatherPage;

        /// <summary>
        /// Show Weather Page on Nav Bar
        /// </summary>
        public bool ShowWeatherPage
        {
            get { return showWeatherPage; }
            set
            {
                showWeatherPage = value;
                OnPropertyChanged(nameof(ShowWeatherPage));
                UpdateDatabase();
            }
        }

        /// <summary>
        /// Starts with a default price set, so readers never get null before a remote value
        /// arrives. The setter does not check for null.
        /// </summary>
        private CurrentAppPrices currentAppPrices = new CurrentAppPrices();

        public CurrentAppPrices CurrentAppPrices
        {
            get { return currentAppPrices; }
            set 
            {
                // Only replacing the whole object notifies here; changing a single price on the
                // current object raises nothing on this class.
                currentAppPrices = value;
                OnPropertyChanged(nameof(CurrentAppPrices));
                UpdateDatabase();
            }
        }

        private async void UpdateDatabase()
        {
        }

        #region events
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// propertyName is filled from the caller's member name only when omitted; the setters here
        /// pass nameof explicitly.
        /// </summary>
        public void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
