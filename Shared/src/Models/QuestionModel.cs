/*
 * Represents one trivia question with its choices, answer, clarification and a points value that
 * starts at 30. Choices, CorrectAnswer, Points and the two question-type flags raise
 * PropertyChanged when set; the other auto-properties raise nothing. Whether the question was
 * already asked is not kept on the object. It is read and written through AppSettingsService on
 * every access.
 */
using Shared.Services;
using System.Collections.ObjectModel;
using System.ComponentModel;


namespace Shared.Models
{
    public class QuestionModel: INotifyPropertyChanged
    {
        public int Id { get; set; }
        public string? Question { get; set; }
        public string? QuestionImage { get; set; }
        private ObservableCollection<Choice>? _choices;

        public ObservableCollection<Choice>? Choices
        {
            get => _choices;
            set
            {
                _choices = value;
                OnPropertyChanged("Choices");
            }
        }
        public string? _correctAnswer;
        public string? CorrectAnswer
        {
            get => _correctAnswer;
            set
            {
                _correctAnswer = value;
                OnPropertyChanged("CorrectAnswer");
            }
        }
        public string? CorrectAnswerClarification { get; set; }
        /// <summary>
        /// Nullable, so it can hold null as a third state besides true and false.
        /// </summary>
        public bool? AnsweredCorrect { get; set; }
        public string? SelectedChoice { get; set; }
       
        /// <summary>
        /// The field initializer gives each new question 30 points until Points is assigned.
        /// </summary>
        private double points = 30;

        /// <summary>
        /// The number of points player receives by answering question
        /// </summary>
        public double Points
        {
            get => points;
            set
            {
                points = value;
                OnPropertyChanged("Points");
            }
        }

        /// <summary>
        ///  This isnt used through out most of the code,used by mvvm datatemplateselector
        /// it says which DataTemplate it needs to use when creating the screen
        /// </summary>
        public string CategoryString = "";

        public string? QuestionContributedBy { get; set; }

        private bool _IsMutipleChoiceQuestion;
        public bool IsMutipleChoiceQuestion
        {
            get => _IsMutipleChoiceQuestion;
            set
            {
                _IsMutipleChoiceQuestion = value;
                OnPropertyChanged("IsMutipleChoiceQuestion");
            }
        }

        private bool _IsTueOrFalseQuestion;
        public bool IsTueOrFalseQuestion
        {
            get => _IsTueOrFalseQuestion;
            set
            {
                _IsTueOrFalseQuestion = value;
                OnPropertyChanged("IsTueOrFalseQuestion");
            }
        }


        //if question was asked, so we know whether to remove it from future asks
        public bool AlreadyUsed
        {
            get
            {
                // The key joins the prefix, CategoryString and Id, e.g. category "Movies" and Id
                // 12 give "AlreadyUsedMovies12". The same Id in different categories is therefore
                // tracked separately, and CategoryString must be set before this property is used.
                return AppSettingsService.GetBool("AlreadyUsed" + CategoryString + Id.ToString());
            }
            set
            {
                AppSettingsService.SetBool("AlreadyUsed" + CategoryString + Id.ToString(), value);
            }
        }

        public event PropertyChangedEventHandler? PropertyChanged;
        /// <summary>
        /// Takes the property name explicitly, so each setter passes its own name as a string
        /// literal.
        /// </summary>
        public void OnPropertyChanged(string property)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }
    }
}
