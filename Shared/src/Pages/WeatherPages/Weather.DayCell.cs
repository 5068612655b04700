/*
 * Builds, in code, the list cell for one day of weather. Every binding is a property-name string
 * resolved against whatever record becomes the cell's BindingContext. The cell stacks an ad frame
 * above a day frame, and the record's ShowAdForThisRecord and DontShowAdForThisRecord values
 * decide which of the two is visible. The day frame holds a grid with the date, icon and
 * temperatures on the first row and the description on the second. The third row holds an hourly
 * expander, whose content comes from CreateHourCell and whose chevron flips with the expanded
 * state.
 */
#pragma warning disable IDE1006
using Shared.CustomControls;
using Shared.Enums;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace Shared.Pages.WeatherPages {
    public partial class Weather : ContentPage {

        /// <summary>
        /// Each call builds a fresh tree of controls and a new ViewCell, so no view is shared
        /// between two cells.
        /// </summary>
        private ViewCell CreateDayCell() {
            var adFrame = new Frame {
                BackgroundColor = Color.Transparent,
                Padding = new Thickness(0),
                Content = new AdBanner {
                    AdBannerSize = AdBannerSizesEnum.LargeBanner,
                    AdBannerType = AdBannerTypesEnum.WeatherDays,
                    BackgroundColor = Color.Transparent,
                    WidthRequest = 320,
                    HeightRequest = 100
                }
            };
            // The ad frame's visibility comes only from the record. It is independent of the day
            // frame's binding further down, so both frames can be shown together or hidden
            // together if the two flags agree.
            adFrame.SetBinding(VisualElement.IsVisibleProperty, "ShowAdForThisRecord");

            // The Auto middle column takes the icon's width (38). The two Star columns split the
            // remaining width equally between the date and the temperatures. All three rows size
            // to their content.
            var dayGrid = new Grid {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start,
                ColumnSpacing = 0,
                ColumnDefinitions = {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Star }
                },
                RowDefinitions = {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto }
                }
            };

            // With no Grid.SetRow or SetColumn call, the date label sits in row 0, column 0 by
            // default.
            var dateLabel = new Label {
                TextColor = Color.Black,
                FontAttributes = FontAttributes.Bold,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(5, 0, 5, 0)
            };
            dateLabel.SetBinding(Label.TextProperty, "DateDay");
            // A dynamic resource is looked up by key and re-applied if that resource is replaced
            // later, unlike a style assigned once.
            dateLabel.SetDynamicResource(VisualElement.StyleProperty, "AutoSizeFontSmlToMcro");
            dayGrid.Children.Add(dateLabel);

            var iconImage = new Image {
                WidthRequest = 38,
                HeightRequest = 38,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetColumn(iconImage, 1);
            iconImage.SetBinding(Image.SourceProperty, "IconSource");
            dayGrid.Children.Add(iconImage);

            // EndAndExpand pushes the temperature group to the right edge of column 2.
            var temperatureStack = new StackLayout {
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(5, 0, 5, 0),
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetColumn(temperatureStack, 2);

            var lowLabel = new Label {
                TextColor = Color.Blue,
                FontAttributes = FontAttributes.Bold,
                VerticalOptions = LayoutOptions.End
            };
            lowLabel.SetBinding(Label.TextProperty, "TemperatureLow");
            lowLabel.SetDynamicResource(VisualElement.StyleProperty, "AutoSizeFontMedToSml");
            temperatureStack.Children.Add(lowLabel);

            // The fixed slash is added between the low and high labels, so the row reads low/high
            // followed by the unit image.
            var slashLabel = new Label {
                Text = "/",
                TextColor = Color.Black,
                FontAttributes = FontAttributes.Bold,
                VerticalOptions = LayoutOptions.End
            };
            slashLabel.SetDynamicResource(VisualElement.StyleProperty, "AutoSizeFontMedToSml");
            temperatureStack.Children.Add(slashLabel);

            var highLabel = new Label {
                TextColor = Color.Red,
                FontAttributes = FontAttributes.Bold,
                VerticalOptions = LayoutOptions.End
            };
            highLabel.SetBinding(Label.TextProperty, "TemperatureHigh");
            highLabel.SetDynamicResource(VisualElement.StyleProperty, "AutoSizeFontMedToSml");
            temperatureStack.Children.Add(highLabel);

            // Only the height is fixed at 13, so the unit image's width is left to the image
            // itself.
            var unitImage = new Image {
                HeightRequest = 13,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start
            };
            unitImage.SetBinding(Image.SourceProperty, "FahrenheitOrCelsiusImageSource");
            temperatureStack.Children.Add(unitImage);

            dayGrid.Children.Add(temperatureStack);

            var descriptionLabel = new Label {
                Margin = new Thickness(5)
            };
            // The description takes row 1 and spans all three columns, so it can use the full cell
            // width under the top row.
            Grid.SetRow(descriptionLabel, 1);
            Grid.SetColumnSpan(descriptionLabel, 3);
            descriptionLabel.SetDynamicResource(VisualElement.StyleProperty, "AutoSizeFontSmlToMcro");
            descriptionLabel.SetBinding(Label.TextProperty, "Description");
            dayGrid.Children.Add(descriptionLabel);

            var hoursExpander = new Expander();
            // The expander occupies row 2 across all columns and is shown only when the record's
            // ShowHoursExpander allows it.
            Grid.SetRow(hoursExpander, 2);
            Grid.SetColumnSpan(hoursExpander, 3);
            hoursExpander.SetBinding(VisualElement.IsVisibleProperty, "ShowHoursExpander");

            var headerGrid = new Grid();

            var hourlyLabel = new Label {
                Text = "Hourly",
                HorizontalOptions = LayoutOptions.Center
            };
            hourlyLabel.SetDynamicResource(VisualElement.StyleProperty, "AutoSizeFontSmlToMcro");
            headerGrid.Children.Add(hourlyLabel);

            var chevronImage = new Image {
                Source = (ImageSource)FindStaticResource("ChevronDown"),
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Start
            };
            // The binding walks up the visual tree to the nearest Expander and reads its
            // IsExpanded. While that matches "True", the setter swaps the source to ChevronUp.
            // When the condition stops matching, the setter is undone and the ChevronDown source
            // set above returns.
            var expandedTrigger = new DataTrigger(typeof(Image)) {
                Binding = new Binding("IsExpanded", source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestor, typeof(Expander))),
                Value = "True"
            };
            expandedTrigger.Setters.Add(new Setter {
                Property = Image.SourceProperty,
                Value = FindStaticResource("ChevronUp")
            });
            chevronImage.Triggers.Add(expandedTrigger);
            headerGrid.Children.Add(chevronImage);

            hoursExpander.Header = headerGrid;
            // The hourly content is produced through a DataTemplate built from CreateHourCell, not
            // handed to the expander as a ready-made view.
            hoursExpander.ContentTemplate = new DataTemplate(CreateHourCell);
            dayGrid.Children.Add(hoursExpander);

            // The bottom margin of 5 leaves a gap between one day's frame and the next cell.
            var dayFrame = new Frame {
                BackgroundColor = Color.White,
                BorderColor = Color.FromHex("#F0F0F0"),
                Padding = new Thickness(5),
                Margin = new Thickness(0, 0, 0, 5),
                HasShadow = false,
                Content = dayGrid
            };
            // The day frame uses its own flag rather than the ad flag, so the record controls each
            // frame's visibility separately.
            dayFrame.SetBinding(VisualElement.IsVisibleProperty, "DontShowAdForThisRecord");

            // Child order puts the ad frame above the day frame whenever both are visible.
            var cellStack = new StackLayout();
            cellStack.Children.Add(adFrame);
            cellStack.Children.Add(dayFrame);

            return new ViewCell { View = cellStack };
        }
	}
}
