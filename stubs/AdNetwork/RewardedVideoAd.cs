// Stand-in for a rewarded video ad network (not rebuilt): an ad "loads" for any non-empty unit id and "plays" as an
// alert on the current Xamarin.Forms page, where the user closes it early or watches it to the end.
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace AdNetwork
{
    public class RewardedVideoAd
    {
        public const string CloseButton = "Close";
        public const string WatchedButton = "Watched to the end";

        /// <summary>The unit id of the last LoadAd call.</summary>
        public string UnitId { get; private set; }

        public bool IsLoaded { get; private set; }

        /// <summary>Raised on the main thread when the ad has loaded.</summary>
        public event EventHandler Loaded;

        /// <summary>Starts loading the ad for the unit; it is ready on the next turn of the main loop.</summary>
        public void LoadAd(string unitId)
        {
            UnitId = unitId;
            IsLoaded = false;
            Device.BeginInvokeOnMainThread(() =>
            {
                if (UnitId != unitId)
                {
                    return;
                }
                if (string.IsNullOrWhiteSpace(unitId))
                {
                    return;
                }
                IsLoaded = true;
                Loaded?.Invoke(this, EventArgs.Empty);
            });
        }

        /// <summary>
        /// Plays the loaded ad: an "[ad]" alert on the page the user sees. True when it was watched to the end. The ad
        /// is used up either way (load another to show again).
        /// </summary>
        public async Task<bool> ShowAsync()
        {
            if (!IsLoaded)
            {
                return false;
            }
            IsLoaded = false;
            var page = CurrentPage();
            if (page == null)
            {
                return false;
            }
            return await Device.InvokeOnMainThreadAsync(() =>
                page.DisplayAlert("[ad] " + UnitId, "A rewarded video ad is playing.", WatchedButton, CloseButton));
        }

        static Page CurrentPage()
        {
            var page = Application.Current?.MainPage;
            if (page == null)
            {
                return null;
            }
            return page.Navigation.ModalStack.LastOrDefault() ?? page;
        }
    }
}
