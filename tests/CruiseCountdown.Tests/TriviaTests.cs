/*
 * Plays trivia rounds on the simulated device, reaching the trivia menu through its notification
 * from a phone whose trip date is already set. It reads the live round from TelvarenThemePage on
 * the main thread to learn which choice is right. Tests cover grading a fixed-answer round, speed
 * scoring and the scoreboard, and how questions are drawn and reset. They also cover How Many
 * ending on a miss, quitting a round, and filtering a high-score name before it is written to the
 * trivia score store. Two tests alter question state through OnMain to reach a case.
 */
using System;
using System.Linq;
using AndroidDevice;
using Shared.Enums;
using Shared.Models;
using Shared.Models.Trivia.Questions;
using Shared.Pages.TriviaPages;
using Shared.Services;
using Xunit;

namespace CruiseCountdown.Tests
{
    /// <summary>
    /// Trivia (JOBS.md §5): the NewFeatureTrivia notification opens TriviaPages.MainPage over the home page;
    /// a category opens StagingPage, Start plays a round on TelvarenThemePage, FinalGradeView grades it and
    /// saves a named score to the trivia Firebase stand-in, ScoreboardPage lists the scores.
    /// </summary>
    public class TriviaTests
    {
        /// <summary>A phone where the cruise date is already set; then the trivia notification is tapped.</summary>
        static Device StartTrivia()
        {
            var device = AppOnDevice.StartAndAnswer();

            device.Start("NotificationName=NewFeatureTrivia");
            // The notification first shows a developer message, which is closed to reach the
            // trivia menu.
            device.WaitFor("Message From The Developer");
            device.Run("tap Close");
            return device;
        }

        static Device StartRound(string category, string mode)
        {
            var device = StartTrivia();
            device.Run("tap " + category);
            device.WaitFor("> StagingPage");
            device.Run("tap " + mode);
            device.Run("tap Start");
            device.WaitFor("> TelvarenThemePage");
            return device;
        }

        /// <summary>
        /// Casts the current page, so calling this outside a round throws InvalidCastException.
        /// </summary>
        static CurrentRoundModel Round(Device device) => ((TelvarenThemePage)device.CurrentPage).CurrentRound;

        /// <summary>Taps the right choice, or a wrong one, of the question on the screen.</summary>
        static string Answer(Device device, bool right)
        {
            var question = device.OnMain(() => Round(device).CurrentQuestion);
            // The comparison trims and ignores case; when right is false, First takes the first
            // choice that does not match, so the tap is a sure miss. If no choice qualifies, First
            // throws.
            string correct = question.CorrectAnswer.Trim();
            string choice = question.Choices.Select(c => c.Name)
                .First(n => string.Equals(n.Trim(), correct, StringComparison.OrdinalIgnoreCase) == right);
            device.Screen();
            // The button is matched on the untrimmed choice name, exactly as the page shows it.
            var button = device.Items.First(i => i.Kind == "Button" && i.Text == choice);
            return device.Run("tap " + button.Number);
        }

        static string TypeName(Device device, string name)
        {
            device.Screen();
            // The name box is the first Entry on the grade screen.
            var entry = device.Items.First(i => i.Kind == "Entry");
            return device.Run("type " + entry.Number + " " + name);
        }

        [Fact]
        public void TheTriviaNotificationOpensTriviaAndAJustForFunRoundEndsInItsGrade()
        {
            var device = StartTrivia();
            string menu = device.WaitFor("Email Developer");
            Assert.Contains("> MainPage \"Trivia Fun With Friends\"", menu);
            Assert.Contains("Check For Update", menu);

            device.Run("tap Movies");
            device.WaitFor("Disney Movies");
            device.Run("tap Just For Fun");
            device.WaitFor("Some trivia just for fun");
            device.Run("tap Start");
            device.WaitFor("> TelvarenThemePage");

            for (int i = 1; i <= 20; i++)
            {
                // Fifteen right and five wrong gives 15/20, which is 0.75.
                bool right = i <= 15;
                Answer(device, right);
                device.Run("tap Submit");
                device.WaitFor(right ? "Correct!" : "Incorrect!");
                device.Run("tap " + (i < 20 ? "Next Question" : "Calculate Grade"));
            }

            string grade = device.WaitFor("You Scored");
            // The expected percent is formatted with P instead of written out, so it follows the
            // running culture.
            Assert.Contains(0.75.ToString("P"), grade);
            Assert.Contains("(15/20) Correct", grade);
            Assert.Contains("Button \"Play Again\"", grade);
            Assert.DoesNotContain("Enter Name For High Score", grade);

            device.Run("tap Return To Menu");
            device.WaitFor("> StagingPage");
        }

