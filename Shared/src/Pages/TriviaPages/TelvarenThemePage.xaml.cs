/*
 * Runs one trivia round on a single page: it fetches questions for the chosen category and mode,
 * shows them one at a time, grades each choice through popups, and ends with a final grade that
 * either restarts the round or leaves the page. CurrentRound and CurrentQuestionIndex hold all
 * round state, and every method reads or writes them. The JustForFun mode grades a choice when
 * submit is pressed. Speed and HowMany grade a choice at once and run a 100 ms timer that drains
 * the current question's points. LoadNextQuestion starts each question, and
 * CorrectWrongPopupClosing either advances the index or calls ShowFinalGrade.
 */
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Shared.Enums;
using Shared.ExtentionMethods;
using Shared.FrameworkOverrides;
using Shared.Models;
using Shared.Models.Trivia.Questions;
using Shared.PopUpServiceFolder;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Pages.TriviaPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TelvarenThemePage : ContentPage
    {
        /// <summary>
        /// Holds the mode, category, question list, current question and the correct, incorrect and
        /// answered tallies for the running round.
        /// </summary>
        public CurrentRoundModel CurrentRound = new CurrentRoundModel();

        /// <summary>
        /// Position in CurrentQuestionList. It is advanced only after a grading popup closes, and
        /// it is reset to 0 once the final grade popup returns.
        /// </summary>
        public int CurrentQuestionIndex;

        /// <summary>
        /// True from construction until the first OnAppearing finishes, so only the first
        /// appearance loads a question.
        /// </summary>
        bool PageLoading;
        /// <summary>
        /// Read on every timer tick; when it is false the countdown stops.
        /// </summary>
        bool PageVisible;
        /// <summary>
        /// Set while a countdown is active so that OnAppearing does not start a second timer for
        /// the same question.
        /// </summary>
        bool TimerRunning;
        /// <summary>
        /// With 20 questions, index 19 gives 19 &gt;= 19, which is true. An empty list gives Count
        /// - 1 = -1, so index 0 already counts as last.
        /// </summary>
        private bool LastQuestion => CurrentQuestionIndex >= CurrentRound.CurrentQuestionList.Count - 1;

        public TelvarenThemePage(GameCategoryEnum selectedGameCategory, GameModeEnum gameMode)
        {
            PageLoading = true;

            CurrentRound.GameMode = gameMode;
            CurrentRound.GameCategory = selectedGameCategory;

            var dict = new Dictionary<string, string> { { "GameMode-Category", gameMode.Label() + " - " + selectedGameCategory.Label()} };
            Analytics.TrackEvent("Start Game", dict);

            // Must run after GameMode is assigned, because the question count chosen there depends
            // on the mode.
            SetQuestionsForCategory(CurrentRound.GameCategory);

            InitializeComponent();
  
            // Compact layout: smaller fonts and 20-unit-high buttons.
            if (AppSettings.IsSmallScreen || AppSettings.ShrinkDisplay)
            {
                lblQuesText.FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
                lblCurrentQuestionNumber.FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
                lblTotalQuestionsSlash.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
                lblTotalQuestions.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
                lblQuestion.FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));

                btnChoice1.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
                btnChoice1.HeightRequest = 20;
                btnChoice1.Margin = new Thickness(0, 1);

                btnChoice2.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
                btnChoice2.HeightRequest = 20;
                btnChoice2.Margin = new Thickness(0, 1);

                btnChoice3.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
                btnChoice3.HeightRequest = 20;
                btnChoice3.Margin = new Thickness(0, 1);

                btnChoice4.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
                btnChoice4.HeightRequest = 20;
                btnChoice4.Margin = new Thickness(0, 1);

                submitButton.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
                submitButton.HeightRequest = 20;
              
            }

            headerLabel.Text = CurrentRound.GameCategory.Label();
            // QuestionsCount comes from the list actually returned, which can be shorter than the
            // count requested.
            lblTotalQuestions.Text = CurrentRound.QuestionsCount.ToString();

            // HowMany ends at the first wrong answer, so a "/ total" display would not be a real
            // target.
            if (CurrentRound.GameMode == GameModeEnum.HowMany)
            {
                lblTotalQuestionsSlash.IsVisible = false;
                lblTotalQuestions.IsVisible = false;
            }

        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            PageVisible = true;
            {
                // The progress bar only means something in the two timed modes.
                progressBar.IsVisible = (CurrentRound.GameMode == GameModeEnum.Speed || CurrentRound.GameMode == GameModeEnum.HowMany) ? true : false;
                // On the first appearance, loading the first question also starts the timer in the
                // timed modes.
                if (PageLoading)
                {
                    LoadNextQuestion();
                }
                else if (!TimerRunning && (CurrentRound.GameMode == GameModeEnum.Speed || CurrentRound.GameMode == GameModeEnum.HowMany)
                    && CurrentRound.CurrentQuestion != null && CurrentRound.CurrentQuestion.AnsweredCorrect == null
                    && string.IsNullOrWhiteSpace(CurrentRound.CurrentQuestion.SelectedChoice))
                {
                    // The page is being revisited. The tick stopped the timer when PageVisible
                    // went false, so it restarts only if the question is still unanswered and has
                    // no choice picked.
                    StartSpeedCountdownPointIndicator();
                }
                PageLoading = false;
            }
        }
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // The running tick sees this on its next pass and ends the countdown.
            PageVisible = false;
            try
            {
                // Removes any open popup and resets its pending results so awaiting code is not
                // left waiting. A failure is logged rather than thrown.
                ClosePopupAndSetTcsToDefaults();
            }
            catch (Exception e)
            {
                Analytics.TrackEvent("OnDisappearingCrashedTelvarenTheme");
                Crashes.TrackError(e);
            }
        }
        /// <summary>
        /// The popup is the child of the root AbsoluteLayout whose ClassId equals the PopUpService
        /// type name. Content is cast to AbsoluteLayout here and throughout, so the page root must
        /// be one.
        /// </summary>
        private void ClosePopupAndSetTcsToDefaults()
        {
            if (PopUpService.PopUpIsOpen)
            {
                var w = ((AbsoluteLayout)Content).Children.Where(w => w.ClassId == typeof(PopUpService).Name).FirstOrDefault();
                if (w != null)
                {
                    ((AbsoluteLayout)Content).Children.Remove(w);
                }
                // Resets the pending popup results whether or not a matching child was found.
                PopUpService.SetDefaultResultsFrorAllTCS();
            }
        }
        /// <summary>
        /// While a popup is open, this returns false and leaves the press to default handling.
        /// Otherwise it returns true at once to consume the press, and the quit confirmation runs
        /// asynchronously afterward.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            if (PopUpService.PopUpIsOpen)
            {
                return false;
            }

            Device.BeginInvokeOnMainThread(async () =>
            {
                var result = await PopUpService.ConfirmQuitRound((AbsoluteLayout)Content);
                if (result)
                {
                    // Pops only after the user confirms the quit.
                    base.OnBackButtonPressed();
                    await new NavigationDispatcher(Navigation).PopAsync();
                }
            });
            return true;
        }

        /// <summary>
        /// The on-screen back button follows the same confirm-then-pop path as the hardware button,
        /// and it does nothing while a popup is open.
        /// </summary>
        private void myBackButton_Clicked(object sender, EventArgs e)
        {
            if (PopUpService.PopUpIsOpen)
            {
                return;
            }

            Device.BeginInvokeOnMainThread(async () =>
            {
                var result = await PopUpService.ConfirmQuitRound((AbsoluteLayout)Content);
                if (result)
                {
                    base.OnBackButtonPressed();
                    await new NavigationDispatcher(Navigation).PopAsync();
                }
            });
        }

        /// <summary>
        /// Speed and JustForFun request 20 questions. HowMany requests every question in the
        /// category, and AllCategories adds the two bank sizes together. The switch reads
        /// CurrentRound.GameCategory, and both callers pass that same value as the parameter.
        /// </summary>
        public void SetQuestionsForCategory(GameCategoryEnum selectedCategory)
        {
            int numOfQuesitons = 20;
            if (CurrentRound.GameMode == GameModeEnum.HowMany)
            {
                switch (CurrentRound.GameCategory)
                {
                    case GameCategoryEnum.AllCategories:
                        numOfQuesitons = ParksQuestions.QuestionList.Count + MovieQuestions.QuestionList.Count;
                        break;
                    case GameCategoryEnum.Movies:
                        numOfQuesitons = MovieQuestions.QuestionList.Count;
                        break;
                    case GameCategoryEnum.Parks:
                        numOfQuesitons = ParksQuestions.QuestionList.Count;
                        break;
                }
            }


            CurrentRound.CurrentQuestionList = new QuestionsService().GetNewRoundQuestions(selectedCategory, numOfQuesitons);
            // Sets the total used by the labels, LastQuestion and the final grade.
            CurrentRound.QuestionsCount = CurrentRound.CurrentQuestionList.Count;
        }

        /// <summary>
        /// Throws if CurrentQuestionIndex is outside the list. Callers advance the index only while
        /// LastQuestion is false, or reset it to 0 before calling.
        /// </summary>
        public void LoadNextQuestion()
        {
            CurrentRound.CurrentQuestion = CurrentRound.CurrentQuestionList[CurrentQuestionIndex];
            lblQuestion.Text = CurrentRound.CurrentQuestion.Question;

            CurrentRound.CurrentQuestion.AlreadyUsed = true;
            // The XAML bindings now resolve against this question.
            BindingContext = CurrentRound.CurrentQuestion;

            SetImageIfOneExistsForQuestion();

            if (CurrentRound.GameMode == GameModeEnum.JustForFun)
            {
                //reset buttons
                ResetButtonsToNoneSelected();
            }
            SetupChoiceButtonsForNextQuestion();

            // The displayed number is the answered count plus one, capped at the total. With 3 of
            // 20 answered it shows 4, and with 20 answered it shows 20, not 21.
            var answeredCorrectListCount = CurrentRound.CurrentQuestionList.Where(w => w.AnsweredCorrect != null).Count() + 1;
            lblCurrentQuestionNumber.Text = answeredCorrectListCount > CurrentRound.QuestionsCount ? CurrentRound.QuestionsCount.ToString() : answeredCorrectListCount.ToString();//increment question by 1

            if (CurrentRound.GameMode == GameModeEnum.Speed || CurrentRound.GameMode == GameModeEnum.HowMany)
            {
                // The timer is started after the buttons are filled in, because the first-question
                // countdown recolors those buttons.
                StartSpeedCountdownPointIndicator();
            }
        }

        private void SetImageIfOneExistsForQuestion()
        {
            // The image is an embedded resource named from a fixed prefix, the question's image
            // name and ".jpg".
            if (!string.IsNullOrWhiteSpace(CurrentRound.CurrentQuestion.QuestionImage))
            {
                questionImage.Source = ImageSource.FromResource("Shared.Models.Trivia.Questions.Images." + CurrentRound.CurrentQuestion.QuestionImage + ".jpg");
                questionImage.IsVisible = true;
            }
            else
                questionImage.IsVisible = false;
        }

        /// <summary>
        /// async void, so callers do not wait for the countdown. Each 100 ms tick subtracts 0.1
        /// point. If a question starts at 30, as the countdown bar suggests, it runs out after
        /// about 300 ticks, or 30 seconds.
        /// </summary>
        private async void StartSpeedCountdownPointIndicator()
        {
            TimerRunning = true;
            // The 3-2-1 countdown plays only before the first answer of a round.
            // QuestionsAnsweredCount is refreshed in UpdateScorePanel.
            if (CurrentRound.QuestionsAnsweredCount == 0)
            {
                //Start3 - 2 - 1 Go countdown
                await Start321GameStarter();
            }

            Device.StartTimer(TimeSpan.FromMilliseconds(100), () =>
            {
                // A choice has been made and grading is already under way, or the page is out of
                // view, so this question's timer stops.
                if (!PageVisible || !string.IsNullOrWhiteSpace(CurrentRound.CurrentQuestion.SelectedChoice))
                {
                    TimerRunning = false;
                    return false;
                }
                else
                {
                    // Bar color bands: above 23, above 15, above 8, and 8 or below. For example,
                    // 20.0 falls in the second band.
                    if (CurrentRound.CurrentQuestion.Points > 0)
                    {
                        CurrentRound.CurrentQuestion.Points -= .1;
                        progressBar.Progress = CurrentRound.CurrentQuestion.Points;
                        progressBarLabel.Text = CurrentRound.CurrentQuestion.Points.ToString("00.0");

                        if (CurrentRound.CurrentQuestion.Points > 23)
                        {
                            progressBar.ProgressColor = Color.FromHex("#2f7ecc");
                        }
                        else if (CurrentRound.CurrentQuestion.Points > 15)
                        {
                            progressBar.ProgressColor = Color.FromHex("#00bdaf");
                        }
                        else if (CurrentRound.CurrentQuestion.Points > 8)
                        {
                            progressBar.ProgressColor = Color.FromHex("#fbb78a");
                        }
                        else
                        {
                            progressBar.ProgressColor = Color.FromHex("#e9648e");
                        }

                        // Returning false ends the timer as soon as a choice is recorded.
                        return string.IsNullOrWhiteSpace(CurrentRound.CurrentQuestion.SelectedChoice);
                    }
                    else
                    {
                        // Time has run out. Any popup is closed first, then the answer is graded.
                        // With no SelectedChoice the comparison fails, so it is scored wrong.
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            ClosePopupAndSetTcsToDefaults();
                            GradeAnswer();
                        });
                        return false;
                    }
                }
            });
        }
        /// <summary>
        /// Hides the question and choice text by making it transparent, then fades the numbers 3, 2
        /// and 1 for about 3.2 seconds in total (1200 + 1000 + 1000 ms). It then restores the
        /// colors and the image.
        /// </summary>
        private async Task Start321GameStarter()
        {
            progressBar.Progress = 30;
            progressBarLabel.Text = "30.0";
            // The first argument is the button background and the second is the text color, so
            // AliceBlue on Transparent hides the choice text.
            SetButtonTextColorAndBackgrounColor(Color.AliceBlue, Color.Transparent);
            lblQuestion.TextColor = Color.Transparent;
            questionImage.IsVisible = false;
            lblGameStartCounter.IsVisible = true;
            lblGameStartCounter.Text = "3";
            await lblGameStartCounter.FadeTo(1, 0);
            await lblGameStartCounter.FadeTo(0, 1200);
            lblGameStartCounter.Text = "2";
            await lblGameStartCounter.FadeTo(1, 0);
            await lblGameStartCounter.FadeTo(0, 1000);
            lblGameStartCounter.Text = "1";
            await lblGameStartCounter.FadeTo(1, 0);
            await lblGameStartCounter.FadeTo(0, 1000);
            lblGameStartCounter.IsVisible = false;

            SetButtonTextColorAndBackgrounColor(Color.AliceBlue, Color.FromHex("#23395d"));
            lblQuestion.TextColor = Color.FromHex("#23395d");
            if (!string.IsNullOrWhiteSpace(CurrentRound.CurrentQuestion.QuestionImage))
            {
                questionImage.IsVisible = true;
            }
        }

        /// <summary>
        /// Only buttons backed by an existing choice are recolored, which matches the buttons
        /// SetupChoiceButtonsForNextQuestion makes visible.
        /// </summary>
        private void SetButtonTextColorAndBackgrounColor(Color buttonColor, Color textColor)
        {
            if (CurrentRound.CurrentQuestion.Choices.Count >= 1)
            {
                btnChoice1.BackgroundColor = buttonColor;
                btnChoice1.TextColor = textColor;
            }
            if (CurrentRound.CurrentQuestion.Choices.Count >= 2)
            {
                btnChoice2.BackgroundColor = buttonColor;
                btnChoice2.TextColor = textColor;
            }
            if (CurrentRound.CurrentQuestion.Choices.Count >= 3)
            {
                btnChoice3.BackgroundColor = buttonColor;
                btnChoice3.TextColor = textColor;
            }
            if (CurrentRound.CurrentQuestion.Choices.Count >= 4)
            {
                btnChoice4.BackgroundColor = buttonColor;
                btnChoice4.TextColor = textColor;
            }
        }

        private void SetupChoiceButtonsForNextQuestion()
        {
            // The choices are shuffled in place on every load, so button position varies. Grading
            // compares text, not position.
            CurrentRound.CurrentQuestion.Choices.ShuffleList();
            if (CurrentRound.CurrentQuestion.Choices.Count >= 1)
            {
                btnChoice1.Text = CurrentRound.CurrentQuestion.Choices[0].Name;
                btnChoice1.IsVisible = true;
            }
            else
                btnChoice1.IsVisible = false;

            if (CurrentRound.CurrentQuestion.Choices.Count >= 2)
            {
                btnChoice2.Text = CurrentRound.CurrentQuestion.Choices[1].Name;
                btnChoice2.IsVisible = true;
            }
            else
                btnChoice2.IsVisible = false;

            if (CurrentRound.CurrentQuestion.Choices.Count >= 3)
            {
                btnChoice3.Text = CurrentRound.CurrentQuestion.Choices[2].Name;
                btnChoice3.IsVisible = true;
            }
            else
                btnChoice3.IsVisible = false;

            if (CurrentRound.CurrentQuestion.Choices.Count >= 4)
            {
                btnChoice4.Text = CurrentRound.CurrentQuestion.Choices[3].Name;
                btnChoice4.IsVisible = true;
            }
            else
                btnChoice4.IsVisible = false;

            // Submit stays invisible until a JustForFun choice fades it in.
            submitButton.FadeTo(0, 0);
        }

        private void btnSubmit_Clicked(object sender, EventArgs e)
        {
            Device.BeginInvokeOnMainThread(() => GradeAnswer());
        }

        /// <summary>
        /// Does nothing while a popup is open. The comparison trims both sides and ignores case, so
        /// " Paris " matches "paris". A null SelectedChoice never matches. A null CorrectAnswer
        /// throws, and the exception is logged.
        /// </summary>
        public void GradeAnswer()
        {
            if (PopUpService.PopUpIsOpen)
            {
                return;
            }
            try
            {
                if (CurrentRound.CurrentQuestion.CorrectAnswer.Trim().Equals(CurrentRound.CurrentQuestion?.SelectedChoice?.Trim(), StringComparison.OrdinalIgnoreCase)) //make case insensitive
                    ShowCorrectAnswerPopup();
                else
                    ShowWrongAnswerPopup();
            }
            catch (Exception e)
            {
                var dict = new Dictionary<string, string> { { "error", e.ToString() } };
                Analytics.TrackEvent("ERROR in GradeAnswer", dict);
                Crashes.TrackError(e);
            }
        }

        /// <summary>
        /// Recounted from the whole list each time, so the tallies always reflect the
        /// AnsweredCorrect flags.
        /// </summary>
        private void UpdateScorePanel()
        {
            CurrentRound.CorrectCount = CurrentRound.CurrentQuestionList.Where(w => w.AnsweredCorrect == true).Count();
            CurrentRound.IncorrectCount = CurrentRound.CurrentQuestionList.Where(w => w.AnsweredCorrect == false).Count();
            CurrentRound.QuestionsCount = CurrentRound.CurrentQuestionList.Count;
            CurrentRound.QuestionsAnsweredCount = CurrentRound.CurrentQuestionList.Where(w => w.AnsweredCorrect != null).Count();
        }

        /// <summary>
        /// Zero points means a wrong answer adds nothing to the Speed total. In HowMany a wrong
        /// answer ends the round, so the button reads "Calculate Grade".
        /// </summary>
        public async void ShowWrongAnswerPopup()
        {
            CurrentRound.CurrentQuestion.AnsweredCorrect = false;
            CurrentRound.CurrentQuestion.Points = 0;

            Device.BeginInvokeOnMainThread(async () =>
            {
                var btnText = LastQuestion || CurrentRound.GameMode == GameModeEnum.HowMany ? "Calculate Grade" : "Next Question";
                await PopUpService.WrongAnswer((AbsoluteLayout)Content, CurrentRound.CurrentQuestion, btnText);
                CorrectWrongPopupClosing();
            });
        }

        public async void ShowCorrectAnswerPopup()
        {
            try
            {
                // Points are left untouched, so the time remaining becomes this question's score.
                CurrentRound.CurrentQuestion.AnsweredCorrect = true;

                Device.BeginInvokeOnMainThread(async () =>
                {
                    await PopUpService.CorrectAnswer((AbsoluteLayout)Content, LastQuestion ? "Calculate Grade" : "Next Question", CurrentRound);
                    CorrectWrongPopupClosing();
                });
            }
            catch (Exception e)
            {
                var dict = new Dictionary<string, string> { { "error", e.ToString() } };
                Analytics.TrackEvent("ERROR in ShowCorrectAnswerPopup", dict);
                Crashes.TrackError(e);
            }
        }

        /// <summary>
        /// Runs after either grading popup returns. It resets popup results, hides submit,
        /// recounts, and then either loads the next question or finishes the round.
        /// </summary>
        private async void CorrectWrongPopupClosing()
        {
            try
            {
                PopUpService.SetDefaultResultsFrorAllTCS();
                await submitButton.FadeTo(0, 0);
                UpdateScorePanel();

                // A wrong answer in HowMany ends the round even when questions remain.
                if (!LastQuestion && !(CurrentRound.GameMode == GameModeEnum.HowMany && CurrentRound.CurrentQuestion.AnsweredCorrect == false))
                {
                    CurrentQuestionIndex += 1;
                    LoadNextQuestion();
                }
                else
                {
                    ShowFinalGrade();
                }
            }
            catch (Exception e)
            {
                var dict = new Dictionary<string, string> { { "error", e.ToString() } };
                Analytics.TrackEvent("ERROR in CorrectWrongPopupClosing", dict);
                Crashes.TrackError(e);
            }
        }

        /// <summary>
        /// Speed sums the remaining points of every question; wrong answers hold 0. HowMany scores
        /// the correct count and adds up 30 minus the points left on each correct answer:
        /// remainders of 25.0 and 18.5 give 5 + 11.5 = 16.5 missed. JustForFun scores correct /
        /// total, so 15 of 20 gives 0.75, and 0 of 0 gives NaN.
        /// </summary>
        public async void ShowFinalGrade()
        {
            try
            {
                double finalPoints = 0;
                double missedPoints = 0;
                if (CurrentRound.GameMode == GameModeEnum.Speed)
                {
                    foreach (var question in CurrentRound.CurrentQuestionList)
                    {
                        finalPoints += question.Points;
                    }
                }
                else if (CurrentRound.GameMode == GameModeEnum.HowMany)
                {
                    finalPoints = CurrentRound.CorrectCount;
                    foreach (var question in CurrentRound.CurrentQuestionList.Where(w => w.AnsweredCorrect == true))
                    {
                        missedPoints += 30 - question.Points;
                    }
                }
                else
                {
                    finalPoints = Convert.ToDouble(CurrentRound.CorrectCount) / Convert.ToDouble(CurrentRound.QuestionsCount);
                }

                var shuffleAndStartNewGame = await PopUpService.FinalGrade((AbsoluteLayout)Content, finalPoints, missedPoints, CurrentRound);
                // Reset before either branch so a restart loads from the first question.
                CurrentQuestionIndex = 0;
                if (shuffleAndStartNewGame)
                {
                    ShuffleAndRestartGame();
                }
                else
                {
                    await new NavigationDispatcher(Navigation).PopAsync();
                }
            }
            catch (Exception e)
            {
                var dict = new Dictionary<string, string> { { "error", e.ToString() }, { "log Line", "(623)" } };
                Analytics.TrackEvent("Still ERROR in ShowFinalGrade", dict);
                Crashes.TrackError(e, dict);
            }
        }

        /// <summary>
        /// Fetches a fresh list and recounts the tallies. When the recomputed answered count is
        /// zero, the 3-2-1 countdown plays again on the first question.
        /// </summary>
        public void ShuffleAndRestartGame()
        {
            var dict = new Dictionary<string, string> { { "GameMode-Category", CurrentRound.GameMode.Label() + " - " + CurrentRound.GameCategory.Label() } };
            Analytics.TrackEvent("Start Game", dict);
            SetQuestionsForCategory(CurrentRound.GameCategory);

            UpdateScorePanel();
            var answeredCorrectListCount = CurrentRound.CurrentQuestionList.Where(w => w.AnsweredCorrect != null).Count() + 1;
            lblCurrentQuestionNumber.Text = answeredCorrectListCount > CurrentRound.QuestionsCount ? CurrentRound.QuestionsCount.ToString() : answeredCorrectListCount.ToString();
            LoadNextQuestion();
        }

        private async void ChoiceSelected(object sender, EventArgs e)
        {
            // Ignored once every question is answered.
            if (CurrentRound.QuestionsAnsweredCount != CurrentRound.QuestionsCount)
            {
                ResetButtonsToNoneSelected();
                var userSelection = (Button)sender;
                // Recording the choice also stops the running timer on its next tick.
                CurrentRound.CurrentQuestion.SelectedChoice = userSelection.Text;

                if (CurrentRound.GameMode == GameModeEnum.Speed || CurrentRound.GameMode == GameModeEnum.HowMany) //score immediately
                {
                    // The timed modes grade at once, with no submit step.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        GradeAnswer();
                    });
                }
                else //just for fun mode base grading off submit button
                {
                    // JustForFun only highlights the pick and reveals submit, which leads to
                    // GradeAnswer through btnSubmit_Clicked.
                    userSelection.TextColor = Color.White;
                    userSelection.BackgroundColor = Color.DeepSkyBlue;
                    await submitButton.FadeTo(1, 200, Easing.SpringIn);
                }
            }
        }

        /// <summary>
        /// The timed modes keep their colors, so this only clears JustForFun highlighting.
        /// </summary>
        public void ResetButtonsToNoneSelected()
        {
            if (CurrentRound.GameMode == GameModeEnum.JustForFun)
            {
                SetButtonTextColorAndBackgrounColor(Color.AliceBlue, Color.FromHex("#23395d"));
            }
        }
    }
}
