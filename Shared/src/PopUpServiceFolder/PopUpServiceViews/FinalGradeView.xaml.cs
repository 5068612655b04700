/*
 * Shows a finished round's score formatted for its game mode, animates the score frame in, and
 * lets the player post a named high score before leaving. Typing in the name entry strips
 * everything but letters and spaces, and losing focus strips detected profanities; both then call
 * HideOrShowButtons, which shows either the submit button or the leave buttons. Every submit path
 * goes through AddHighScoreIfNameEntered, which posts the score, reloads all-time scores to find
 * the player's place, and sets HighScoreSubmitted so later calls post nothing. The caller must
 * assign PlayAgain and ReturnToMenu before either leave button is pressed, because they are
 * invoked without a null check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Shared.ExtentionMethods;
using Shared.Models;
using Shared.Models.Trivia;
using Shared.Services;
using Shared.Enums;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.PopUpServiceFolder.PopUpServiceViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FinalGradeView : ContentView
    {
        public Action PlayAgain;
        public Action ReturnToMenu;
        private CurrentRoundModel CurrentRound;
        public double FinalGrade;
        public double TimePlayed;
        /// <summary>
        /// Set only after a successful post; a failed post leaves it false, so a later call tries
        /// again.
        /// </summary>
        private bool HighScoreSubmitted;
        private FirebaseServiceTrivia FirebaseHelper = new FirebaseServiceTrivia();

        public FinalGradeView(double finalGrade, double timePlayed, CurrentRoundModel currentRound)
        {
            InitializeComponent();
            CurrentRound = currentRound;
            FinalGrade = finalGrade;
            TimePlayed = timePlayed;
            #region Sets final score and correct/total
            switch (CurrentRound.GameMode)
            {
                case GameModeEnum.Speed:
                    // For example, 12.345 shows as "12.3" and 0.5 as "0.5".
                    lblFinalScore.Text = finalGrade.ToString("###0.0");
                    lblCorrectTotal.Text = string.Format("({0}/{1}) Correct",CurrentRound.CorrectCount, CurrentRound.QuestionsCount);
                    // HideOrShowButtons changes btnPlayAgain only in the full app, so here it
                    // stays hidden.
                    if (AppSettings.FullApp == false) btnPlayAgain.IsVisible = false;
                break;
                case GameModeEnum.HowMany:
                    // Shows the count with the time in brackets, for example 7 and 45.26 give "7
                    // (45.3)".
                    lblFinalScore.Text = finalGrade.ToString("###0") + " (" + timePlayed.ToString("###0.0") + ")";
                    lblCorrectTotal.Text = string.Format("({0}) Correct",CurrentRound.CorrectCount);
                    if (AppSettings.FullApp == false) btnPlayAgain.IsVisible = false;
                break;
                case GameModeEnum.JustForFun:
                    // With the entry hidden its text stays blank, so AddHighScoreIfNameEntered
                    // posts nothing in this mode.
                    entryHighScoreName.IsVisible = false;
                    // The percent format multiplies by 100, so 0.75 shows as 75 percent with two
                    // decimals in the culture's style.
                    lblFinalScore.Text = finalGrade.ToString("P");
                    lblCorrectTotal.Text = string.Format("({0}/{1}) Correct",CurrentRound.CorrectCount, CurrentRound.QuestionsCount);
                break;
            }
            #endregion
            #region Animation for final score page
            // The task only queues the animation on the main thread, so the constructor returns
            // without waiting for it.
            Task animation = new Task(() => 
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    // The frame is first shrunk to a tenth and made transparent, then made
                    // visible, so it grows and fades in together over 200 ms.
                    await FinalGradeFrame.ScaleTo(.1, 1);
                    await FinalGradeFrame.FadeTo(0, 00);
                    FinalGradeFrame.IsVisible = true;
                    await Task.WhenAll(
                        FinalGradeFrame.FadeTo(1, 200, Easing.CubicIn),
                        FinalGradeFrame.ScaleTo(1, 200));
                });
            });
            animation.Start();
            #endregion
        }

        private async void btnReturnToMenu_Clicked(object sender, EventArgs e)
        {
            // Awaited so any post finishes first; its result is ignored, so navigation goes ahead
            // even if the post failed.
            await AddHighScoreIfNameEntered();
            ReturnToMenu();
        }

        private async void btnPlayAgain_Clicked(object sender, EventArgs e)
        {
            await AddHighScoreIfNameEntered();
            PlayAgain();
        }

        /// <summary>
        /// Returns false only when an exception is caught; a blank name or an earlier submit also
        /// returns true.
        /// </summary>
        public async Task<bool> AddHighScoreIfNameEntered()
        {
            try
            {
                if(!string.IsNullOrWhiteSpace(entryHighScoreName.Text) && HighScoreSubmitted == false)
                {
                    btnSubmitHighScore.IsVisible = false;
                    activityIndicator.IsRunning = true;
                    activityIndicator.IsVisible = true;
                    
                    TopBaseModel newTopScore = new TopBaseModel
                    {
                        DateTicksUtc = DateTime.UtcNow.Ticks,
                        Name = entryHighScoreName.Text,
                        Score = FinalGrade,
                        GameCategory = CurrentRound.GameCategory,
                        GameMode = CurrentRound.GameMode,
                        TimePlayed = TimePlayed
                    };

                    await FirebaseHelper.AddTopScore(newTopScore);
                    // The place is the matching entry's index in this list plus one, so index 2
                    // gives 3 before DisplayWithSuffix formats it.
                    List<TopBaseModel> topScores = await FirebaseHelper.GetTopScoresByTimeFrameAsync(newTopScore.GameCategory, newTopScore.GameMode, TimeFrameEnum.AllTime);
                    // The entry is matched by name and the exact tick stamp set above; if no entry
                    // matches, the place label is left empty.
                    TopBaseModel actualNewTopScore = topScores.FirstOrDefault(w => w.Name == newTopScore.Name && w.DateTicksUtc == newTopScore.DateTicksUtc);
                    string placeFormatted = string.Empty;
                    if (actualNewTopScore != null) { placeFormatted = (topScores.IndexOf(actualNewTopScore) + 1).DisplayWithSuffix(); }

                    activityIndicator.IsRunning = false;
                    activityIndicator.IsVisible = false;
                    entryHighScoreName.IsVisible = false;
                    lblYouScored.IsVisible = false;
                    lblFinalScore.IsVisible = false;
                    lblCorrectTotal.IsVisible = false;
                    lblCongratulations.IsVisible = true;
                    lblYouPlaced.IsVisible = true;
                    lblPlace.Text = placeFormatted;
                    lblPlace.IsVisible = true;
                    HighScoreSubmitted = true;
                    HideOrShowButtons();
                    return true;
                }
            }
            catch(Exception)
            {
                // The name entry keeps its text, so HideOrShowButtons shows the submit button
                // again for a retry.
                activityIndicator.IsRunning = false;
                activityIndicator.IsVisible = false;
                HideOrShowButtons();
                return false;
            }
            return true;
        }

        private void entryHighScoreName_Unfocused(object sender, FocusEventArgs e)
        {
            #region Profanity Cleaner
            Entry newScoreEntry = (Entry)sender;
            var profanityFilter = new ProfanityFilter.ProfanityFilter();
            // Each replace lower-cases the whole name, so any match leaves all of it lower case;
            // with no matches the text is kept as typed.
            var foundProfanities = profanityFilter.DetectAllProfanities(newScoreEntry.Text);
            string cleanText = newScoreEntry.Text;
            foreach (var profanity in foundProfanities)
            {
                cleanText = cleanText.ToLower().Replace(profanity, "");
            }
            entryHighScoreName.Text = cleanText;
            HideOrShowButtons();
            #endregion
        }

        private void entryHighScoreName_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // Blank values skip cleaning and the button update.
                if(!string.IsNullOrWhiteSpace(e.NewTextValue))
                {
                    string cleanText = e.NewTextValue;
                    foreach (var character in cleanText)
                    {
                        if(!char.IsLetter(character) && character != ' ')
                        {
                            // Removes every copy of the disallowed character, for example "Al3x!"
                            // becomes "Alx". The foreach goes on over the original string, because
                            // reassigning cleanText does not change the string being enumerated.
                            while (cleanText.IndexOf(character) >= 0)
                            {
                                cleanText = cleanText.Remove(cleanText.IndexOf(character), 1);
                            }
                        }
                    }
                    // Setting Text can raise this handler again, but the cleaned value has nothing
                    // left to remove.
                    entryHighScoreName.Text = cleanText;

                    HideOrShowButtons();
                }
            }
            catch(Exception)
            {}
        }

        private void HideOrShowButtons()
        {
            // While a non-blank name is waiting to be submitted, the leave buttons are hidden, so
            // the only way on is to submit.
            if (string.IsNullOrWhiteSpace(entryHighScoreName.Text) || HighScoreSubmitted == true)
            {
                btnSubmitHighScore.IsVisible = false;
                btnReturnToMenu.IsVisible = true;
                if (Shared.Models.AppSettings.FullApp == true)
                {
                    btnPlayAgain.IsVisible = true;
                }
            }
            else
            {
                btnSubmitHighScore.IsVisible = true;
                btnReturnToMenu.IsVisible = false;
                if (Shared.Models.AppSettings.FullApp == true)
                {
                    btnPlayAgain.IsVisible = false;
                }
            }
        }

        private async void btnSubmitHighScore_Clicked(object sender, EventArgs e)
        {
            // The result is ignored; the view stays open until a leave button is pressed.
            await AddHighScoreIfNameEntered();
        }
    }
}
