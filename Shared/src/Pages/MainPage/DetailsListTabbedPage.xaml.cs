/*
 * Hosts three list pages as tabs, with the tab bar at the bottom on Android, and marks the
 * planning-resources menu entry as visited. When the page is opened for a notification, its first
 * appearance rebuilds the navigation stack beneath it by inserting the main flyout page. It then
 * either opens the notification's planning resource link outside the app or pushes the
 * notification's details page. The _initialPageLoad flag limits that work to the first OnAppearing
 * call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AppCenter.Analytics;
using Shared.Enums;
using Shared.FrameworkOverrides;
using Shared.Models;
using Xamarin.Forms;
using Xamarin.Essentials;
using Xamarin.Forms.Xaml;
using Shared.Services;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;

namespace Shared.Pages.MainPage
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetailsListTabbedPage : Xamarin.Forms.TabbedPage
    {
        private string _notificationName;
        private bool _initialPageLoad = true;
        public DetailsListTabbedPage(int? selectedTab = null, string renderNotificationName = "")
        {
            this.On<Android>().SetToolbarPlacement(ToolbarPlacement.Bottom);
            InitializeComponent();
            Shared.Services.MainPageMenuService.SetAlreadyVisited(MainPageMenuEnum.PlanningResources, true);
            _notificationName = renderNotificationName;
            Children.Add(new PlanningResourcesListPage());
            Children.Add(new ImportantDatesListPage());
            Children.Add(new PastNotificationsListPage());
            if (selectedTab.HasValue)
            {
                // The index follows the order the tabs were added: 0 is planning resources, 1 is
                // important dates and 2 is past notifications; a null argument keeps the default
                // first tab.
                CurrentPage = Children[selectedTab.Value];
            }
        }

        protected async override void OnAppearing()
        {
            if (!string.IsNullOrWhiteSpace(_notificationName) && _initialPageLoad)
            {
                try
                {
                    if (this.Navigation.NavigationStack.FirstOrDefault() == null)
                    {
                        // The inserted page is built without a notification name, so its own
                        // OnAppearing adds no navigation, and index 1 opens it on the important
                        // dates tab.
                        new NavigationDispatcher(this.Navigation).InsertPageBefore(new DetailsListTabbedPage(1), this);
                    }
                }
                catch (Exception)
                {
                    Dictionary<string, string> cds = new Dictionary<string, string>();
                    cds.Add("_notificationName", _notificationName);
                    Analytics.TrackEvent("ERROR Navigation.NavigationStack.FirstOrDefault NULL", cds);
                }
                if (this.Navigation.NavigationStack.FirstOrDefault() != null)
                {
                    // Places the flyout page at the bottom of the stack, below whatever page is
                    // currently first.
                    new NavigationDispatcher(this.Navigation).InsertPageBefore(new MainPageFlyout(), this.Navigation.NavigationStack.First());
                }
                else
                {
                    Dictionary<string, string> cds = new Dictionary<string, string>();
                    cds.Add("_notificationName", _notificationName);
                    Analytics.TrackEvent("ERROR DetailsListTabbedPage NULL", cds);
                }

                var notificationService = NotificationAppService.GetNotificationDetails(_notificationName, false);
                NotificationDetailsModel notificationDetailsModel = notificationService.FirstOrDefault();
                if (!String.IsNullOrWhiteSpace(notificationDetailsModel.PlanningResourceUrl))
                {
                    await Launcher.OpenAsync(new Uri(notificationDetailsModel.PlanningResourceUrl));
                }
                else if (_notificationName != "NotificationsNowFree")
                {
                    // A notification named NotificationsNowFree that has no planning URL gets no
                    // details page, so the user stays on the tabs.
                    await new NavigationDispatcher(this.Navigation).PushAsync(new NotificationDetailsPage(notificationDetailsModel));
                }
            }
            // The flag is cleared after the first appearance, so returning from the pushed details
            // page does not repeat the navigation.
            _initialPageLoad = false;
        }
    }
}
