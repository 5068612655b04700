/*
 * Shows one fun fact at a time from a shuffled list. The constructor shuffles the list, shows a
 * first fact and records an analytics event, and each button event advances the shared index,
 * wrapping to the start after the last fact.
 */
using System;
using System.Collections.Generic;
using Microsoft.AppCenter.Analytics;
using Shared.ExtentionMethods;
using Shared.FrameworkOverrides;
using Shared.Models.Trivia.Facts;
using Shared.Models.Trivia.Facts.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Pages.TriviaPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FunFactsPage : ContentPage
    {
        public int CurrentFactIndex;

        public int CurrentBackgroundIndex;
        public List<string> BackgroundImages;
        public List<FunFactModel> CurrentFactList;
        FunFactModel CurrentFact;

        private bool LastFact => CurrentFactIndex >= CurrentFactList.Count - 1;
        public FunFactsPage()
        {
            InitializeComponent();
            CurrentFactList = FunFacts.Facts;

            CurrentFactList.ShuffleList();

            LoadNextFact();

            Analytics.TrackEvent("Starting Fun Facts");
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
           
        }
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            
        }

        /// <summary>
        /// Event-handler overload that forwards to the parameterless method.
        /// </summary>
        private void LoadNextFact(object sender, EventArgs e)
        {
            LoadNextFact();
        }
        public void LoadNextFact()
        {
            // The index advances before it is read, so the constructor's call moves it from 0 to
            // 1. With 5 facts, index 4 becomes 5 and wraps to 0.
            CurrentFactIndex++;
            if (CurrentFactIndex > CurrentFactList.Count - 1)
            {
                CurrentFactIndex = 0;
            }
            CurrentFact = CurrentFactList[CurrentFactIndex];
            lblFact.Text = CurrentFact.Fact;


            // The label text is set directly, while the binding context lets XAML bindings follow
            // the same fact.
            BindingContext = CurrentFact;
        }
        private void myBackButton_Clicked(object sender, EventArgs e)
        {
            OnBackButtonPressed();
            new NavigationDispatcher(Navigation).PopAsync(true);
        }
    }
}
