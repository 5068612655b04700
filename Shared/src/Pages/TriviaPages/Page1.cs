/*
 * Builds, in code, a status label above a scrolling score list, and refills both each time the
 * page appears from one awaited read by a new FirebaseServiceTrivia.
 */
using System;
using System.Linq;
using Shared.Enums;
using Shared.Services;
using Xamarin.Forms;

namespace Shared.Pages.TriviaPages
{
    /// <summary>
    /// Debug page behind the trivia "Firebase" buttons: reads the all-category Speed scores once and
    /// lists them, so the score database connection can be checked.
    /// </summary>
    public class Page1 : ContentPage
    {
        readonly Label statusLabel = new Label { Text = "Reading scores...", Margin = new Thickness(20) };
        readonly StackLayout scoresLayout = new StackLayout { Margin = new Thickness(20, 0) };

        public Page1()
        {
            Title = "Firebase";
            Content = new ScrollView
            {
                Content = new StackLayout { Children = { statusLabel, scoresLayout } }
            };
        }

        /// <summary>
        /// This is async void, so the read finishes after base.OnAppearing returns, and any
        /// exception has to be caught here because no caller awaits it.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            try
            {
                var scores = await new FirebaseServiceTrivia().GetTopScores(GameCategoryEnum.AllCategories, GameModeEnum.Speed);
                statusLabel.Text = $"{scores.Count} scores read.";
                // OnAppearing runs on every return to the page, so without this clear the rows
                // would pile up.
                scoresLayout.Children.Clear();
                // Highest first: scores 40, 75 and 60 show as 75, 60, 40.
                foreach (var score in scores.OrderByDescending(o => o.Score))
                {
                    scoresLayout.Children.Add(new Label { Text = $"{score.Name}  {score.Score}" });
                }
            }
            catch (Exception ex)
            {
                // Only the status changes on failure, so rows from an earlier successful read stay
                // on the page.
                statusLabel.Text = ex.Message;
            }
        }
    }
}
