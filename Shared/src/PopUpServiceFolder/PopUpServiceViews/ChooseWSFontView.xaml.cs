/*
 * Shows a pop-up list of fonts, one entry per FontNameEnum value, and reports the user's choice
 * through CloseChooseWSFontViewAction. The constructor defers building the item models to a
 * background task after a one-shot timer tick, then binds them to FontList on the main thread.
 * Tapping an item highlights its frame and passes its gesture parameter to the callback, while the
 * close button passes an empty string. ScrollFontListToSelected highlights and centers the item
 * matching the font given at construction, so it depends on the list already being bound.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Shared.Enums;
using Shared.ExtentionMethods;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;

namespace Shared.PopUpServiceFolder.PopUpServiceViews
{
    public partial class ChooseWSFontView : ContentView
    {
        /// <summary>
        /// The host must set this before the user taps or closes, since both handlers invoke it
        /// directly; it receives the chosen font value, or an empty string on close.
        /// </summary>
        public Action<string> CloseChooseWSFontViewAction { get; set; }

        private string WSSelectedFontFamily;
        /// <summary>
        /// Assigned only in ScrollFontListToSelected; FontListItem_Tapped reads it to reset that
        /// frame's border to Gainsboro.
        /// </summary>
        private View SelectedFontElement;
        private string ChosenTextColor;
        private string DaysLeft;
        public ChooseWSFontView(string daysLeft, string chosenTextColor, string wSSelectedFontFamily)
        {
            InitializeComponent();
            DaysLeft = daysLeft;
            ChosenTextColor = chosenTextColor;
            WSSelectedFontFamily = wSSelectedFontFamily;
            try
            {
                // Returning false makes the timer fire once, so the list is built a single time
                // after the constructor returns.
                Device.StartTimer(TimeSpan.FromMilliseconds(1), () =>
                {
                    Task.Factory.StartNew(async () =>
                    {
                        List<FontEnumModel> fontEnumList = new List<FontEnumModel>();
                        // Label supplies the shown text, and ToString supplies the value that a
                        // tap later returns.
                        foreach (FontNameEnum selectedThemeType in Enum.GetValues(typeof(FontNameEnum)).Cast<FontNameEnum>())
                        {
                            fontEnumList.Add(new FontEnumModel()
                            {
                                DisplayValue = selectedThemeType.Label(),
                                EnumTextValue = selectedThemeType.ToString(),
                                ChosenTextColor = ChosenTextColor,
                                DaysLeft = DaysLeft
                            });
                        }
                        
                        Xamarin.Essentials.MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            // Bound on the main thread because setting the items source creates
                            // child views.
                            BindableLayout.SetItemsSource(FontList, fontEnumList);
                        });
                    });
                    return false;
                });
            }
            catch (Exception ex)
            {
            }
        }

        private void CloseChooseWSImageView_Clicked(object sender, EventArgs e)
        {
            CloseChooseWSFontViewAction(string.Empty);
        }

        private void FontListItem_Tapped(object sender, EventArgs args)
        {
            if (SelectedFontElement != null)
            {
                ((Frame) SelectedFontElement).BorderColor = Color.Gainsboro;
            }
            ((Frame) sender).BorderColor = Color.DodgerBlue;
            string selectedFontValue = ((TappedEventArgs)args).Parameter.ToString();
            CloseChooseWSFontViewAction(selectedFontValue);
        }

        public void ScrollFontListToSelected()
        {
            try
            {
                Device.StartTimer(TimeSpan.FromMilliseconds(100), () =>
                {
                    Task.Factory.StartNew(async () =>
                    {
                        // Finds the first child whose ClassId equals the font family passed in;
                        // with no match nothing is highlighted or scrolled.
                        SelectedFontElement = FontList.Children.FirstOrDefault(w=>w.ClassId == WSSelectedFontFamily);
                        Xamarin.Essentials.MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            if (SelectedFontElement != null)
                            {
                                ((Frame)SelectedFontElement).BorderColor = Color.DodgerBlue;
                                // Centers the highlighted frame in the scroll view with animation.
                                await FontListScrollView.ScrollToAsync(SelectedFontElement, ScrollToPosition.Center, true);
                            }
                        });
                    });
                    return false;
                });
            }
            catch (Exception ex)
            {
            }
        }
    }
}
