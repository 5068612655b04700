/*
 * Runs the trivia home page. The constructor marks trivia as visited, binds an AppSettingsModel,
 * and fills the navigation drawer's list with two menu items whose actions are methods of this
 * page. Most buttons push another page through NavigationDispatcher, and the selected GameCategory
 * and GameMode go to the Telvaren round page. Pop-ups are added as children of the page's root
 * AbsoluteLayout: OnAppearing shows a one-time notice there, and OnDisappearing removes any pop-up
 * still open. Tapping the version label repeatedly opens a debug panel.
 */
using Microsoft.AppCenter.Analytics;
using ProfanityFilter;
using Shared.Enums;
using Shared.FrameworkOverrides;
using Shared.Interfaces;
using Shared.Models;
using Shared.PopUpServiceFolder;
using Shared.Services;
using Syncfusion.SfNavigationDrawer.XForms;
using Syncfusion.XForms.Buttons;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MenuItem = Shared.Models.HamburgerMenuItem;

namespace Shared.Pages.TriviaPages
{
    public partial class MainPage : ContentPage
    {
        IFirebaseAnalytics eventTracker;
        /// <summary>
        /// Set from the segmented control's selected index, so the segment order must match the
        /// enum's order.
        /// </summary>
        GameCategoryEnum GameCategory;
        GameModeEnum GameMode;
        /// <summary>
        /// Time of the previous version-label tap, or null when no tap sequence is running.
        /// </summary>
        DateTime? LastTap;
        byte NumberOfTaps;

        const int NumberOfTapsRequired = 6;
        const int ToleranceInMs = 2000;

