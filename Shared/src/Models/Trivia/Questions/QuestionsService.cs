/*
 * Picks trivia questions for a round from static per-category lists, preferring questions whose
 * AlreadyUsed flag is false and clearing every flag in a category once too few remain. Questions
 * are returned but not marked as used here. The caller must set AlreadyUsed on them for them to be
 * skipped later.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Shared.Enums;
using Shared.ExtentionMethods;

namespace Shared.Models.Trivia.Questions
{
    public class QuestionsService
    {
        public void ResetUsedQuestions(List<QuestionModel> questionsToReset)
        {
            foreach (QuestionModel question in questionsToReset)
            {
                question.AlreadyUsed = false;
            }
            // The flag is set to true on every reset, whichever category ran out.
            AppSettings.UsedAllTriviaQuestionsAlready = true;
        }

        public List<QuestionModel> GetUnusedQuestions(List<QuestionModel> categoryQuestions, int howMany)
        {
            List<QuestionModel> returnQuestions = new List<QuestionModel>();
            categoryQuestions.ShuffleList();

            returnQuestions = categoryQuestions.Where(w => w.AlreadyUsed == false).ToList();

            if (returnQuestions.Count >= howMany)
            {
                returnQuestions.ShuffleList();
                returnQuestions = returnQuestions.Take(howMany).ToList();
            }
            else
            {
                // For example, with 10 questions, 3 of them unused, and howMany 5, the 3 stay
                // first, all 10 flags are cleared, and 2 of the other 7 are appended. If the
                // category holds fewer than howMany questions in total, the result is shorter.
                ResetUsedQuestions(categoryQuestions);
                categoryQuestions.ShuffleList();
                returnQuestions.AddRange(categoryQuestions.Where(w => w.AlreadyUsed == false && !returnQuestions.Contains(w)).Take(howMany - returnQuestions.Count));
            }

            return returnQuestions;
        }

        public List<QuestionModel> GetNewRoundQuestions(GameCategoryEnum gameCategory, int howMany)
        {
            List<QuestionModel> returnQuestions = new List<QuestionModel>();

            switch (gameCategory)
            {

                case GameCategoryEnum.Parks:
                    {
                        returnQuestions = GetUnusedQuestions(ParksQuestions.QuestionList, howMany);
                        break;
                    }
                case GameCategoryEnum.Movies:
                    {
                        returnQuestions = GetUnusedQuestions(MovieQuestions.QuestionList, howMany);
                        break;
                    }
                case GameCategoryEnum.AllCategories:
                    {
                        List<QuestionModel> selectedQuestion = new List<QuestionModel>();
                        // Halving uses integer division, so howMany 5 yields 2 parks and 2 movie
                        // questions, 4 in all. Any category the switch does not handle returns an
                        // empty list.
                        selectedQuestion.AddRange(GetUnusedQuestions(ParksQuestions.QuestionList, howMany / 2));
                        selectedQuestion.AddRange(GetUnusedQuestions(MovieQuestions.QuestionList, howMany / 2));
                        selectedQuestion.ShuffleList();
                        returnQuestions = selectedQuestion;
                        break;
                    }
            }

            return returnQuestions;
        }
    }
}
