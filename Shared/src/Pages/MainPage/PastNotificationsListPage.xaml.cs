/*
 * Lists past notifications: each time the page appears it loads notification details, keeps those
 * delivered on or before today with the newest first, and fades in the header. Tapping a row opens
 * that row's planning resource link in the system launcher. The back button pops the page on the
 * main thread, and the share button logs an analytics event before passing its request to a
 * platform share service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Shared.Services;
using Shared.Models;
using Xamarin.Essentials;
using Shared.Interfaces;
using Shared.FrameworkOverrides;

namespace Shared.Pages.MainPage
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PastNotificationsListPage : ContentPage
    {
        //startup function
        protected override async void OnAppearing()
        {
            base.OnAppearing();

            List<NotificationDetailsModel> notificationList = NotificationAppService.GetNotificationDetails(null,true);


            // Only the date parts are compared, so a notification delivered later today is still
            // listed, while ones dated tomorrow or later are left out.
            notificationList = notificationList.Where(n => n.DeliveredDate.Date <= DateTime.Now.Date)
                .OrderByDescending(n => n.DeliveredDate)
                .ToList();

            MyListView.ItemsSource = notificationList;

            // A zero-length fade to zero first resets the opacity, so the two-second fade replays
            // each time the page appears.
            await headerLabel.FadeTo(0,0);
            await headerLabel.FadeTo(1, 2000,Easing.CubicOut);


        }


        //constructor
        public PastNotificationsListPage()
        {
            InitializeComponent();

            this.BindingContext = new AppSettingsModel();


        }


        //perform any action on tap of a cell
        private async void Handle_ItemTapped(object sender, ItemTappedEventArgs e)
        {

            if (e.Item == null)
                return;
            var notification = (NotificationDetailsModel)e.Item;

            (sender as ListView).SelectedItem = null;

            // Rows with no link do nothing beyond clearing the selection.
            if (string.IsNullOrEmpty(notification.PlanningResourceUrl))
                return;

            await Launcher.OpenAsync(new Uri(notification.PlanningResourceUrl));
        }


        //performs backbutton action
        private void myBackButton_Clicked(object sender, EventArgs e)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                base.OnBackButtonPressed();
                await new NavigationDispatcher(Navigation).PopAsync(true);
            });

        }

        //performs the share notification action
        private async void btnShareNotification_clicked(object sender, EventArgs e)
        {
            var parameters = (ShareTextRequest)(sender as ImageButton).CommandParameter;

            try
            {
                Dictionary<string, string> trackingData = new Dictionary<string, string> { { "Notification Title ", parameters.Title } };
                Microsoft.AppCenter.Analytics.Analytics.TrackEvent("Resource Shared", trackingData);

                await DependencyService.Get<IXamarinEssentialsShare>().ShareBlogPost(parameters);
            }
            catch (Exception ex)
            {
                // Failures while tracking or sharing go to crash tracking rather than escaping the
                // async void handler.
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
            }


        }



    }
}
