/*
 * Code-behind for a Xamarin.Forms settings page: it builds a tappable grid of theme colours, a
 * purchase overlay, notification and widget actions, and hidden debug panels. The constructor sets
 * _pageLoad while it builds the page, so the toggle handlers skip their side effects during setup.
 * When debug panels are shown, a background task fetches feature toggles and reflects over their
 * properties to build bound switches and price pickers, adding each one on the main thread.
 * Tapping the version label six times within the tolerance reveals the debug panels. Several
 * handlers assume Content is an AbsoluteLayout, because pop-ups and timed messages are placed in
 * it.
 */
using Shared.FirebaseModels;
using Shared.FrameworkOverrides;
using Shared.Interfaces;
using Shared.Models;
using Shared.Notifications.DWorldNotifications.BlogNews;
using Shared.PopUpServiceFolder;
using Shared.Services;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettingsPage : ContentPage
    {
        /// <summary>
        /// True only while the constructor runs, so Toggled events raised while the initial
        /// bindings apply do not reset notifications.
        /// </summary>
        bool _pageLoad;

        // Debug Panel Code
        CurrentAppPrices globalCurrentAppPrices;
        /// <summary>
        /// Time of the last counted tap on the version label, or null when no tap sequence is in
        /// progress.
        /// </summary>
        private DateTime? LastTap; //DEBUG PANEL CODE
        private Byte NumberOfTaps;//DEBUG PANEL CODE
        private const int NumberOfTapsRequired = 6; //DEBUG PANEL CODE
        private const int ToleranceInMs = 2000;//DEBUG PANEL CODE
        // End Debug Panel Code

        public SettingsPage()
        {
            _pageLoad = true;

            InitializeComponent();
            // The purchase overlay gets its own AppSettingsModel instance rather than sharing the
            // page's binding context.
            BindingContext = new AppSettingsModel();

            PurchaseOverlayContentView.BindingContext = new AppSettingsModel();

            CreateColorOptionGrid();
            // Debug Panel Code
            DebugPanelFrameDiag.IsVisible = AppSettings.ShowDebugPanels;
            FeaturePanelFrameDiag.IsVisible = AppSettings.ShowDebugPanels;

            DebugPanelFrameNotifications.IsVisible = AppSettings.ShowDebugPanels;
            DebugPanelFrameAppFeatureToggles.IsVisible = AppSettings.ShowDebugPanels;
            if (AppSettings.AppFeatureDebugPanelEnabled)
            {
                AppFeatureTogglesButton.IsVisible = true;
                AppFeatureTogglesEntry.IsVisible = false;
                DebugPanelFrameFireBaseNotifications.IsVisible = true;
                DebugPanelFrameFireBaseNotifications.IsVisible = true;
            }

            if(AppSettings.ShowDebugPanels == true)
            {
                // Fetching the toggles is awaited off the UI thread, so the constructor returns
                // before the toggle panels exist; they are added one by one as they are built.
                Task.Factory.StartNew(async () =>
                {
                    AppSettings.AppFeatureToggles = await new AppFeatureTogglesService().GetAppFeatureToggles();
                    var properties = typeof(AppFeatureToggles).GetProperties();

                    foreach (var property in properties)
                    {
                        StackLayout stackLayout = new StackLayout();

                        // The price property is a nested object rather than a bool, so it gets
                        // pickers instead of a switch.
                        if (property.Name == "CurrentAppPrices")
                        {
                            stackLayout = BuildAppPricesPanel(property);
                        }
                        else
                        {
                            stackLayout = BuildSwitchWithLabel(property);
                        }

                        // Children of a layout that is already on screen must be changed on the
                        // main thread, so each built panel is queued there.
                        Xamarin.Essentials.MainThread.BeginInvokeOnMainThread(() =>
                        {
                            AppFeatureTogglesStack.Children.Add(stackLayout);
                        });
                    }
                });
            }
            // Runs after the debug setup so the button text matches the stored test-mode flag when
            // the page first shows.
            SetIsOutOfUSATestModeButtonText(AppSettings.IsOutOfUSATestMode);

            _pageLoad = false;
        }

        /// <summary>
        /// Builds a switch and a label for one bool property of AppFeatureToggles. The two-way
        /// binding writes each change straight back into AppSettings.AppFeatureToggles.
        /// </summary>
        private StackLayout BuildSwitchWithLabel(PropertyInfo property)
        {
            var mainLayout = new StackLayout()
            {
                Orientation = StackOrientation.Horizontal
            };

            var newSwitch = new Switch();
            newSwitch.BindingContext = AppSettings.AppFeatureToggles;
            newSwitch.SetBinding(Switch.IsToggledProperty,
                new Binding(property.Name, BindingMode.TwoWay, null, null, null, null));
           var newLabel = new Label() { Text = property.Name };

            mainLayout.Children.Add(newSwitch);
            mainLayout.Children.Add(newLabel);
            return mainLayout;
        }

        /// <summary>
        /// Builds one row per property of CurrentAppPrices, each with a label and a picker that
        /// lists the AppPriceEnum names in declaration order. A property's value is the picker
        /// index, so the third enum name maps to 2.
        /// </summary>
        private StackLayout BuildAppPricesPanel(PropertyInfo passedProperty )
        {

            var parentStack = new StackLayout();

            var indextList = new List<string>();
            foreach (var name in Enum.GetNames(typeof(AppPriceEnum)))
            {
                indextList.Add(name);
            }

            var properties = typeof(CurrentAppPrices).GetProperties();

            foreach (var property in properties)
            {
                StackLayout mainLayout = new StackLayout()
                {
                    Orientation = StackOrientation.Horizontal
                };

                var newPicker = new Picker();
                 // Reassigned on every loop pass to the same object, so all pickers share one
                 // binding source.
                 globalCurrentAppPrices = AppSettings.AppFeatureToggles.CurrentAppPrices;
                newPicker.BindingContext = globalCurrentAppPrices;
                newPicker.SetBinding(Picker.SelectedIndexProperty,
                    new Binding(property.Name, BindingMode.TwoWay, null, null, null, null));
                // StyleId holds the property name so the one shared handler can tell which
                // property a picker edits.
                newPicker.StyleId = property.Name;
                newPicker.SelectedIndexChanged += FeatureValue_SelectedIndexChanged;
                newPicker.ItemsSource = indextList;

                var newLabel = new Label() { Text = property.Name };
                newLabel.VerticalOptions = LayoutOptions.Center;

                mainLayout.Children.Add(newLabel);
                mainLayout.Children.Add(newPicker);
                parentStack.Children.Add(mainLayout);
            }

            return parentStack;
        }

        /// <summary>
        /// Writes the picker's SelectedIndex into the property named by its StyleId. Because
        /// SetValue receives an int, each CurrentAppPrices property must accept an int.
        /// </summary>
        private void FeatureValue_SelectedIndexChanged(object sender, EventArgs e)
        {
            var picker = (Picker)sender;
            typeof(CurrentAppPrices).GetProperty(picker.StyleId)
                .SetValue(globalCurrentAppPrices, picker.SelectedIndex);
        }

        /// <summary>
        /// When the page leaves the screen with a pop-up open, the pop-up view is removed from the
        /// root layout. Any pending pop-up results are then set to their defaults, so code awaiting
        /// them is not left waiting.
        /// </summary>
        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            if (PopUpService.PopUpIsOpen)
            {
                // A pop-up is found by its ClassId, which matches the PopUpService type name; the
                // cast throws if Content is not an AbsoluteLayout.
                View matchingView = ((AbsoluteLayout)Content)
                    .Children.Where(w => w.ClassId == typeof(PopUpService).Name)
                    .FirstOrDefault();

                if (matchingView != null)
                    ((AbsoluteLayout)Content).Children.Remove(matchingView);

                PopUpService.SetDefaultResultsFrorAllTCS();
            }
        }

        /// <summary>
        /// Runs the notification check on demand; a due reminder and a due blog post can each
        /// produce their own notification.
        /// </summary>
        private void CheckNotificationNowButton_Click(object sender, EventArgs e)
        {
            BlogPostNotificationModel blogToNotify = null;
            var notificationToNotify = NotificationAppService.CheckForNotificationsNow(out blogToNotify);
            if (notificationToNotify != null)
            {
                DependencyService.Get<INotificationHelper>().DebugBuildAndSendNotificationDependency(notificationToNotify.NameId);
            }

            if(blogToNotify != null)
            {
                DependencyService.Get<INotificationHelper>().BuildAndSendNotificationDependency(blogToNotify);
            }
        }

        private async void SendDebugNotificationNowButton_Click(object sender, EventArgs e)
        {
            var notificationDetailsList = NotificationAppService.GetNotificationDetails(hideShowOnNotificationList: false);

            // The sheet shows titles ordered by NameId, and the handler receives the chosen title
            // or the cancel text.
            var selectedReminder = await DisplayActionSheet("Choose Reminder",
                          "Cancel", null,
                          notificationDetailsList.OrderBy(n => n.NameId)
                          .Select(n => n.MessageTitle)
                          .ToArray());

            if (selectedReminder != "Cancel")
            {
                // The title is mapped back to its NameId; if two entries share a title, the first
                // in list order wins.
                var notificationType = notificationDetailsList.Where(w => w.MessageTitle == selectedReminder)
                   .Select(n => n.NameId).FirstOrDefault();

                DependencyService.Get<INotificationHelper>().DebugBuildAndSendNotificationDependency(notificationType);
                // Marks the reminder as delivered, as a real send would.
                NotificationAppService.SetNotificationDelivered(notificationType, value: true);
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }

        /// <summary>
        /// Counts quick taps on the version label. The first tap sets the count to 1, and taps 2 to
        /// 5 each raise it if they come within 2000 ms of the previous tap. The sixth tap sees the
        /// count at 5, reveals the panels and clears the sequence. A gap of 2000 ms or more
        /// restarts the count at 1 and treats that tap as the first.
        /// </summary>
        private void VersionLabel_Tapped(object sender, EventArgs e) // DEBUG PANEL CODE
        {
            if (!LastTap.HasValue || (DateTime.Now - LastTap.Value).TotalMilliseconds < ToleranceInMs)
            {
                if (NumberOfTaps == 5)
                {
                    DebugPanelFrameDiag.IsVisible = true;
                    FeaturePanelFrameDiag.IsVisible = true;
                    DebugPanelFrameNotifications.IsVisible = true;
                    DebugPanelFrameAppFeatureToggles.IsVisible = true;
                    WaitThenScroll();
                    // Turning this switch on also stores the choice, so the panels stay visible
                    // next time the page is built.
                    switchShowDebugPanels.IsToggled = true;

                    NumberOfTaps = 0;
                    LastTap = default(DateTime?);
                }
                else
                {
                    NumberOfTaps++;
                    LastTap = DateTime.Now;
                }
            }
            else
            {
                NumberOfTaps = 1;
                LastTap = DateTime.Now;
            }
        }

        private async void WaitThenScroll()
        {
            // The short delay lets the newly visible panels lay out before scrolling, so the
            // scroll targets their real position.
            await Task.Delay(10);
            await svPageScrollView.ScrollToAsync(DebugPanelFrameDiag, ScrollToPosition.End, true);
        }

        public void Help_Tapped(object sender, EventArgs e)
        {
            // The ImageButton's CommandParameter is the lookup key; nothing is shown when no help
            // entry matches.
            HelpDetailsModel detailsModel = HelpModel.GetHelpDetails(((ImageButton)sender).CommandParameter.ToString());
            if (detailsModel != null)
                DisplayAlert(detailsModel.Title, detailsModel.Message, detailsModel.Cancel);
        }

        private async void ContactDeveloper_Clicked(object sender, EventArgs e)
        {
            await EmailService.SendContactDeveloperEmail();
        }

        private void CheckPlayStoreForUpdate_Clicked(object sender, EventArgs e)
        {
            // Android opens the configured Play Store link; every other platform opens the App
            // Store address. An exception thrown by the launch call shows an alert asking the user
            // to check the store themselves.
            if (Device.RuntimePlatform == "Android")
            {
                try
                {
                    Xamarin.Essentials.Launcher.TryOpenAsync(new Uri(AppSettings.CurrentAppPlayStoreLink));
                }
                catch (Exception)
                {
                    DisplayAlert("", "Sorry, but this device won't let us check for an update programmatically. Please check the Google Play Store to see if there is an update available.", "OK");
                }
            }
            else
            {
                try
                {
                    Xamarin.Essentials.Launcher.OpenAsync(new Uri("https://apps.apple.com/us/app/app-name/idYOUR_APP_ID"));
                }
                catch (Exception)
                {
                    DisplayAlert("", "Sorry, but this device won't let us check for an update programmatically. Please check the App Store to see if there is an update available.", "OK");
                }
            }
        }

        private void ResetFirstTimeUser_Clicked(object sender, EventArgs e)
        {
            // Clearing this flag makes the first-use questions appear again.
            AppSettings.FirstTimeUseQuestionsAnswered = false;
        }

        /// <summary>
        /// Lays out 33 colour swatches in five auto-sized columns, filling each row left to right.
        /// Swatch i goes to column i % 5 and row i / 5. A row definition is added after every fifth
        /// swatch, giving seven rows, and the last row holds three swatches.
        /// </summary>
        public void CreateColorOptionGrid()
        {
            var currentThemeColor = AppSettings.AppliedThemeCardHexNumber;

            var hexCodeList = new List<string>() {
                "#b71c1c",
                "#d50000",
                "#e91e63",
                "#e93e77",
                "#ff69b4",
                "#ff80ab",
                "#ff6f00",
                "#fb8c00",
                "#fdd835",
                "#ffeb3b",
                "#2e7d32",
                "#7cb342",
                "#66bb6a",
                "#00c853",
                "#1de9b6",
                "#0000ff",
                "#1565c0",
                "#2196f3",
                "#90caf9",
                "#b2ebf2",
                "#2790b0",
                "#a7d0d8",
                "#00e5ff",
                "#00b8d4",
                "#781fa2",
                "#9c27b0",
                "#7e57c2",
                "#ba68c8",
                "#b388ff",
                "#e1bee7",
                "#78909c",
                "#9e9e9e",
                "#a1887f",
            };

            int col = 0;
            int row = 0;

            var numberOfColumns = 5;
            for (int i = 0; i < numberOfColumns; i++)
            {
                colorOptionsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            }

            colorOptionsGrid.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });

            foreach (var hexCode in hexCodeList)
            {
                var bkgrdFrame = new Frame()
                {
                    Padding = 0,
                    BackgroundColor = Color.FromHex(hexCode),
                    CornerRadius = 20,

                    Margin = (currentThemeColor == hexCode) ? 3 : 0
                };

                var borderFrame = new Frame
                {
                    Margin = 10,
                    Content = bkgrdFrame,
                    Padding = 0,
                    Style = (Style)Application.Current.Resources["ThemeColorButtonFrameStyle"]
                };

                var tapGestureRecognizer = new TapGestureRecognizer();
                // The lambda captures this loop pass's hexCode, so each swatch reports its own
                // colour.
                tapGestureRecognizer.Tapped += (s, e) => ColorTapped(s, e, hexCode);
                bkgrdFrame.GestureRecognizers.Add(tapGestureRecognizer);

                // The Grid.Children Add overload places the swatch at the given column and row.
                colorOptionsGrid.Children.Add(borderFrame, col, row);

                if (col == 4)
                {
                    col = 0;
                    row++;
                    colorOptionsGrid.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });

                }
                else
                {
                    col++;
                }
            }
        }

        /// <summary>
        /// Clears the selection mark from every swatch, marks the tapped inner frame, and stores
        /// the colour without its leading '#' ("#b71c1c" becomes "b71c1c"). It then reapplies the
        /// theme and shows a timed confirmation.
        /// </summary>
        public void ColorTapped(object sender, EventArgs args, string hexCode)
        {
            // Every grid child is a border frame whose Content is the inner swatch, which is where
            // the selection margin sits.
            foreach (Frame item in colorOptionsGrid.Children)
            {
                item.Content.Margin = new Thickness(0);
            }
            ((Frame)sender).Margin = 3;
            AppSettings.AppliedThemeCardHexNumber = hexCode.TrimStart('#');

            AppColorService.SetAppThemeColors();
            PopUpService.TimedMessage((AbsoluteLayout)Content, AppSettings.AppliedThemeCardHexNumber, "Color Applied!");
        }

        /// <summary>
        /// Converts channel values in 0 to 1 into two-digit uppercase hex. Fractions are truncated,
        /// so R=1.0, G=0.5, B=0 gives 255, 127, 0 and the result "#FF7F00".
        /// </summary>
        public string GetHexString(Color color)
        {
            int red = (int)(color.R * 255);
            int green = (int)(color.G * 255);
            int blue = (int)(color.B * 255);
            string hex = string.Format("#{0:X2}{1:X2}{2:X2}", red, green, blue);
            return hex;
        }

        private void TermsofUseandPrivacyPolicy_Tapped(object sender, EventArgs e)
        {
            // The URL comes from the tap gesture's CommandParameter, which the TappedEventArgs
            // carries.
            Xamarin.Essentials.Launcher.OpenAsync(new Uri(((TappedEventArgs)e).Parameter.ToString()));
        }

        /// <summary>
        /// Ignored during page construction; afterwards, changing this switch reschedules
        /// notifications.
        /// </summary>
        private void ScDisneyHotel_Toggled(object sender, ToggledEventArgs e)
        {
            if (!_pageLoad)
            {
                ForceResetAndCheckForPastDueNotifications();
            }
        }

        /// <summary>
        /// Refreshes the widget's day count and resets notifications before asking about past-due
        /// ones, so the past-due check sees the new schedule. Choosing to see them opens the
        /// details list on tab index 2.
        /// </summary>
        public async void ForceResetAndCheckForPastDueNotifications()
        {
            DependencyService.Get<IUpdateWidget>().UpdateDaysLeft();
            DependencyService.Get<INotificationHelper>().ResetNotificationsDependency();
            var showPastDue = NotificationAppService.GetPastNotifications();
            if (showPastDue)
            {
                if (await DisplayAlert("Past Due Notifications", "Looks like there were some notifications that are passed due", "Show Me Please", "Ignore Passed Due Notifications"))
                {
                     await new NavigationDispatcher(Navigation).PushAsync(new MainPage.DetailsListTabbedPage(selectedTab: 2));
                }
            }
        }

        private async void AddWidgetToHomeScreen_Click(object sender, EventArgs e)
        {
            // The chosen label, or the cancel text, is passed unchanged to the platform widget
            // service.
            var selectedWidget = await DisplayActionSheet("Widget Selector",
                       "Cancel", null,
                       new string[] { "Horizontal Widget (fixed small)", "Vertical Widget (resizable)" });
            DependencyService.Get<IUpdateWidget>().AddWidgetToHomeScreen(selectedWidget);
        }

        /// <summary>
        /// Same as AddWidgetToHomeScreen_Click, except any exception from the platform call is
        /// swallowed.
        /// </summary>
        private async void TryAddWidgetToHomeScreen_Click(object sender, EventArgs e)
        {
            var selectedWidget = await DisplayActionSheet("Widget Selector",
                      "Cancel", null,
                      new string[] { "Horizontal Widget (fixed small)", "Vertical Widget (resizable)" });
            try
            {

                DependencyService.Get<IUpdateWidget>().AddWidgetToHomeScreen(selectedWidget);
            }
            catch (Exception)
            {
                return;
            }
        }
        private void DebugNotificationsListPage_Clicked(object sender, EventArgs e)
        {
             new NavigationDispatcher(Navigation).PushAsync(new DebugNotificationsListPage());
        }

        /// <summary>
        /// Runs on any property change of the switch and drops every selected image path that
        /// contains "UDCUserPhotos".
        /// </summary>
        private void Switch_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            AppSettings.SelectedImages = AppSettings.SelectedImages
                .Where(s => !s.Contains("UDCUserPhotos")).ToList();
        }

        private async void ShowPurchasePopUp()
        {
            var purchaseService = new PurchaseService();
            await purchaseService.GetProductDetails();
            // Setting opacity to 0 before making the overlay visible lets it fade in without first
            // appearing at full opacity.
            await PurchaseOverlayLayout.FadeTo(0, 0); // Initialize invisible.
            PurchaseOverlayLayout.IsVisible = true;
            await PurchaseOverlayLayout.FadeTo(1, 300);
        }

        private async void BtnPurchase_Clicked(object sender, EventArgs e)
        {
            var userAnsweredPrompt = true;

            // For this countdown type the user must first confirm in a pop-up; declining skips the
            // purchase.
            if (AppSettings.IsDisneyOrDisneylandCountdown)
            {
                userAnsweredPrompt = await PopUpService.ConfirmDLOrWDWOnly((AbsoluteLayout)Content);
            }

            var purchaseResults = new PurchaseResultsModel();

            if (userAnsweredPrompt)
            {
                var purchaseService = new PurchaseService();
                purchaseResults = await purchaseService.PurchaseApplication(activityIndicator, "Settings Page");
            }
            else
            {
                //Canceled
                purchaseResults.Purchased = false;
                purchaseResults.ResponseDialogMessage = "Purchase Canceled!";
            }

            // The overlay is hidden whatever the outcome, before the result alert appears.
            await PurchaseOverlayLayout.FadeTo(0, 300);
            PurchaseOverlayLayout.IsVisible = false;
            await DisplayAlert(purchaseResults.ResponseDialogTitle, purchaseResults.ResponseDialogMessage, "OK");
        }

        private async void BtnNoThankYou_Clicked(object sender, EventArgs e)
        {
            await PurchaseOverlayLayout.FadeTo(0, 300);
            PurchaseOverlayLayout.IsVisible = false;
        }

        private void ScSendNotifications_Toggled(object sender, ToggledEventArgs e)
        {
            if (!_pageLoad)
            {
                DisableOrResetNotificationsIfIOS();
            }
        }

        /// <summary>
        /// Acts only on iOS: switching notifications off removes every pending request, and
        /// switching them on resets the schedule.
        /// </summary>
        private void DisableOrResetNotificationsIfIOS()//call when app toggles notifications on/off
        {
            if (Device.RuntimePlatform == "iOS")
            {
                if(!scSendNotifications.IsToggled)
                {
                    DependencyService.Get<INotificationHelper>().IOSRemoveAllPendingNotificationRequestsDependency();
                }
                else
                {
                    DependencyService.Get<INotificationHelper>().ResetNotificationsDependency();
                }
                
            }
        }

        private void ShowIncludedWithPremium(object sender, EventArgs e)
        {
            // The push is not awaited, so the handler returns before navigation finishes.
            new NavigationDispatcher(Navigation).PushAsync(new PremiumDescriptionPage());
        }
    }
}
