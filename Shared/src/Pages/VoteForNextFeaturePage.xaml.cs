/*
 * Lets the user vote for the next feature, or shows the vote results or a poll-closed list
 * instead. The constructor starts ShowHideResultsOrButtonsAsync, which fetches feature progress
 * from the service and chooses one of four views by toggling layout visibility: the poll-closed
 * list, the results, the voting buttons, or an error message. The buttons and the results are both
 * built by reflecting over VoteForNewFeatureModel's property names and keeping those that parse as
 * VotingEnum members. Vote_Clicked casts the vote, sets AppSettings.VotedForNextNewFeature and
 * reruns the view chooser with the returned results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Shared.Enums;
using Shared.ExtentionMethods;
using Shared.FrameworkOverrides;
using Shared.Models;
using Shared.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace Shared.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VoteForNextFeaturePage : ContentPage
    {
        /// <summary>
        /// Kept from the constructor; when it is not blank, OnAppearing inserts a main flyout page
        /// beneath the stack's first page.
        /// </summary>
        private string RenderNotificationName = "";
        public VoteForNextFeaturePage(string renderNotificationName = "")
        {
            InitializeComponent();
            MainPageMenuService.SetAlreadyVisited(MainPageMenuEnum.VoteForNextFeature, true);
            RenderNotificationName = renderNotificationName;
            BindingContext = new AppSettingsModel();
            // For debug purposes
            if (AppSettings.DebugVoting)
            {
                // Clearing the stored flag means the voting buttons appear again on every visit
                // while DebugVoting is on.
                AppSettings.VotedForNextNewFeature = false;
            }
            // Not awaited, so the constructor returns before the fetch finishes and the layouts
            // switch later.
            ShowHideResultsOrButtonsAsync();
        }

        protected override void OnAppearing()
        {
            // Runs on every appearance, so each one with a notification name inserts another
            // flyout page.
            if (!string.IsNullOrWhiteSpace(RenderNotificationName) &&
                Navigation.NavigationStack.FirstOrDefault() != null)
            {
                var navDispatcher = new NavigationDispatcher(Navigation);
                navDispatcher.InsertPageBefore(new MainPage.MainPageFlyout(""), Navigation.NavigationStack.First());
            }
        }

        public async Task ShowHideResultsOrButtonsAsync(VoteForNewFeatureModel votingResultsViewModel = null)
        {
            // A null result is treated as a failed fetch and leads to the error message below.
            var newFeatureProgress = await new VoteForNextFeatureService().GetCurrentNewFeatureProgress();

            bool isPollClosed = false;
            if (newFeatureProgress != null)
            {
                PropertyInfo[] properties = typeof(VoteForNewFeatureModel).GetProperties();
                foreach (PropertyInfo prop in properties)
                {
                    // The poll counts as closed once any progress entry whose FeatureNameKey
                    // matches a model property has a FeatureImplementedVersion other than "". For
                    // example, an entry keyed to a model property with a version set closes the
                    // poll.
                    if (newFeatureProgress.Any(a => a.FeatureNameKey == prop.Name && a.FeatureImplementedVersion != ""))
                    {
                        isPollClosed = true;
                        break;
                    }
                }

                if (!isPollClosed)
                {
                    if (AppSettings.VotedForNextNewFeature)
                    {
                        // BuildResults is async void and not awaited, so the fade and label
                        // animations run while the results may still be loading.
                        BuildResults(votingResultsViewModel);
                        await VotingButtonsStackLayout.FadeTo(0, 250);
                        BeforeVotingStackLayout.IsVisible = false;
                        // Shrinks the label to zero over 1 ms, so the 1000 ms ScaleTo below grows
                        // it back as a pop-in.
                        await VoteSubmittedLabel.ScaleTo(0, 1);
                        ActivityIndicator.IsVisible = false;
                        AfterVotingStackLayout.IsVisible = true;
                        await VoteSubmittedLabel.ScaleTo(1, 1000);
                    }
                    else
                    {
                        BuildButtons();
                        AfterVotingStackLayout.IsVisible = false;
                        BeforeVotingStackLayout.IsVisible = true;
                    }
                }
                else
                {
                    // Sorting by DateTimeImplemented descending puts the most recently implemented
                    // feature first.
                    newFeatureProgress = newFeatureProgress.OrderByDescending(o => o.DateTimeImplemented).ToList();

                    ShowPollClosedMessage(newFeatureProgress);
                }
            }
            else
            {
                ShowMessage("Oh No! It looks like something went wrong. Please try again in a little bit.");
            }
        }

        private void BuildButtons()
        {
            var buttonModels = new List<VotingButtonModel>();
            PropertyInfo[] properties = typeof(VoteForNewFeatureModel).GetProperties();
            foreach (PropertyInfo prop in properties)
            {
                // Properties whose names are not VotingEnum members get no button. The enum name
                // becomes the CommandParameter, which Vote_Clicked parses back.
                if (Enum.TryParse(prop.Name, out VotingEnum votingNameEnum))
                {
                    buttonModels.Add(new VotingButtonModel()
                    {
                        ButtonText = votingNameEnum.Label(),
                        CommandParameterValue = votingNameEnum.ToString()
                    });
                }
            }

            BindableLayout.SetItemsSource(VotingButtonsStackLayout, buttonModels);
        }

        private async void BuildResults(VoteForNewFeatureModel votingResultsViewModel = null)
        {
            // After a vote the service's returned results arrive here, which avoids a second
            // request. On a plain visit they are fetched.
            if (votingResultsViewModel == null)
            {
                votingResultsViewModel =
                    await new VoteForNextFeatureService()
                        .GetCurrentVotingResults();
            }

            if (votingResultsViewModel != null)
            {
                List<VotingResultsViewModel> votedResults = new List<VotingResultsViewModel>();
                // Get the property information
                PropertyInfo[] properties = votingResultsViewModel.GetType().GetProperties();
                foreach (PropertyInfo prop in properties)
                {
                    // Uses the same name-to-enum filter as BuildButtons, so results and buttons
                    // cover the same features.
                    if (Enum.TryParse(prop.Name, out VotingEnum votingNameEnum))
                    {
                        votedResults.Add(new VotingResultsViewModel()
                        {
                            FeatureDescription = votingNameEnum.Label(),
                            PercentVoted = votingResultsViewModel.GetFeaturePercent(votingNameEnum)
                        });
                    }
                }

                //Sort the votedresults to the highest percent first
                votedResults = votedResults.OrderByDescending(o => o.PercentVoted).ToList();
                // Uses the local time in the "g" short date and time format, because the results
                // were just fetched or returned.
                ResultsCalculatedDateStamp.Text = $"{DateTime.Now:g}";
                BindableLayout.SetItemsSource(VotingResultsStackLayout, votedResults);
            }
            else
            {
                ShowMessage("Oh No! It looks like something went wrong. Please try again in a little bit.");
            }
        }


        private void myBackButton_Clicked(object sender, EventArgs e)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                // The return value of OnBackButtonPressed is ignored, and the page is popped with
                // animation either way.
                OnBackButtonPressed();
                var navDispatcher = new NavigationDispatcher(Navigation);
                await navDispatcher.PopAsync(true);
            });
        }

        private async void Vote_Clicked(object sender, EventArgs e)
        {
            var button = (sender as Button);

            // The parameter string comes from CommandParameterValue set in BuildButtons. A value
            // that does not parse leaves the page unchanged.
            if (Enum.TryParse(button.CommandParameter.ToString(), out VotingEnum votingResultEnum))
            {
                await VotingButtonsStackLayout.FadeTo(0, 250);
                ActivityIndicator.IsVisible = true;

                var results = await new VoteForNextFeatureService().CastVoteForFeature(votingResultEnum);
                if (results != null)
                {
                    AppSettings.VotedForNextNewFeature = true;
                    // Not awaited. Passing the results makes BuildResults skip its own fetch.
                    ShowHideResultsOrButtonsAsync(results);
                }
                else
                {
                    ShowMessage("Oh No! It looks like something went wrong. Please try again in a little bit.");
                }
            }
        }

        /// <summary>
        /// Hides the spinner and both voting layouts so that only the message frame remains
        /// visible.
        /// </summary>
        private void ShowMessage(string message)
        {
            ActivityIndicator.IsVisible = false;
            AfterVotingStackLayout.IsVisible = false;
            BeforeVotingStackLayout.IsVisible = false;
            MessageFrame.IsVisible = true;
            MessageLabel.Text = message;
        }

        /// <summary>
        /// Uses the same hiding as ShowMessage but shows the poll-closed layout, with the sorted
        /// progress entries bound as its items.
        /// </summary>
        private void ShowPollClosedMessage(List<NewFeatureProgress> newFeatureProgressList)
        {
            ActivityIndicator.IsVisible = false;
            AfterVotingStackLayout.IsVisible = false;
            BeforeVotingStackLayout.IsVisible = false;
            PollClosedMessageStackLayout.IsVisible = true;
            BindableLayout.SetItemsSource(FeatureProgressLabelsStackLayout,
                newFeatureProgressList);
        }
    }
}