        [Fact]
        public void ASpeedScoreIsTheSumOfPointsLeftAndTopsTheScoreboardUnderItsName()
        {
            var device = StartRound("Movies", "Speed");

            for (int i = 1; i <= 20; i++)
            {
                Answer(device, right: i % 2 == 1);
                device.Run("tap " + (i < 20 ? "Next Question" : "Calculate Grade"));
            }

            string grade = device.WaitFor("You Scored");
            double points = device.OnMain(() => Round(device).CurrentQuestionList.Sum(q => q.Points));
            // The sum of points left over the round must pass 250 (ten right answers times 25).
            Assert.True(points > 10 * 25, points.ToString());
            // ###0.0 keeps one decimal, so for example 1234.56 is shown as 1234.6.
            Assert.Contains(points.ToString("###0.0"), grade);
            Assert.Contains("(10/20) Correct", grade);
            Assert.DoesNotContain("Play Again", grade); // a free user

            TypeName(device, "Ace Player7!");
            string named = device.WaitFor("Submit High Score");
            // Typing "Ace Player7!" leaves "Ace Player": the digit and the punctuation are dropped
            // as typed.
            Assert.Contains("Entry \"Ace Player\"", named);
            device.Run("tap Submit High Score");
            string placed = device.WaitFor("You Placed");
            Assert.Contains("Label \"1st\"", placed);

            device.Run("tap Return To Menu");
            // The menu then lists the name with the formatted score in parentheses.
            device.WaitFor("Ace Player(" + points.ToString("###0.0") + ")");
            device.Run("tap See All High Scores");
            string board = device.WaitFor("> ScoreboardPage");
            // The board row joins place, name and score with the dot separators.
            Assert.Contains("item 1: 1st    · Ace Player · " + points.ToString("###0.0"), board);

            device.Run("tap How Many");
            string howMany = device.WaitFor("#Correct (Seconds)");
            // Scores are kept per mode: the How Many board does not list the Speed score.
            Assert.DoesNotContain("Ace Player", howMany);
        }

        [Theory]
        [InlineData("Movies", 20, 0)]
        [InlineData("All Categories", 10, 10)]
        public void ARoundHasTwentyDifferentQuestionsOfItsCategory(string category, int movies, int parks)
        {
            var device = StartRound(category, "Just For Fun");
            var questions = device.OnMain(() => Round(device).CurrentQuestionList.ToList());

            // Movies gives 20 movie questions; All Categories gives 10 movie and 10 park
            // questions.
            Assert.Equal(movies, questions.Count(q => q.CategoryString == "MovieQuestions"));
            Assert.Equal(movies + parks, questions.Count);
            // Park questions share their text and differ by picture, and two movie questions share Id 90.
            Assert.Equal(questions.Count, questions.Select(q => (q.CategoryString, q.Id, q.Question)).Distinct().Count());
        }

        [Fact]
        public void ARoundTakesUnusedQuestionsFirstAndResetsTheCategoryWhenTooFewAreLeft()
        {
            var device = StartTrivia();
            var left = device.OnMain(() =>
            {
                var all = ParksQuestions.QuestionList;
                // All park questions but the first three are marked used, so too few are left for
                // a 20-question round.
                foreach (var question in all.Skip(3)) question.AlreadyUsed = true;
                return all.Take(3).Select(q => q.Id).ToList();
            });
            Assert.False(device.OnMain(() => AppSettings.UsedAllTriviaQuestionsAlready));

            device.Run("tap Parks");
            device.WaitFor("> StagingPage");
            device.Run("tap Just For Fun");
            device.Run("tap Start");
            device.WaitFor("> TelvarenThemePage");

            var round = device.OnMain(() => Round(device).CurrentQuestionList.Select(q => q.Id).ToList());
            Assert.Equal(20, round.Count);
            Assert.Equal(20, round.Distinct().Count());
            // Every one of the three unused questions is in the round; the others come after the
            // reset.
            Assert.Subset(round.ToHashSet(), left.ToHashSet());
            // The reset sets UsedAllTriviaQuestionsAlready.
            Assert.True(device.OnMain(() => AppSettings.UsedAllTriviaQuestionsAlready));
            // After the reset only the question on the screen counts as used.
            Assert.Equal(1, device.OnMain(() => ParksQuestions.QuestionList.Count(q => q.AlreadyUsed)));
        }

