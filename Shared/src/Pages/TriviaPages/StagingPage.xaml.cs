/*
 * Runs the setup screen for a trivia round in the category passed to the constructor. The player
 * picks a game mode, reads its description and sees top-three all-time and weekly leaderboards
 * fetched through the trivia Firebase service. From here the player can start a round, open the
 * full scoreboard, or, through a purchase overlay, buy premium, restore a purchase or watch a
 * rewarded ad that leads into a round. The category and the current mode are held in fields, and
 * every query, page push and ad type is built from them. The overlay's rewarded video is prepared
 * in ShowPurchasePopUp before its watch-ad button can start it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AppCenter.Analytics;
using Syncfusion.XForms.Buttons;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Shared.Enums;
using Shared.ExtentionMethods;
using Shared.FrameworkOverrides;
using Shared.Interfaces;
using Shared.Models;
using Shared.Models.Trivia;
using Shared.PopUpServiceFolder;
using Shared.Services;

namespace Shared.Pages.TriviaPages
{
    // Learn more about making custom code visible in the Xamarin.Forms previewer
    // by visiting https://aka.ms/xamarinforms-previewer
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StagingPage
    {
        /// <summary>
        /// Holds the enum's default value until the picker first reports a selection, and is read
        /// by every leaderboard query and by every page the screen opens.
        /// </summary>
        GameModeEnum _gameMode;
        GameCategoryEnum _gameCategory;
        /// <summary>
        /// While true, GameModePicker_SelectionChanged skips the leaderboard reload, so selections
        /// raised during construction do not start a query before the page appears.
        /// </summary>
        bool _pageCurrentlyLoading;
        readonly FirebaseServiceTrivia _firebaseService = new FirebaseServiceTrivia();
        /// <summary>
        /// The platform's rewarded-ad implementation, resolved once in the constructor and shared
        /// by ShowPurchasePopUp and ShowAd.
        /// </summary>
        IRewardedAd rewardedAd;

        public StagingPage(GameCategoryEnum selectedGameCategory)
        {
            // Set before InitializeComponent and the picker setup so that any SelectionChanged
            // raised while they run only updates the description.
            _pageCurrentlyLoading = true;
            InitializeComponent();
            _gameCategory = selectedGameCategory;
            SetPageTitle();
            // The item order here must match the numeric order of GameModeEnum, because the
            // selection handler casts SelectedIndex straight to the enum.
            GameModePicker.ItemsSource = new ObservableCollection<string>
                {GameModeEnum.Speed.Label(), GameModeEnum.HowMany.Label(), GameModeEnum.JustForFun.Label()};
            rewardedAd = DependencyService.Get<IRewardedAd>();
            _pageCurrentlyLoading = false;
        }

        protected override async void OnAppearing()
        {
            // Reloads the leaderboards each time the page appears, including on return from a
            // round or the scoreboard, so newly posted scores show. The task is not awaited.
            LoadTop3();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // The cast assumes the page's root content is an AbsoluteLayout. Any exception here is
            // logged as an App Center event and not rethrown, so leaving the page still goes
            // ahead.
            try
            {
                if (PopUpService.PopUpIsOpen)
                {
                    // Finds the popup view by its ClassId, which the popup service sets to its own
                    // type name, and removes it so it is not left on the root layout when the page
                    // is shown again.
                    var getOpenPopUp = ((AbsoluteLayout) Content).Children.Where(w =>
                            w.ClassId == typeof(PopUpService).Name)
                        .FirstOrDefault();

                    if (getOpenPopUp != null)
                    {
                        ((AbsoluteLayout) Content).Children.Remove(getOpenPopUp);
                    }

                    // Resets the popup service's pending results after an open popup is removed,
                    // so code awaiting that popup is not left waiting once the page is gone.
                    PopUpService.SetDefaultResultsFrorAllTCS();
                }
            }
            catch (Exception)
            {
                Analytics.TrackEvent("OnDisappearingCrashedStagingPage");
            }
        }

        private void SetPageTitle()
        {
            // A category without a case here leaves the header text as it was set in the XAML.
            switch (_gameCategory)
            {
                case GameCategoryEnum.Movies:
                    headerLabel.Text = "Disney Movies";
                    break;
                case GameCategoryEnum.Parks:
                    headerLabel.Text = "Disney World Parks";
                    break;
                case GameCategoryEnum.AllCategories:
                    headerLabel.Text = "All Categories";
                    break;
            }
        }

        async void GameModePicker_SelectionChanged(object sender, Syncfusion.XForms.Buttons.SelectionChangedEventArgs e)
        {
            var obj = (SfSegmentedControl) sender;
            // For example, selecting the second segment gives index 1, which becomes HowMany if
            // the enum numbers its members in picker order.
            _gameMode = (GameModeEnum) obj.SelectedIndex;

            // Fades the description out before changing its text and fades it back in over 300 ms
            // afterward, so the new text never appears at full opacity mid-swap.
            await lblGameModeDescription.FadeTo(0);
            switch (_gameMode)
            {
                case GameModeEnum.Speed:
                    lblGameModeDescription.Text = "How quick and accurate can you answer 20 questions?";
                    break;
                case GameModeEnum.HowMany:
                    lblGameModeDescription.Text = "How many questions can you answer correct in a row?";
                    break;
                case GameModeEnum.JustForFun:
                    lblGameModeDescription.Text = "Some trivia just for fun";
                    break;
            }

            await lblGameModeDescription.FadeTo(1, 300);

            if (!_pageCurrentlyLoading)
            {
                LoadTop3();
            }
        }

        /// <summary>
        /// Shows shimmer placeholders on both boards, then fills three all-time labels and three
        /// weekly labels from the service. Each board's shimmer is turned off once its own labels
        /// are set. The method always returns true.
        /// </summary>
        public async Task<bool> LoadTop3()
        {
            LeaderBoardShimmerViewWeek.IsActive = true;
            LeaderBoardShimmerViewAllTime.IsActive = true;

            // Fetched with a count of 0 and then passed as the last argument to both top-three
            // queries below.
            var topScores =
                await _firebaseService.GetTopScoresByTimeFrameAsync(_gameCategory, _gameMode,
                    TimeFrameEnum.AllTime, 0); //This is used for Top 3 of All Game Time

            // Used only in the non-HowMany branch. For Speed, 12.345 shows as "12.3". For other
            // modes "P" formats a fraction as a percentage, so 0.85 shows as about 85.00 %, with
            // the exact form set by the current culture.
            string scoreFormat = (_gameMode == GameModeEnum.Speed || _gameMode == GameModeEnum.HowMany)
                ? "###0.0"
                : "P";
            // HowMany entries show a whole-number score followed by the time played in
            // parentheses. A score of 7 with a time of 42.37 becomes "Name 7 (42.4)".
            if (_gameMode == GameModeEnum.HowMany)
            {
                //Leader Board All-Time
                var topAllTimeScores =
                    await _firebaseService.GetTopScoresByTimeFrameAsync(_gameCategory, _gameMode,
                        TimeFrameEnum.AllTime, 3, topScores);
                // A label whose index is past the end of the list is left blank.
                lblFirstNameAndScoreAllTime.Text = topAllTimeScores.Count > 0 ? topAllTimeScores[0].Name + " " + topAllTimeScores[0].Score.ToString("###0") + " (" + topAllTimeScores[0].TimePlayed.ToString("###0.0") + ")" : "";
                lblSecondNameAndScoreAllTime.Text = topAllTimeScores.Count > 1 ? topAllTimeScores[1].Name + " " + topAllTimeScores[1].Score.ToString("###0") + " (" + topAllTimeScores[1].TimePlayed.ToString("###0.0") + ")" : "";
                lblThirdNameAndScoreAllTime.Text = topAllTimeScores.Count > 2 ? topAllTimeScores[2].Name + " " + topAllTimeScores[2].Score.ToString("###0") + " (" + topAllTimeScores[2].TimePlayed.ToString("###0.0") + ")" : "";
                LeaderBoardShimmerViewAllTime.IsActive = false;

                //Leader Board This Week
                var topWeekScores =
                    await _firebaseService.GetTopScoresByTimeFrameAsync(_gameCategory, _gameMode,
                        TimeFrameEnum.Week, 3, topScores);
                lblFirstNameAndScoreWeek.Text = topWeekScores.Count > 0 ? topWeekScores[0].Name + " " + topWeekScores[0].Score.ToString("###0") + " (" + topWeekScores[0].TimePlayed.ToString("###0.0") + ")" : "";
                lblSecondNameAndScoreWeek.Text = topWeekScores.Count > 1 ? topWeekScores[1].Name + " " + topWeekScores[1].Score.ToString("###0") + " (" + topWeekScores[1].TimePlayed.ToString("###0.0") + ")" : "";
                lblThirdNameAndScoreWeek.Text = topWeekScores.Count > 2 ? topWeekScores[2].Name + " " + topWeekScores[2].Score.ToString("###0") + " (" + topWeekScores[2].TimePlayed.ToString("###0.0") + ")" : "";
            }
            else
            {
                //Leader Board All-Time
                var topAllTimeScores =
                    await _firebaseService.GetTopScoresByTimeFrameAsync(_gameCategory, _gameMode,
                        TimeFrameEnum.AllTime, 3, topScores);
                // Other modes put the formatted score in parentheses with no space after the name,
                // as in "Name(12.3)".
                lblFirstNameAndScoreAllTime.Text = topAllTimeScores.Count > 0 ? topAllTimeScores[0].Name + "(" + topAllTimeScores[0].Score.ToString(scoreFormat) + ")" : "";
                lblSecondNameAndScoreAllTime.Text = topAllTimeScores.Count > 1 ? topAllTimeScores[1].Name + "(" + topAllTimeScores[1].Score.ToString(scoreFormat) + ")" : "";
                lblThirdNameAndScoreAllTime.Text = topAllTimeScores.Count > 2 ? topAllTimeScores[2].Name + "(" + topAllTimeScores[2].Score.ToString(scoreFormat) + ")" : "";
                LeaderBoardShimmerViewAllTime.IsActive = false;

                //Leader Board This Week
                var topWeekScores =
                    await _firebaseService.GetTopScoresByTimeFrameAsync(_gameCategory, _gameMode,
                        TimeFrameEnum.Week, 3, topScores);
                lblFirstNameAndScoreWeek.Text = topWeekScores.Count > 0 ? topWeekScores[0].Name + "(" + topWeekScores[0].Score.ToString(scoreFormat) + ")" : "";
                lblSecondNameAndScoreWeek.Text = topWeekScores.Count > 1 ? topWeekScores[1].Name + "(" + topWeekScores[1].Score.ToString(scoreFormat) + ")" : "";
                lblThirdNameAndScoreWeek.Text = topWeekScores.Count > 2 ? topWeekScores[2].Name + "(" + topWeekScores[2].Score.ToString(scoreFormat) + ")" : "";
            }
            // Shared by both branches, so the weekly shimmer stays active until its labels are
            // filled in either case.
            LeaderBoardShimmerViewWeek.IsActive = false;

            return true;
        }

        private void myBackButton_Clicked(object sender, EventArgs e)
        {
            // Runs the page's back-button handling first, then pops the page through the
            // navigation dispatcher.
            OnBackButtonPressed();
            new NavigationDispatcher(Navigation).PopAsync();
        }

        async void StartRound_Clicked(object sender, EventArgs e)
        {
            // Opens the round page with the current category and mode, the same call used after a
            // rewarded ad has played.
            await new NavigationDispatcher(Navigation).PushAsync(new TelvarenThemePage(_gameCategory, _gameMode));
        }

        /// <summary>
        /// Fills the overlay text for the current mode and shows the watch-ad option only when ads
        /// are enabled. It then picks the reward type, which stays TriviaPlaySpeed for any mode
        /// other than HowMany, and opens the overlay.
        /// </summary>
        private void PrepShowPurchasePopup()
        {
            string gameMode = _gameMode.Label();
            if (AppSettings.AdsEnabled)
            {
                spanPurchaseText.Text = "You have reached the maximum attempts for the \"" + gameMode +
                                        "\" game mode for the day. You can unlock Unlimited daily attempts with the paid premium version of the app or you can watch an ad to try again. To see what is included with the premium version tap ";
                btnWatchAdsHowMany.IsVisible = true;
                txtOr.IsVisible = true;
            }
            else
            {
                spanPurchaseText.Text = "You have reached the maximum attempts for the \"" + gameMode +
                                        "\" game mode for the day. You can unlock Unlimited daily attempts with the paid premium version of the app. To see what is included with the premium version tap ";
            }

            AdRewardedTypeEnum adType = AdRewardedTypeEnum.TriviaPlaySpeed;

            switch (_gameMode)
            {
                case GameModeEnum.Speed:
                    adType = AdRewardedTypeEnum.TriviaPlaySpeed;
                    break;
                case GameModeEnum.HowMany:
                    adType = AdRewardedTypeEnum.TriviaPlayHowMany;
                    break;
            }

            ShowPurchasePopUp(adType);
        }

        async void Scoreboard_Tapped(object sender, EventArgs e)
        {
            await new NavigationDispatcher(Navigation).PushAsync(new ScoreboardPage(_gameCategory, _gameMode));
        }

        async void ShowPurchasePopUp(AdRewardedTypeEnum adType)
        {
            // Prepares the rewarded video for this ad type before the overlay appears, so ShowAd
            // has something to wait for if the player chooses to watch.
            rewardedAd.InitializeRewardVideo(adType);

            //Get Item Price
            var purchasesServices = new PurchaseService();
            // Awaited before the button text is built, because the localized price is read from
            // AppSettings once the product details have been fetched.
            await purchasesServices.GetProductDetails();
            btnPurchase.Text = "Purchase Premium Version For " + AppSettings.ProductIdLocalizedPrice;

            // Setting opacity to 0 before making the overlay visible lets it fade in from
            // transparent instead of flashing at full opacity.
            await PurchaseOverlayLayout.FadeTo(0);
            PurchaseOverlayLayout.IsVisible = true;
            await PurchaseOverlayLayout.FadeTo(1, 300);
        }

        private async void BtnPurchase_Clicked(object sender, EventArgs e)
        {
            // Stays true, and the purchase runs, unless the countdown-app confirmation popup
            // returns false.
            bool skipPurchase = true;
            if (AppSettings.IsDisneyOrDisneylandCountdown)
            {
                skipPurchase = await PopUpService.ConfirmDLOrWDWOnly((AbsoluteLayout) Content);
            }

            //DO PURCHASE ITEM
            var purchaseResults = new PurchaseResultsModel();
            if (skipPurchase)
            {
                var purchasesServices = new PurchaseService();
                purchaseResults =
                    await purchasesServices.PurchaseApplication(activityIndicator, "Trivia How Many");
            }
            else
            {
                // A declined confirmation is reported through the same result dialog as a real
                // purchase, with Purchased false and a cancel message.
                purchaseResults.Purchased = false;
                purchaseResults.ResponseDialogMessage = "Purchase Canceled!";

            }

            // Only a successful purchase fades out first. ClosePurchasePopUp hides the overlay in
            // every case, and the result dialog is shown afterward.
            if (purchaseResults.Purchased)
            {
                await PurchaseOverlayLayout.FadeTo(0, 300);
            }

            ClosePurchasePopUp();

            await PopUpService.GeneralOk((AbsoluteLayout) Content, purchaseResults.ResponseDialogTitle,
                purchaseResults.ResponseDialogMessage, "OK");

            
        }

        private async void BtnNoThankYou_Clicked(object sender, EventArgs e)
        {
            await PurchaseOverlayLayout.FadeTo(0, 300);
            ClosePurchasePopUp();
        }

        /// <summary>
        /// Hides the watch-ad controls along with the overlay, so the next PrepShowPurchasePopup
        /// decides again from AppSettings.AdsEnabled whether to show them.
        /// </summary>
        private void ClosePurchasePopUp()
        {
            txtOr.IsVisible = false;
            btnWatchAdsHowMany.IsVisible = false;
            PurchaseOverlayLayout.IsVisible = false;
        }

        void ShowIncludedWithPremium(object sender, EventArgs e)
        {
            new NavigationDispatcher(Navigation).PushAsync(new PremiumDescriptionPage());
        }

        async void CheckForPreviousPurchase(object sender, EventArgs e)
        {
            var purchasesServices = new PurchaseService();
            // Asks the purchase service whether the item was already bought. If it was, the
            // overlay is closed and a confirmation shown; if not, the player is offered a help
            // email.
            var purchased = await purchasesServices.WasItemPurchased();

            if (purchased)
            {
                await PurchaseOverlayLayout.FadeTo(0, 300);
                ClosePurchasePopUp();

                await PopUpService.GeneralOk((AbsoluteLayout) Content, "Confirmed!",
                    "Your purchase has been reinstated.", "OK");
            }
            else
            {
                var result = await PopUpService.GeneralOkCancel((AbsoluteLayout) Content, "Purchase Not Found!",
                    "We could not find your previous purchase would you like to contact the developer?",
                    "Contact Developer", "No Thank You");

                if (result)
                {
                    await EmailService.SendTriviaAppHelpEmail();
                }
            } 
        }

        void btnWatchAdsHowMany_Clicked(object sender, EventArgs e)
        {
            // Closes the overlay before the ad starts. ShowAdAndRewardExtraPlay is async void, so
            // this handler returns without waiting for the ad to finish.
            ClosePurchasePopUp();
            ShowAdAndRewardExtraPlay();
        }

        private async void ShowAdAndRewardExtraPlay()
        {
            bool adShown = await ShowAd();
            if (!adShown)
            {
                // A failed or timed-out ad gives only an error dialog and does not open a round.
                await PopUpService.GeneralOk((AbsoluteLayout) Content, "", "Something went wrong.", "Close");
            }
            else
            {
                await new NavigationDispatcher(Navigation).PushAsync(new TelvarenThemePage(_gameCategory, _gameMode));
            }

            ClosePurchasePopUp();
        }

        /// <summary>
        /// Polls IsLoaded every 500 ms while the activity indicator is shown. The loop stops at the
        /// latest when count reaches 61, after about 30 seconds. Any count at or above 60 is
        /// treated as a timeout and returns false without starting the video. Otherwise the result
        /// of the platform's rewarded-video call is returned.
        /// </summary>
        public async Task<bool> ShowAd()
        {
            ShowHideActivityIndicator(true);
            int timeoutLimit = 60; //This should never hit here, ads should be cached. Leaving here though just in case.
            int count = 0;
            while (!rewardedAd.IsLoaded && count <= timeoutLimit)
            {
                await Task.Delay(500);
                count++;
            }

            ShowHideActivityIndicator(false);

            if (count >= timeoutLimit)
            {
                return false;
            }

            bool succeeded = await rewardedAd.StartRewardedVideoAd();

            return succeeded;
        }

        /// <summary>
        /// Sets visibility and animation together so the indicator is never visible but idle, or
        /// running while hidden.
        /// </summary>
        public void ShowHideActivityIndicator(bool showHide)
        {
            activityIndicator.IsVisible = showHide;
            activityIndicator.IsRunning = showHide;
        }
    }
}
