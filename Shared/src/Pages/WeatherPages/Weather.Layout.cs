/*
 * Builds the weather page's view tree in code: a four-row grid whose header, condition frame and
 * forecast list are shown only while the view model's ShowWeatherResults is true. The top bar
 * holds the back button, the saved-address expander and the unit controls. Small holder classes
 * give the expander and the list item templates that call back into the page's own view factories.
 */
using System;
using Microsoft.AppCenter.Analytics;
using Shared.Pages.WeatherPages.ViewModels;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Expander = Xamarin.CommunityToolkit.UI.Views.Expander;

namespace Shared.Pages.WeatherPages
{
    public partial class Weather : ContentPage
    {
        // The named elements InitializeComponent creates; Weather.xaml.cs reads them.
        private Button myBackButton;
        private Picker UnitGroupPicker;
        private ListView WeatherForecastList;

        public Weather()
        {
            // Must run before anything reads the three fields above, which stay null until this
            // assigns them.
            InitializeComponent();
        }

        /// <summary>
        /// While the enclosing Expander is open, its header triggers show the spacer and close
        /// icon, turn the text black and swap in the up chevron.
        /// </summary>
        private void InitializeComponent()
        {
            object StaticResource(string key) => Application.Current.Resources[key];

            Binding ExpanderIsExpanded() =>
                new Binding("IsExpanded", source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestor, typeof(Expander)));

            NavigationPage.SetHasNavigationBar(this, false);
            BindingContext = new AddressesViewModel();