        [Fact]
        public void HowManyEndsAtTheFirstMissAndATimeoutIsAMiss()
        {
            var device = StartRound("Movies", "How Many");
            // The round holds the whole pool, so no "/ total" is shown.
            Assert.Equal(device.OnMain(() => MovieQuestions.QuestionList.Count), device.OnMain(() => Round(device).CurrentQuestionList.Count));
            Assert.DoesNotContain("Label \"/\"", device.Screen());
            // Two right answers come before the forced miss.
            for (int i = 0; i < 2; i++)
            {
                Answer(device, right: true);
                device.Run("tap Next Question");
            }

            // The third question's points run out on the device's timer.
            device.OnMain(() => Round(device).CurrentQuestion.Points = 0.5);
            string missed = device.WaitFor("Incorrect!", 3);
            Assert.Contains("Button \"Calculate Grade\"", missed);
            device.Run("tap Calculate Grade");

            string grade = device.WaitFor("You Scored");
            // Time played for each right answer is taken as 30 minus the points left; for example
            // 27.5 and 26 give 2.5 + 4 = 6.5, shown as "2 (6.5)".
            double timePlayed = device.OnMain(() => Round(device).CurrentQuestionList.Where(q => q.AnsweredCorrect == true).Sum(q => 30 - q.Points));
            Assert.Contains("Label \"2 (" + timePlayed.ToString("###0.0") + ")\"", grade);
            Assert.Contains("(2) Correct", grade);
            // The name entry appears even for two correct answers.
            Assert.Contains("Enter Name For High Score", grade);
            Assert.DoesNotContain("Play Again", grade); // a free user
            device.Run("tap Return To Menu");
            device.WaitFor("> StagingPage");
        }

        [Fact]
        public void BackInARoundAsksBeforeQuitting()
        {
            var device = StartRound("Movies", "Just For Fun");
            device.Run("back");
            device.WaitFor("Are you sure you want to quit the current round?");
            device.Run("tap Continue Playing");
            // Continue Playing dismisses the prompt and keeps the round on screen.
            Assert.DoesNotContain("quit the current round", device.WaitFor("> TelvarenThemePage"));

            device.Run("back");
            device.Run("tap Quit Round");
            device.WaitFor("> StagingPage");
        }

        [Theory]
        [InlineData("Crap Pilot", " pilot")]
        [InlineData("1234", "")]
        [InlineData("Shit", "")]
        public void AHighScoreNameKeepsLettersAndSpacesWithoutProfanityAndABlankNameIsNotSaved(string typed, string kept)
        {
            var device = StartRound("Movies", "How Many");
            var firebase = new FirebaseServiceTrivia();
            // The count before the round separates a new entry from scores already in the shared
            // store.
            int before = firebase.GetTopScores(GameCategoryEnum.Movies, GameModeEnum.HowMany).GetAwaiter().GetResult().Count;
            // One wrong answer ends How Many at once, so Calculate Grade comes next.
            Answer(device, right: false);
            device.Run("tap Calculate Grade");
            device.WaitFor("You Scored");

            TypeName(device, typed);
            string screen = device.Screen();
            // The entry shows the name after filtering, as given in the data row.
            Assert.Contains("Entry \"" + kept + "\"", screen);
            bool saved = kept.Trim().Length > 0;
            // A name that is blank after trimming hides Submit High Score and offers Return To
            // Menu instead.
            Assert.Equal(saved, screen.Contains("Submit High Score"));
            Assert.Equal(!saved, screen.Contains("Return To Menu"));

            if (saved) device.Run("tap Submit High Score");
            device.Run("tap Return To Menu");
            device.WaitFor("> StagingPage");
            var scores = firebase.GetTopScores(GameCategoryEnum.Movies, GameModeEnum.HowMany).GetAwaiter().GetResult();
            Assert.Equal(saved ? 1 : 0, scores.Count(s => s.Name == kept));
            // When saved there is exactly one row with the kept name and the total is up by one;
            // otherwise nothing is added.
            Assert.Equal(before + (saved ? 1 : 0), scores.Count);
        }
    }
}
