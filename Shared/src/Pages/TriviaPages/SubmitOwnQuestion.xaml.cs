/*
 * Collects a user-written trivia question on a page whose binding context is a single question
 * model, and sends it to the trivia service when it passes validation. Radio handlers set the
 * category, bound inputs fill the remaining model fields, and the submit handler builds the four
 * choices from the correct answer and three entry boxes. Validation must run after the choices are
 * built, since it reads them by index. A popup reports either the missing fields or a thank-you,
 * and only a valid form is sent and the page popped.
 */
using System;
using System.Collections.ObjectModel;
using Shared.FrameworkOverrides;
using Shared.Models;
using Shared.PopUpServiceFolder;
using Shared.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Pages.TriviaPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SubmitOwnQuestion : ContentPage
    {
        /// <summary>
        /// One model instance lives for the page's lifetime; because it is the binding context,
        /// bound inputs write straight into it.
        /// </summary>
        private QuestionModel submitOwnQuestionModel = new QuestionModel();

        public SubmitOwnQuestion()
        {
            InitializeComponent();
            BindingContext = submitOwnQuestionModel;
        }

        private void myBackButton_Clicked(object sender, EventArgs e)
        {
            OnBackButtonPressed();
            new NavigationDispatcher(Navigation).PopAsync();
        }

        private async void Submit_Clicked(object sender, EventArgs e)
        {
            // A fresh collection on every tap keeps repeated submits from stacking extra choices;
            // the correct answer always takes slot 0, so the checks in FormIsValid start at index
            // 1.
            submitOwnQuestionModel.Choices = new ObservableCollection<Choice>();
            submitOwnQuestionModel.Choices.Add(new Choice { Name = submitOwnQuestionModel.CorrectAnswer });
            submitOwnQuestionModel.Choices.Add(new Choice { Name = entryChoice2.Text });
            submitOwnQuestionModel.Choices.Add(new Choice { Name = entryChoice3.Text });
            submitOwnQuestionModel.Choices.Add(new Choice { Name = entryChoice4.Text });

            // Sending and closing happen only once the validation popup has been awaited and the
            // result is true.
            if(await FormIsValid() == true)
            {
                FirebaseServiceTrivia firebaseServiceTrivia = new FirebaseServiceTrivia();
                firebaseServiceTrivia.AddNewUserTriviaQuestion(submitOwnQuestionModel);
                await new NavigationDispatcher(Navigation).PopAsync();
            }
        }

        private async System.Threading.Tasks.Task<bool> FormIsValid()
        {
            // Each failed check appends one line, so a form missing both category and question
            // shows two lines in one popup.
            string errorString = "";            
            if(string.IsNullOrWhiteSpace(submitOwnQuestionModel.CategoryString))
            {
                 errorString += "Please select a category\n";
            }
            // Both flags false means no question type has been chosen.
            if(submitOwnQuestionModel.IsTueOrFalseQuestion == false && submitOwnQuestionModel.IsMutipleChoiceQuestion == false)
            {
                 errorString += "Please select a question type\n";
            }
            if(string.IsNullOrWhiteSpace(submitOwnQuestionModel.Question))
            {
                 errorString += "Please fill in a question\n";
            }
            if(string.IsNullOrWhiteSpace(submitOwnQuestionModel.CorrectAnswer))
            {
                 errorString += "Please fill in a correct answer\n";
            }
            // Extra choices are required only for multiple choice; a true-or-false question skips
            // these checks.
            if(submitOwnQuestionModel.IsMutipleChoiceQuestion == true)
            {
                if(string.IsNullOrWhiteSpace(submitOwnQuestionModel.Choices[1].Name))
                {
                     errorString += "Please fill in choice 2\n";
                }
                if(string.IsNullOrWhiteSpace(submitOwnQuestionModel.Choices[2].Name))
                {
                     errorString += "Please fill in choice 3\n";
                }
                if(string.IsNullOrWhiteSpace(submitOwnQuestionModel.Choices[3].Name))
                {
                     errorString += "Please fill in choice 4\n";
                }
            }
            
            if(!string.IsNullOrWhiteSpace(errorString))
            {
                await PopUpService.GeneralOk(Content as AbsoluteLayout, "Data Missing", errorString, "Close");
                return false;
            }
            else
            {
                await PopUpService.GeneralOk(Content as AbsoluteLayout, "Thank You", "I will be fact checking the question you entered (quick google check) and get it into the app asap\nThank you very much for your contribution,\n  Obvevia", "Close");
                return true;
            }
        }

        private void ParksRadio_Pressed(object sender, EventArgs e)
        {
            submitOwnQuestionModel.CategoryString = "Parks";
        }

        private void MoviesRadio_Pressed(object sender, EventArgs e)
        {
            submitOwnQuestionModel.CategoryString = "Movies";
        }
    }
}