            var mainGrid = new Grid
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Star }
                }
            };

            // Header background
            var headerBackground = new StackLayout { HeightRequest = 260, Opacity = 1 };
            Grid.SetRow(headerBackground, 0);
            headerBackground.SetDynamicResource(VisualElement.BackgroundColorProperty, "SelectedAppThemeColor");
            headerBackground.SetBinding(VisualElement.IsVisibleProperty, "ShowWeatherResults");
            mainGrid.Children.Add(headerBackground);

            var blurOverlay = new Image
            {
                Source = "BlurOverlay.png",
                Aspect = Aspect.Fill,
                HeightRequest = 260,
                VerticalOptions = LayoutOptions.StartAndExpand,
                Opacity = 0.5
            };
            Grid.SetRow(blurOverlay, 0);
            blurOverlay.SetBinding(VisualElement.IsVisibleProperty, "ShowWeatherResults");
            mainGrid.Children.Add(blurOverlay);

            // Current conditions
            var currentConditions = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Margin = new Thickness(0, -20, 0, 20),
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRow(currentConditions, 0);
            currentConditions.SetBinding(VisualElement.IsVisibleProperty, "ShowWeatherResults");

            var temperatureRow = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.Center
            };

            var conditionsIcon = new Image { WidthRequest = 80, HeightRequest = 80, VerticalOptions = LayoutOptions.Center };
            conditionsIcon.SetBinding(Image.SourceProperty, "CurrentConditions.IconSource");
            temperatureRow.Children.Add(conditionsIcon);

            var temperatureLabel = new Label
            {
                TextColor = Color.White,
                FontSize = 60,
                FontAttributes = FontAttributes.Bold,
                VerticalOptions = LayoutOptions.Center
            };
            temperatureLabel.SetBinding(Label.TextProperty, "CurrentConditions.Temperature");
            temperatureRow.Children.Add(temperatureLabel);

            var unitIcon = new Image { VerticalOptions = LayoutOptions.Center };
            unitIcon.SetBinding(Image.SourceProperty, "CurrentConditions.FahrenheitOrCelsiusImageSourceW");
            temperatureRow.Children.Add(unitIcon);

            currentConditions.Children.Add(temperatureRow);

            var conditionsLabel = new Label { TextColor = Color.White, HorizontalOptions = LayoutOptions.Center };
            conditionsLabel.SetBinding(Label.TextProperty, "CurrentConditions.Conditions");
            conditionsLabel.SetDynamicResource(VisualElement.StyleProperty, "AutoSizeFontMedToSml");
            currentConditions.Children.Add(conditionsLabel);

            var dateLabel = new Label { TextColor = Color.White, FontSize = 12, HorizontalOptions = LayoutOptions.Center };
            dateLabel.SetBinding(Label.TextProperty, "CurrentConditions.DateCurrent");
            currentConditions.Children.Add(dateLabel);

            mainGrid.Children.Add(currentConditions);

            // Top bar
            var topBar = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start,
                Margin = new Thickness(10, 5),
                Padding = Device.RuntimePlatform == Device.iOS ? new Thickness(0, 30, 0, 0) : new Thickness(0)
            };
            Grid.SetRow(topBar, 0);

            myBackButton = new Button
            {
                HeightRequest = 25,
                WidthRequest = 25,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start,
                ImageSource = (ImageSource)StaticResource("BackButtonIcon")
            };
            myBackButton.Clicked += myBackButton_Clicked;
            myBackButton.BackgroundColor = Color.Transparent;
            myBackButton.SetBinding(VisualElement.IsVisibleProperty, "ShowWeatherResults");
            topBar.Children.Add(myBackButton);

            var savedAddressesExpander = new Expander();
            savedAddressesExpander.SetBinding(Expander.IsExpandedProperty, "SavedAddressesIsExpanded");
            savedAddressesExpander.Tapped += SavedAddressesExpander_Tapped;
            savedAddressesExpander.VerticalOptions = LayoutOptions.Center;
            savedAddressesExpander.HorizontalOptions = LayoutOptions.FillAndExpand;

            var expanderHeader = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            var headerSpacer = new StackLayout
            {
                WidthRequest = 25,
                HorizontalOptions = LayoutOptions.Start,
                IsVisible = false
            };
            headerSpacer.Triggers.Add(new DataTrigger(typeof(StackLayout))
            {
                Binding = ExpanderIsExpanded(),
                Value = "True",
                Setters = { new Setter { Property = VisualElement.IsVisibleProperty, Value = true } }
            });
            expanderHeader.Children.Add(headerSpacer);

            var locationRow = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };

            var locationLabel = new Label();
            locationLabel.SetBinding(Label.TextProperty, "CurrentWeatherLocationInfo.WeatherLocation.Description");
            locationLabel.TextColor = Color.White;
            locationLabel.HorizontalOptions = LayoutOptions.EndAndExpand;
            locationLabel.LineBreakMode = LineBreakMode.TailTruncation;
            locationLabel.FontAttributes = FontAttributes.Bold;
            locationLabel.SetDynamicResource(VisualElement.StyleProperty, "AutoSizeFontSmlToMcro");
            locationLabel.VerticalTextAlignment = TextAlignment.Center;
            locationLabel.HorizontalTextAlignment = TextAlignment.Center;
            locationLabel.Triggers.Add(new DataTrigger(typeof(Label))
            {
                Binding = ExpanderIsExpanded(),
                Value = "True",
                Setters = { new Setter { Property = Label.TextColorProperty, Value = Color.Black } }
            });
            locationRow.Children.Add(locationLabel);

            var chevronImage = new Image
            {
                Source = (ImageSource)StaticResource("ChevronDownW"),
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.End,
                WidthRequest = 25,
                HeightRequest = 25
            };
            chevronImage.Triggers.Add(new DataTrigger(typeof(Image))
            {
                Binding = ExpanderIsExpanded(),
                Value = "True",
                Setters = { new Setter { Property = Image.SourceProperty, Value = StaticResource("ChevronUp") } }
            });
            locationRow.Children.Add(chevronImage);

            expanderHeader.Children.Add(locationRow);

            var closeImage = new Image
            {
                Source = (ImageSource)StaticResource("CloseCircleOutlineB"),
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.End,
                WidthRequest = 25,
                HeightRequest = 25,
                IsVisible = false
            };
            closeImage.Triggers.Add(new DataTrigger(typeof(Image))
            {
                Binding = ExpanderIsExpanded(),
                Value = "True",
                Setters = { new Setter { Property = VisualElement.IsVisibleProperty, Value = true } }
            });
            expanderHeader.Children.Add(closeImage);

            savedAddressesExpander.Header = expanderHeader;

            var savedAddressesTemplate = new SavedAddressesTemplate { root = this };
            var savedAddressesDataTemplate = new DataTemplate(savedAddressesTemplate.LoadDataTemplate);
            savedAddressesTemplate.parentValues = new object[] { savedAddressesDataTemplate, savedAddressesExpander, topBar, mainGrid, this };
            savedAddressesExpander.ContentTemplate = savedAddressesDataTemplate;
            topBar.Children.Add(savedAddressesExpander);

            var unitGroupIcon = new ImageButton();
            unitGroupIcon.SetBinding(ImageButton.SourceProperty, "CurrentConditions.FahrenheitOrCelsiusImageSourceW");
            unitGroupIcon.Clicked += UnitGroupIcon_Clicked;
            unitGroupIcon.BackgroundColor = Color.Transparent;
            unitGroupIcon.CornerRadius = 10;
            unitGroupIcon.HeightRequest = 25;
            unitGroupIcon.WidthRequest = 25;
            unitGroupIcon.HorizontalOptions = LayoutOptions.End;
            unitGroupIcon.SetBinding(VisualElement.IsVisibleProperty, "ShowWeatherResults");
            topBar.Children.Add(unitGroupIcon);

            UnitGroupPicker = new Picker();
            UnitGroupPicker.SetBinding(Picker.SelectedItemProperty, "WeatherLocatioUnitGroup");
            UnitGroupPicker.TextColor = Color.White;
            UnitGroupPicker.IsVisible = false;
            UnitGroupPicker.ItemsSource = new string[] { "F", "C" };
            topBar.Children.Add(UnitGroupPicker);

            mainGrid.Children.Add(topBar);

            // Condition details
            StackLayout CreateConditionColumn(int column, string iconKey, string valuePath, string caption)
            {
                var columnLayout = new StackLayout
                {
                    Orientation = StackOrientation.Vertical,
                    Spacing = 10,
                    HorizontalOptions = LayoutOptions.CenterAndExpand
                };
                Grid.SetColumn(columnLayout, column);

                var icon = new Image { HeightRequest = 30, HorizontalOptions = LayoutOptions.Center };
                icon.SetDynamicResource(Image.SourceProperty, iconKey);
                columnLayout.Children.Add(icon);

                var texts = new StackLayout { Spacing = 7, HorizontalOptions = LayoutOptions.CenterAndExpand };

                var valueLabel = new Label { TextColor = Color.Black };
                valueLabel.SetBinding(Label.TextProperty, valuePath);
                valueLabel.SetDynamicResource(VisualElement.StyleProperty, "AutoSizeFontSmlToMcro");
                valueLabel.FontAttributes = FontAttributes.Bold;
                valueLabel.HorizontalOptions = LayoutOptions.Center;
                valueLabel.HorizontalTextAlignment = TextAlignment.Center;
                texts.Children.Add(valueLabel);

                texts.Children.Add(new Label
                {
                    Text = caption,
                    TextColor = Color.FromRgb(125, 125, 125),
                    FontSize = 11,
                    HorizontalOptions = LayoutOptions.Center
                });

                columnLayout.Children.Add(texts);
                return columnLayout;
            }

            var conditionsGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star }
                }
            };
            conditionsGrid.Children.Add(CreateConditionColumn(0, "WeatherThermometer", "CurrentConditions.FeelslikeFormatted", "Feel Like"));
            conditionsGrid.Children.Add(CreateConditionColumn(1, "WeatherHumidity", "CurrentConditions.HumidityFormatted", "Humidity"));
            conditionsGrid.Children.Add(CreateConditionColumn(2, "WeatherSunrise", "CurrentConditions.SunriseFormatted", "Sunrise"));
            conditionsGrid.Children.Add(CreateConditionColumn(3, "WeatherSunset", "CurrentConditions.SunsetFormatted", "Sunset"));
            conditionsGrid.Children.Add(CreateConditionColumn(4, "WeatherSunny", "CurrentConditions.UvIndexFormatted", "UV Index"));

            var conditionsFrame = new Frame
            {
                HasShadow = true,
                CornerRadius = 10,
                Margin = new Thickness(20, -60, 20, 20),
                Padding = new Thickness(5, 15),
                VerticalOptions = LayoutOptions.Start,
                Content = conditionsGrid
            };
            Grid.SetRow(conditionsFrame, 1);
            conditionsFrame.SetBinding(VisualElement.IsVisibleProperty, "ShowWeatherResults");
            mainGrid.Children.Add(conditionsFrame);

            // Daily forecast
            WeatherForecastList = new ListView();
            WeatherForecastList.SetBinding(ListView.ItemsSourceProperty, "DaysWeatherList");
            WeatherForecastList.HasUnevenRows = true;
            WeatherForecastList.SeparatorVisibility = SeparatorVisibility.None;
            Grid.SetRow(WeatherForecastList, 3);
            WeatherForecastList.Margin = new Thickness(20, 0);
            WeatherForecastList.VerticalOptions = LayoutOptions.FillAndExpand;
            WeatherForecastList.HorizontalOptions = LayoutOptions.FillAndExpand;
            WeatherForecastList.SetBinding(VisualElement.IsVisibleProperty, "ShowWeatherResults");
            WeatherForecastList.ItemSelected += SetSelectedToNull_ItemSelected;

            var dailyForecastTemplate = new DailyForecastTemplate { root = this };
            var dailyForecastDataTemplate = new DataTemplate(dailyForecastTemplate.LoadDataTemplate);
            dailyForecastTemplate.parentValues = new object[] { dailyForecastDataTemplate, WeatherForecastList, mainGrid, this };
            WeatherForecastList.ItemTemplate = dailyForecastDataTemplate;
            mainGrid.Children.Add(WeatherForecastList);

            Content = mainGrid;
        }

        /// <summary>
        /// Template holders for the two templates above: root is the page and parentValues the
        /// elements enclosing the template; LoadDataTemplate builds each item with the page's
        /// own factories.
        /// </summary>
        private sealed class SavedAddressesTemplate
        {
            internal object[] parentValues;
            internal Weather root;

            /// <summary>
            /// DataTemplate calls this for each view it needs, so every call gets a fresh view from
            /// the page.
            /// </summary>
            internal object LoadDataTemplate() => root.CreateLocationsView();
        }

        private sealed class DailyForecastTemplate
        {
            internal object[] parentValues;
            internal Weather root;

            internal object LoadDataTemplate() => root.CreateDayCell();
        }
    }
}
