using Microsoft.AppCenter.Analytics;
using Shared.FrameworkOverrides;
using Shared.Pages.MainPage;
using Shared.Pages.WeatherPages.Services;
using Shared.Pages.WeatherPages.ViewModels;
using Syncfusion.Pdf;
using System;
using System.Linq;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Pages.WeatherPages
{
    /// <summary>
    /// This page lets a user search for a location by typing in an address.
    ///  They can choose to save that location to the collection of favorite locations. What the page
    ///  will then report is data on the weather conditions. The user may select a different units figure
    ///  for temperatures.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Weather : ContentPage
    {
        /// <summary>
        /// An empty or whitespace name means the page was not opened from a notification, so no
        /// menu page is inserted.
        /// </summary>
        private string RenderNotificationName = "";

        public Weather(string renderNotificationName = "")
        {
            this.InitializeComponent();

            this.RenderNotificationName = renderNotificationName;


        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            Analytics.TrackEvent("Weather Opening");

            // The guard skips insertion when the page was opened normally or the stack is empty;
            // First() below relies on the FirstOrDefault check.
            if (!string.IsNullOrWhiteSpace(this.RenderNotificationName) && this.Navigation.NavigationStack.FirstOrDefault() != null)
            {
                NavigationDispatcher navDispatcher = new NavigationDispatcher(this.Navigation);
                Page firstPage = this.Navigation.NavigationStack.First();
                // Placing the main menu beneath the first page gives a notification-opened screen
                // somewhere to go back to. This runs on every appearance, so returning to this
                // page with a name set inserts another menu page.
                navDispatcher.InsertPageBefore(new MainPage.MainPageFlyout(""), firstPage);
            }


        }

        /// <summary>
        /// This page is navigated to from the HomeMenu page, and as such there is no logic or pages in the nav history to properly
        /// implement the back button, so we simply do a Navigation remove of the entry of this page on the top of the stack.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void myBackButton_Clicked(object sender, EventArgs e)
        {
            // The pop is queued on the main thread so navigation changes happen on the UI thread.
            Device.BeginInvokeOnMainThread(async () =>
            {
                base.OnBackButtonPressed();
                NavigationDispatcher navDispatcher = new NavigationDispatcher(this.Navigation);

                await navDispatcher.PopAsync(true);
            });


        }

        /// <summary>
        /// This deletes the saved weather address.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeleteWeatherLocation_Clicked(object sender, EventArgs e)
        {
            // A sender that is not a Button throws here rather than yielding a null location.
            AddressesViewModel.WeatherLocationInfo location = (sender as Button).CommandParameter as AddressesViewModel.WeatherLocationInfo;
            if (location != null)
            {
                AddressesService.DeleteWeatherLocation(location);
                (this.BindingContext as AddressesViewModel).RefreshSavedWeatherLocations();
            }


        }

        /// <summary>
        /// This is a method to catch when the SavedAddresses get expanded. We use this to remember what the current expanded saved
        /// address expander is, so that when a new entry is added, we can refresh it. Since the expansion code
        /// doesn't trigger a refresh, we will do so manually using this method.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SavedAddressesExpander_Tapped(object sender, EventArgs e)
        {
            // Only need to remember a new one once - we should only expand one at a time, so at this time we grab that.
            if ((this.BindingContext as AddressesViewModel).SavedAddressesExpander == null)
            {
                // Only the first tapped expander is kept; later taps on other saved addresses do
                // not replace it.
                Expander expander = sender as Expander;
                (this.BindingContext as AddressesViewModel).SavedAddressesExpander = expander;
            }

        }

        /// <summary>
        /// This just sets the ListView we're called from's SelectItem to null.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SetSelectedToNull_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            ((Xamarin.Forms.ListView)sender).SelectedItem = null;
        }

        /// <summary>
        /// This shows a popup to let the user select the unit weather group
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UnitGroupIcon_Clicked(object sender, EventArgs e)
        {
            // Focusing the picker opens its selection popup, so the icon needs no popup of its
            // own.
            UnitGroupPicker.Focus();
        }

        private void AddWeatherLocation_Completed(object sender, EventArgs e)
        {
            (this.BindingContext as AddressesViewModel).AddWeatherLocation_Completed(sender, e);
        }

        private void Entry_Focused(object sender, FocusEventArgs e)
        {
            // Only need to remember a new one once - we should only expand one at a time, so at this time we grab that.
            if ((this.BindingContext as AddressesViewModel).AddWeatherLocationExpander == null)
            {
                // The entry must sit two levels inside the expander; with any other nesting this
                // yields null and the expander stays unset, so the null check above lets a later
                // focus try again.
                var expander = (sender as Entry)?.Parent?.Parent as Expander;

                (this.BindingContext as AddressesViewModel).AddWeatherLocationExpander = expander;
            }

            (this.BindingContext as AddressesViewModel).PrepSqlConnection();


        }

        /// <summary>
        /// The close is not awaited, so the handler returns before the connection has finished
        /// closing.
        /// </summary>
        private void Entry_Unfocused(object sender, FocusEventArgs e)
        {
            (this.BindingContext as AddressesViewModel).AddressSearchSqlConnection.CloseAsync();
        }
    }
}