        public MainPage()
        {
            InitializeComponent();
            MainPageMenuService.SetAlreadyVisited(MainPageMenuEnum.Trivia, true);
            BindingContext = new AppSettingsModel();
            eventTracker = DependencyService.Get<IFirebaseAnalytics>();

            // Each MenuAction is run by listView_ItemSelected when its row is picked.
            List<MenuItem> items = new List<MenuItem>();
            items.Add(new MenuItem()
            {
                MenuItemIcon = (FontImageSource)Application.Current.Resources["EmailIcon"],
                MenuItemText = "Email Developer",
                MenuAction = ContactDeveloper
            });
            items.Add(new MenuItem()
            {
                MenuItemIcon = (FontImageSource)Application.Current.Resources["CheckForUpdateIcon"],
                MenuItemText = "Check For Update",
                MenuAction = CheckForUpdate
            });
            listView.ItemsSource = items;
            Analytics.TrackEvent("Accessing Trivia From App");
        }
        /// <summary>
        /// Content is cast to AbsoluteLayout, so the page's root layout must be one.
        /// </summary>
        protected async override void OnAppearing()
        {
            lblVersion.Text = "Version:" + Xamarin.Essentials.VersionTracking.CurrentVersion;
            if (!AppSettings.PreviouslyOpenedTriviaInCountdown)
            {
                // The flag is set before the await, so the notice appears only on the first visit.
                AppSettings.PreviouslyOpenedTriviaInCountdown = true;
                if (AppSettings.RunningWithinCountdownApp)
                {
                    await PopUpService.GeneralOk((AbsoluteLayout)Content, "Message From The Developer", "The trivia portion of the app is still in beta development and you may experience bugs. Please feel free to email me with any questions or suggestions you might have or if you run into any problems.\n\nHave Fun!\n\nThank you,\n   Morgan", "Close", TextAlignment.Start);
                }
                else
                {
                    await PopUpService.GeneralOk((AbsoluteLayout)Content, "Message From The Developer", "This trivia app is still in beta development and you may experience bugs. \n\nI am actively working on the app so please feel free to email me with any questions or suggestions you might have or if you run into any problems.\n\nHave Fun!\n\nThank you,\n   Morgan", "Close", TextAlignment.Start);
                }
                // Opens the drawer after the notice is closed, which shows the menu to a
                // first-time user.
                navigationDrawer.ToggleDrawer();
            }
        }
        /// <summary>
        /// Leaving the page with a pop-up open removes that pop-up's view and makes PopUpService
        /// set default results, so callers awaiting it are not left waiting.
        /// </summary>
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            if (PopUpService.PopUpIsOpen)
            {
                var popup = (Content as AbsoluteLayout).Children.Where(w => w.ClassId == nameof(PopUpService)).FirstOrDefault();
                if(popup != null)
                {
                    (Content as AbsoluteLayout).Children.Remove(popup);
                }
                PopUpService.SetDefaultResultsFrorAllTCS();
            }
        }
        void hamburgerButton_Clicked(object sender, EventArgs e)
        {
            navigationDrawer.ToggleDrawer();
        }
        void listView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Setting SelectedItem to null below raises this event again with a null item, and
            // this check ignores it.
            if (e.SelectedItem == null)
                return;
            navigationDrawer.ToggleDrawer();
            ((sender as ListView).SelectedItem as MenuItem).MenuAction();
            (sender as ListView).SelectedItem = null;
        }

        async void FunFactsButton_Clicked(object sender, EventArgs e)
        {
            await new NavigationDispatcher(Navigation).PushAsync(new FunFactsPage());
        }

        async void FirebaseButton_Clicked(object sender, EventArgs e)
        {
            await new NavigationDispatcher(Navigation).PushAsync(new Page1());
        }
        void ContactDeveloper()
        {
            EmailService.SendTriviaContactDeveloperEmail();
        }

        void CheckForUpdate()
        {
            DisplayAlert("Comming Soon", "Sorry Not Yet!", "Close");
        }


        void GameCategoryPicker_SelectionChanged(object sender, Syncfusion.XForms.Buttons.SelectionChangedEventArgs e)
        {
            var Categories = (SfSegmentedControl)sender;
            // For example, picking the second segment gives the enum value 1.
            GameCategory = (GameCategoryEnum)Categories.SelectedIndex;
        }

        async void StartTelvarenRoundButton_Clicked(object sender, EventArgs e)
        {
            await new NavigationDispatcher(Navigation).PushAsync(new TelvarenThemePage(GameCategory, GameMode));
        }

        /// <summary>
        /// Opens the debug panel after six taps, each within 2000 ms of the one before. Trace: the
        /// first tap has no LastTap and sets the count to 1. Taps two to five raise it to 5. The
        /// sixth tap sees 5, pushes the panel and resets the state. A gap of 2000 ms or more
        /// restarts the count at 1.
        /// </summary>
        async void VersionLabel_Tapped(object sender, EventArgs e)
        {
  
            if (LastTap is null || (DateTime.Now - LastTap.Value).TotalMilliseconds < ToleranceInMs)  
            {
                if (NumberOfTaps == 5)
                {
                    await new NavigationDispatcher(Navigation).PushAsync(new DebugPanelPage());
                    NumberOfTaps = 0;
                    LastTap = null;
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
        async void Category_Clicked(object sender, EventArgs e)
        {
            // The button's CommandParameter must name a GameCategoryEnum member. Parsing ignores
            // case, and any other text makes Enum.Parse throw.
            var par = ((Button)sender).CommandParameter.ToString();
            await new NavigationDispatcher(Navigation).PushAsync(new StagingPage((GameCategoryEnum)Enum.Parse(typeof(GameCategoryEnum), par, true)));
        }

        async void myBackButton_Clicked(object sender, EventArgs e)
        {
            // Runs the base back-button handling, then pops this page from the navigation stack.
            base.OnBackButtonPressed();
            await new NavigationDispatcher(Navigation).PopAsync();
        }

        void ContactDeveloper_Clicked(object sender, EventArgs e)
        {
            ContactDeveloper();
        }

        async void SubmitOwnQuestion_Clicked(object sender, EventArgs e)
        {
            await new NavigationDispatcher(Navigation).PushAsync(new SubmitOwnQuestion());
        }

        async void HighScores_Clicked(object sender, EventArgs e)
        {
            // Always opens the scoreboard for Movies in HowMany mode, whatever category is
            // selected.
            await new NavigationDispatcher(Navigation).PushAsync(new ScoreboardPage(GameCategoryEnum.Movies,GameModeEnum.HowMany));
        }
    }
}
