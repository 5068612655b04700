/*
 * Lists notification details, newest delivery first, reloading them each time the page appears;
 * tapping a row clears the selection and pushes a detail page for that notification through
 * NavigationDispatcher.
 */
using Shared.FrameworkOverrides;
using Shared.Models;
using Shared.Services;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace Shared.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DebugNotificationsListPage : ContentPage
    {

        protected override void OnAppearing()
        {
            base.OnAppearing();

            System.Collections.Generic.List<NotificationDetailsModel> dt = NotificationAppService.GetNotificationDetails(null, true);
            // Sorting descending by DeliveredDate puts the most recent notification at the top.
            dt = (from n in dt
                  orderby n.DeliveredDate descending
                  select n).ToList();
            this.MyListView.ItemsSource = dt;
        }

        public DebugNotificationsListPage()
        {
            InitializeComponent();
            BindingContext = new AppSettingsModel();
        }

        private async void Handle_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            if (e.Item == null) return;
            // The cast relies on every item coming from the list assigned in OnAppearing.
            NotificationDetailsModel item = (NotificationDetailsModel)e.Item;
            ((ListView)sender).SelectedItem = null;

            // The detail page gets showContentIfNotPaid set to true.
            await new NavigationDispatcher(this.Navigation).PushAsync(new NotificationDetailsPage(item, showContentIfNotPaid: true));

        }
    }
}
