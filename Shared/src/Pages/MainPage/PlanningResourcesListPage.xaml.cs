/*
 * Lists the notification entries marked as planning resources and lets the user open, share or
 * leave them. Each time the page appears it reloads the details from NotificationAppService, keeps
 * only those shown on the notification list and flagged as planning resources, and sorts them by
 * PlanningResourceOrderId. Tapping a row opens that entry's PlanningResourceUrl through the system
 * launcher. The share button takes a ShareTextRequest from its CommandParameter, logs an analytics
 * event and passes the request to the platform share service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Plugin.FirebasePushNotification;
using Shared.Models;
using Shared.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using NavigationPage = Shared.FrameworkOverrides.NavigationDispatcher;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Shared.Interfaces;

namespace Shared.Pages.MainPage
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PlanningResourcesListPage : ContentPage
    {
        
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            var notificationTipsBaseList = NotificationAppService.GetNotificationDetails();
            notificationTipsBaseList = notificationTipsBaseList.Where(n => n.ShowOnNotificationList == true && n.IsPlanningResource == true ).OrderBy(n => n.PlanningResourceOrderId).ToList();
            MyListView.ItemsSource = notificationTipsBaseList;
            // Opacity is set to zero instantly so the two-second fade starts from invisible on
            // every appearance, not only the first.
            await headerLabel.FadeTo(0, 0);
            await headerLabel.FadeTo(1, 2000, Easing.CubicOut);
        }
        
        public PlanningResourcesListPage()
        {
            InitializeComponent();
            BindingContext = new AppSettingsModel();
        }

        async void Handle_ItemTapped(object sender, Xamarin.Forms.ItemTappedEventArgs e)
        {

            if (e.Item == null)
                return;

            // Clearing the selection lets the same row be tapped again later.
            var notificationTipsBaseModel = (NotificationDetailsModel)e.Item;

            //Deselect Item
            ((ListView)sender).SelectedItem = null;
            // The URL must be an absolute URI, because the Uri constructor rejects null or
            // relative text.
            await Launcher.OpenAsync(new Uri(@notificationTipsBaseModel.PlanningResourceUrl));

        }

        void myBackButton_Clicked(object sender, EventArgs e)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                OnBackButtonPressed();
                // Runs on the main thread, after OnBackButtonPressed, so the pop happens in UI
                // context.
                await new NavigationPage(Navigation).PopAsync();
            });
        }

        private async void btnSharePlanningResource_clicked(object sender, EventArgs e)
        {
            var shareRequest = (ShareTextRequest)(sender as ImageButton).CommandParameter;
            try
            {
                // Share analytics
                var properties = new Dictionary<string, string>
                {
                    { "Planning Resource Title ", shareRequest.Title },
                    
                };
                Analytics.TrackEvent("Resource Shared", properties);
                await DependencyService.Get<IXamarinEssentialsShare>().ShareBlogPost(shareRequest);
            }
            catch (Exception ex)
            {
                // Failures from analytics or sharing are reported to App Center rather than
                // escaping this async void handler.
                Crashes.TrackError(ex);
            }
        }
    }
}
