/*
 * Tracks one round of questions: the list, the current question, the mode, the category and
 * counters that back bindable labels. Each counter setter stores its value and then raises
 * PropertyChanged for the label built from it, not for the counter itself. Views should therefore
 * bind to the labels.
 */
using System.Collections.Generic;
using System.ComponentModel;

using Shared.Enums;

namespace Shared.Models
{
    public class CurrentRoundModel : INotifyPropertyChanged
    {
        #region Public Properties

        /// <summary>
        /// These are public fields, not properties, so assigning them raises no PropertyChanged,
        /// and Xamarin.Forms bindings read properties, not fields.
        /// </summary>
        public List<QuestionModel> CurrentQuestionList;

        public GameModeEnum GameMode;

        public QuestionModel CurrentQuestion;

        public GameCategoryEnum GameCategory;

        public string CorrectCountLabel
        {
            // With CorrectCount at 3 this reads "Correct (3)".
            get { return $"Correct ({CorrectCount})"; }
        }

        private int _correctCount;
        public int CorrectCount
        {
            get { return _correctCount; }
            set
            {
                _correctCount = value;
                OnPropertyChanged(nameof(CorrectCountLabel));
            }
        }

        public string IncorrectCountLabel
        {
            get { return $"Incorrect ({IncorrectCount})"; }
        }

        private int _incorrectCount;
        public int IncorrectCount
        {
            get { return _incorrectCount; }
            set
            {
                _incorrectCount = value;
                OnPropertyChanged(nameof(IncorrectCountLabel));
            }
        }


        public string QuestionsAnsweredCountLabel
        {
            // Both the answered count and the total raise this label. For example, 2 answered out
            // of 10 gives "Question (2/10)". The setters raise it even when the value has not
            // changed.
            get { return $"Question ({QuestionsAnsweredCount}/{QuestionsCount})"; }
        }

        private int _questionsAnsweredCount;
        public int QuestionsAnsweredCount
        {
            get { return _questionsAnsweredCount; }
            set
            {
                _questionsAnsweredCount = value;
                OnPropertyChanged(nameof(QuestionsAnsweredCountLabel));
            }
        }

        private int _questionsCount;
        public int QuestionsCount
        {
            get { return _questionsCount; }
            set
            {
                _questionsCount = value;
                OnPropertyChanged(nameof(QuestionsAnsweredCountLabel));
            }
        }

        #endregion  Public Properties

        #region Event Definition
        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

    }
}
