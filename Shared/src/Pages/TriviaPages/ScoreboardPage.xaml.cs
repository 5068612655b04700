/*
 * Shows a trivia leaderboard that the user filters by game mode, category and time frame through
 * three segmented controls. The constructor stores the starting mode and category. OnAppearing
 * fills the pickers and then loads scores. Each picker change writes its selected index back into
 * the matching field as an enum value and reloads. LoadTop fetches top scores for the current
 * three filters, formats each row's place and score, and binds them to the list. On leaving the
 * page, an open popup is removed from the layout and its pending results are reset to defaults.
 */
using Plugin.FirebasePushNotification;
using Shared.CustomControls;
using Shared.Enums;
using Shared.ExtentionMethods;
using Shared.FrameworkOverrides;
using Shared.Models;
using Shared.Models.Trivia;
using Shared.PopUpServiceFolder;
using Shared.Services;
using Syncfusion.XForms.Buttons;
using Syncfusion.XForms.Shimmer;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SelectionChangedEventArgs = Syncfusion.XForms.Buttons.SelectionChangedEventArgs;

namespace Shared.Pages.TriviaPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ScoreboardPage : ContentPage
    {
        FirebaseServiceTrivia firebaseService = new FirebaseServiceTrivia();
        GameModeEnum GameMode;
        GameCategoryEnum GameCategory;
        /// <summary>
        /// Never set in the constructor, so it holds the enum's default value until the time-frame
        /// picker assigns it.
        /// </summary>
        TimeFrameEnum TimeFrame;

        /// <summary>
        /// While true, the selection handlers still update their filter field but skip LoadTop; it
        /// is true only inside the constructor.
        /// </summary>
        bool PageLoading = false;

        public ScoreboardPage(GameCategoryEnum selectedGameCategory, GameModeEnum gameMode)
        {
            PageLoading = true;

            GameMode = gameMode;
            GameCategory = selectedGameCategory;

            InitializeComponent();

            headerLabel.Text = "Leaderboards";
            PageLoading = false;
        }

        #region overrides

        protected override void OnAppearing()
        {
            base.OnAppearing();

            PopulatePickers();

            LoadTop();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            try
            {
                if (PopUpService.PopUpIsOpen)
                {
                    // The popup is found by a ClassId equal to the PopUpService type name. If
                    // Content is not an AbsoluteLayout, the cast yields null and the Children
                    // access throws, which the catch below absorbs.
                    var popup = (Content as AbsoluteLayout).Children.Where(w => w.ClassId == typeof(PopUpService).Name).FirstOrDefault();

                    if (popup != null)
                        (Content as AbsoluteLayout).Children.Remove(popup);

                    PopUpService.SetDefaultResultsFrorAllTCS();
                }
            }
            catch (Exception err)
            {
                // A failure is only recorded as an analytics event and not rethrown, so leaving
                // the page goes ahead.
                Microsoft.AppCenter.Analytics.Analytics.TrackEvent("OnDisappearingCrashedScoreBoard");
            }
        }

        #endregion

        public async Task<bool> LoadTop()
        {
            LeaderBoardShimmerView.IsActive = true;

            var results = await firebaseService.GetTopScoresByTimeFrameAsync(GameCategory, GameMode, TimeFrame, 0, null);

            // The format string matters only when mode is not HowMany: a Speed score (points left)
            // of 43.44 shows as "43.4", like the staging page and the final grade show it.
            var numericPlacesFormat = GameMode == GameModeEnum.Speed ? "###0.0" : "P";

            List<TopScoresFormatted> placesFormattedList = new List<TopScoresFormatted>();

            foreach (var item in results)
            {
                string scoreString = "";

                if (GameMode == GameModeEnum.HowMany)
                {
                    // HowMany shows the correct count followed by the time in parentheses, so
                    // Score 12 with TimePlayed 37.24 becomes "12 (37.2)". A TimePlayed of 0 is
                    // shown as "500.0".
                    scoreString = item.Score.ToString("###0") + " (" + (item.TimePlayed == 0 ? "500.0" : item.TimePlayed.ToString("###0.0")) + ")";
                }
                else
                {
                    // The "P" format multiplies by 100 and adds a percent sign, so 0.85 shows as
                    // about 85%, with spacing and decimals that depend on the culture.
                    scoreString = item.Score.ToString(numericPlacesFormat);
                }

                // The place is the item's position in results plus one, so index 0 becomes place
                // 1. It is passed through DisplayWithSuffix and padded to six characters.
                placesFormattedList.Add(new TopScoresFormatted
                {
                    Place = (results.IndexOf(item) + 1).DisplayWithSuffix().PadRight(6),
                    Name = item.Name,
                    Score = scoreString
                });

            }

            // The column header is set to match the score format chosen above for the same mode.
            if (GameMode == GameModeEnum.HowMany)
            {
                lblLeaderBoardScoreHeader.Text = "#Correct (Seconds)";
            }
            else
            {
                lblLeaderBoardScoreHeader.Text = "Score";
            }

            listViewHighScores.ItemsSource = placesFormattedList;

            LeaderBoardShimmerView.IsActive = false;

            return true;
        }

        private async void myBackButton_Clicked(object sender, EventArgs e)
        {
            // OnBackButtonPressed runs first, and then the page is popped with animation through
            // the dispatcher.
            OnBackButtonPressed();

            await new NavigationDispatcher(Navigation).PopAsync(true);
        }

        private async void GameModePicker_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SfSegmentedControl segmentCategory = (SfSegmentedControl)sender;
            // The index is cast straight to the enum, so the order of items added in
            // PopulatePickers must match the enum's numbering.
            GameMode = (GameModeEnum)segmentCategory.SelectedIndex;

            if (!PageLoading)
                await LoadTop();
        }

        private async void GameCategoryPicker_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SfSegmentedControl segmentCategory = (SfSegmentedControl)sender;
            GameCategory = (GameCategoryEnum)segmentCategory.SelectedIndex;

            if (!PageLoading)
                await LoadTop();
        }

        private async void TimeFramePicker_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SfSegmentedControl segmentCategory = (SfSegmentedControl)sender;
            TimeFrame = (TimeFrameEnum)segmentCategory.SelectedIndex;

            if (!PageLoading)
                await LoadTop();
        }

        void PopulatePickers()
        {
            ObservableCollection<string> gameModeNames = new ObservableCollection<string>();
            gameModeNames.Add(GameModeEnum.Speed.Label());
            gameModeNames.Add(GameModeEnum.HowMany.Label());
            GameModePicker.ItemsSource = gameModeNames;
            // The selection is found by the current mode's label. A label not in the list gives
            // IndexOf -1.
            GameModePicker.SelectedIndex = gameModeNames.IndexOf(GameMode.Label());

            ObservableCollection<string> gameCatNames = new ObservableCollection<string>();
            gameCatNames.Add(GameCategoryEnum.Movies.Label());

            // Parks and AllCategories are offered only when this app setting is on; otherwise
            // Movies is the only category.
            if(AppSettings.IsDisneyCountdown)
            { 
                gameCatNames.Add(GameCategoryEnum.Parks.Label());
                gameCatNames.Add(GameCategoryEnum.AllCategories.Label());
            }

            GameCategoryPicker.ItemsSource = gameCatNames;
            GameCategoryPicker.SelectedIndex = gameCatNames.IndexOf(GameCategory.Label());

            ObservableCollection<string> timeFrameNames = new ObservableCollection<string>();
            timeFrameNames.Add(TimeFrameEnum.Week.Label());
            timeFrameNames.Add(TimeFrameEnum.Month.Label());
            timeFrameNames.Add(TimeFrameEnum.AllTime.Label());
            TimeFramePicker.ItemsSource = timeFrameNames;
            TimeFramePicker.SelectedIndex = timeFrameNames.IndexOf(TimeFrame.Label());
        }

        private void listViewHighScores_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            // A tap with no item is ignored. Otherwise the row is deselected so it does not stay
            // highlighted and can be tapped again.
            if (e.Item == null)
                return;

            ((ListView)sender).SelectedItem = null; //de-select the row
        }
    }
}
