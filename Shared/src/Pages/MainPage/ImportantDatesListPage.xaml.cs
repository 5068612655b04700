/*
 * Shows the important-date notifications in a list and reacts to row taps, a back button and share
 * buttons. Each time the page appears, it fetches notification details, keeps the ones flagged for
 * the list and as important dates, and binds them to the list. A tapped row opens its resource URL
 * in the browser. Sharing logs an analytics event, then hands the request to a platform share
 * service.
 */
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Shared.FrameworkOverrides;
using Shared.Interfaces;
using Shared.Models;
using Shared.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Pages.MainPage
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ImportantDatesListPage : ContentPage
    {
        protected async override void OnAppearing()
        {
            base.OnAppearing();
            List<NotificationDetailsModel> notifications = NotificationAppService.GetNotificationDetails(null, true);

            // Both flags must be true. The largest DaysBefore comes first, so an item at 30 days
            // appears above one at 7.
            var ap = notifications
                .Where(n => n.ShowOnNotificationList == true && n.IsImportantDate == true)
                .OrderByDescending(n => n.DaysBefore)
                .ToList();



            MyListView.ItemsSource = ap;
             

            // Hiding the label instantly makes the two-second fade-in start from invisible on
            // every appearance.
            await headerLabel.FadeTo(0, 0);
            await headerLabel.FadeTo(1, 2000, Easing.CubicOut);
        }

        public ImportantDatesListPage()
        {
            InitializeComponent();
            this.BindingContext = new AppSettingsModel();
        }



 
        async void Handle_ItemTapped(object sender, Xamarin.Forms.ItemTappedEventArgs e)
        {
            if (e.Item == null)
            {
                return;
            }

            var lastItemSelected = (NotificationDetailsModel)e.Item;
            ((ListView)sender).SelectedItem = null;

            // A missing, relative or malformed URL ends the tap without launching anything.
            if (!Uri.TryCreate(lastItemSelected.PlanningResourceUrl, UriKind.Absolute, out Uri resourceUri))
            {
                return;
            }

            await Launcher.OpenAsync(resourceUri);
        }

 

        private void myBackButton_Clicked(object sender, EventArgs e)
        {
            Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
            {
                NavigationDispatcher nav = new NavigationDispatcher(this.Navigation);
                this.OnBackButtonPressed();
                await nav.PopAsync(true);
            });
        }

        private async void btnShareBookingDate_clicked(object sender, EventArgs e)
        {
            try
            {
                // Any failure in this cast, the tracking or the share call is caught below and
                // sent to crash reporting.
                ShareTextRequest r = (ShareTextRequest)(sender as ImageButton).CommandParameter;

                var trackProperties = new Dictionary<string, string>
                {
                    { "Booking Date Title ", r.Title },

                };

                Analytics.TrackEvent("Resource Shared", trackProperties);

                await DependencyService.Get<IXamarinEssentialsShare>().ShareBlogPost(r);
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
        }
    }
}
