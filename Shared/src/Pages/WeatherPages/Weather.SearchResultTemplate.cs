/*
 * Builds the row layout for location search suggestions: a rounded, theme-colored frame holding a
 * two-row grid, with a location icon on the left spanning both rows and main and secondary text
 * stacked on the right. Both labels bind by property name to each row's binding context.
 * CreateSearchResultCell builds one row from a fresh template.
 */
using Shared.Models;
using Shared.Pages.WeatherPages.ViewModels;
using Shared.Services;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using iOSSpecific = Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace Shared.Pages.WeatherPages
{
    public partial class Weather : ContentPage
    {
        private static DataTemplate CreatePredictionTemplate()
        {
            // The factory runs once for every cell created, so each row gets its own frame, grid
            // and labels.
            return new DataTemplate(() =>
            {
                var frame = new Frame
                {
                    Margin = new Thickness(5),
                    CornerRadius = 10,
                    Padding = new Thickness(10)
                };
                // As a dynamic resource, the frame background follows later changes to
                // "SelectedAppThemeColor" instead of keeping the value it had at creation.
                frame.SetDynamicResource(VisualElement.BackgroundColorProperty, "SelectedAppThemeColor");

                var grid = new Grid
                {
                    Padding = new Thickness(0),
                    RowSpacing = 2,
                    ColumnSpacing = 15
                };
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                // The auto column fits the 20-unit icon, and the star column below gives the text
                // all remaining width.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

                var locationIcon = new Image
                {
                    Source = "ic_location",
                    HeightRequest = 20,
                    WidthRequest = 20,
                    VerticalOptions = LayoutOptions.Center
                };
                Grid.SetRow(locationIcon, 0);
                Grid.SetColumn(locationIcon, 0);
                // Spanning both rows lets the centered icon sit midway between the two text lines.
                Grid.SetRowSpan(locationIcon, 2);
                grid.Children.Add(locationIcon);

                var mainTextLabel = new Label
                {
                    LineBreakMode = LineBreakMode.MiddleTruncation,
                    TextColor = Color.White
                };
                // nameof ties the binding path to the prediction property, so a rename there
                // updates this path too.
                mainTextLabel.SetBinding(Label.TextProperty, nameof(AllCountriesInfoAutoCompletePrediction.MainText));
                Grid.SetRow(mainTextLabel, 0);
                Grid.SetColumn(mainTextLabel, 1);
                grid.Children.Add(mainTextLabel);

                var secondaryTextLabel = new Label
                {
                    LineBreakMode = LineBreakMode.MiddleTruncation,
                    TextColor = Color.AntiqueWhite
                };
                secondaryTextLabel.SetBinding(Label.TextProperty, nameof(AllCountriesInfoAutoCompletePrediction.SecondaryText));
                Grid.SetRow(secondaryTextLabel, 1);
                Grid.SetColumn(secondaryTextLabel, 1);
                grid.Children.Add(secondaryTextLabel);

                frame.Content = grid;

                // The ViewCell wrapper makes the template yield a Cell, which cell-based lists
                // require.
                return new ViewCell { View = frame };
            });
        }

        // The search result rows that CreateSearchResultsList (Weather.LocationLists.cs) asks for.
        private object CreateSearchResultCell() => CreatePredictionTemplate().CreateContent();
    }
}
