/*
 * Builds the Weather page's location-management area in code: a search entry with a busy spinner
 * heads an expander whose body lists search results, and below it a list of saved locations drawn
 * as rounded cards. Every element gets its data through bindings, by name, to properties and
 * commands of the page's binding context, so that context must expose names such as
 * AddWeatherLocationText, Places, PlaceSelected and SavedWeatherLocations. User actions go to
 * handlers in the rest of the partial class: entry completion, focus changes, item selection and
 * delete clicks. CreateLocationsView is the entry point, and the other two methods serve only as
 * data-template factories.
 */
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using iOSSpecific = Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace Shared.Pages.WeatherPages
{
    public partial class Weather : ContentPage
    {
        /// <summary>
        /// Returns a root StackLayout around a two-row grid. Row 0 has auto height and holds the
        /// search expander. Row 1 has star height and holds the saved list, so the saved list gets
        /// whatever height the search area leaves.
        /// </summary>
        private StackLayout CreateLocationsView()
        {
            var root = new StackLayout();

            var grid = new Grid { VerticalOptions = LayoutOptions.StartAndExpand };
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });

            var header = new StackLayout { Orientation = StackOrientation.Horizontal };

            var addressEntry = new Entry
            {
                Placeholder = "Enter new Zipcode or City",
                HorizontalOptions = LayoutOptions.FillAndExpand,
                ReturnType = ReturnType.Search
            };
            // Completed fires when the keyboard's Search return key is pressed. By then the
            // two-way Entry text binding has already pushed the typed text into
            // AddWeatherLocationText.
            addressEntry.Completed += AddWeatherLocation_Completed;
            addressEntry.SetBinding(Entry.TextProperty, "AddWeatherLocationText");
            addressEntry.Focused += Entry_Focused;
            addressEntry.Unfocused += Entry_Unfocused;
            header.Children.Add(addressEntry);

            var searchIndicator = new ActivityIndicator
            {
                IsRunning = true,
                WidthRequest = 20d
            };
            // The spinner runs all the time, and only its visibility changes, following
            // MySqlStatementRunning.
            searchIndicator.SetBinding(VisualElement.IsVisibleProperty, "MySqlStatementRunning");
            header.Children.Add(searchIndicator);

            // The expander's body is built from CreateSearchResultsList through ContentTemplate
            // rather than set as a fixed view. The binding context opens or closes it through
            // AddressSearchIsExpanded.
            var addressSearch = new Expander
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                Header = header,
                ContentTemplate = new DataTemplate(CreateSearchResultsList)
            };
            addressSearch.SetBinding(Expander.IsExpandedProperty, "AddressSearchIsExpanded");
            Grid.SetRow(addressSearch, 0);
            grid.Children.Add(addressSearch);

            var savedLocations = new StackLayout { Margin = new Thickness(0d, 0d, 0d, 15d) };
            // The view model can hide the whole saved section, heading included, through
            // ShowSavedAddresses.
            savedLocations.SetBinding(VisualElement.IsVisibleProperty, "ShowSavedAddresses");
            Grid.SetRow(savedLocations, 1);

            savedLocations.Children.Add(new Label
            {
                Text = "Saved Locations",
                TextDecorations = TextDecorations.Underline,
                FontAttributes = FontAttributes.Bold,
                HorizontalOptions = LayoutOptions.Center,
                TextColor = Color.Black
            });

            var savedList = new ListView
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HasUnevenRows = true,
                SeparatorVisibility = SeparatorVisibility.None,
                ItemTemplate = new DataTemplate(CreateSavedLocationCell)
            };
            savedList.SetBinding(ListView.ItemsSourceProperty, "SavedWeatherLocations");
            savedList.SetValue(iOSSpecific.ListView.SeparatorStyleProperty, iOSSpecific.SeparatorStyle.FullWidth);
            // Uses the same selection handler as the search list.
            savedList.ItemSelected += SetSelectedToNull_ItemSelected;
            savedLocations.Children.Add(savedList);

            grid.Children.Add(savedLocations);
            root.Children.Add(grid);
            return root;
        }

        /// <summary>
        /// Returns object because a DataTemplate built from a factory takes a Func&lt;object&gt;.
        /// </summary>
        private object CreateSearchResultsList()
        {
            var searchList = new ListView
            {
                StyleId = "SearchList",
                VerticalOptions = LayoutOptions.FillAndExpand,
                HasUnevenRows = true,
                SeparatorVisibility = SeparatorVisibility.None,
                ItemTemplate = new DataTemplate(CreateSearchResultCell)
            };
            // This binding is two-way, so tapping a result writes that place into PlaceSelected.
            // The ItemSelected handler subscribed below reacts to the same selection.
            searchList.SetBinding(ListView.SelectedItemProperty, "PlaceSelected", BindingMode.TwoWay);
            searchList.SetBinding(ListView.ItemsSourceProperty, "Places");
            searchList.SetValue(iOSSpecific.ListView.SeparatorStyleProperty, iOSSpecific.SeparatorStyle.FullWidth);
            searchList.ItemSelected += SetSelectedToNull_ItemSelected;
            return searchList;
        }

        /// <summary>
        /// One saved-location card, taken from CreateSavedWeatherLocationTemplate in Weather.SavedLocationTemplate.cs (that
        /// file is from another app and stays out of the build). Tapping the name runs the row's
        /// SavedWeatherLocation_TappedCommand2; the trash button shows when CanDelete.
        /// </summary>
        private ViewCell CreateSavedLocationCell()
        {
            // The background is a dynamic resource, so changing SelectedAppThemeColor recolors
            // cards that already exist.
            var card = new Frame { Padding = new Thickness(15, 5, 20, 5), Margin = new Thickness(20, 10), HorizontalOptions = LayoutOptions.Center, CornerRadius = 20 };
            card.SetDynamicResource(VisualElement.BackgroundColorProperty, "SelectedAppThemeColor");

            var row = new StackLayout { Orientation = StackOrientation.Horizontal };
            row.Children.Add(new Image { Source = "ic_location", HeightRequest = 20, WidthRequest = 20, VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.Start });

            var descriptionLabel = new Label
            {
                TextColor = Color.White,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Padding = new Thickness(10, 0),
                Margin = new Thickness(0, 0, 5, 0)
            };
            descriptionLabel.SetBinding(Label.TextProperty, "WeatherLocation.Description");
            var descriptionTapped = new TapGestureRecognizer();
            descriptionTapped.SetBinding(TapGestureRecognizer.CommandProperty, "SavedWeatherLocation_TappedCommand2");
            // "." binds the parameter to the cell's own binding context, which is the saved item
            // itself. The command above is also resolved on that item, not on the page.
            descriptionTapped.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
            descriptionLabel.GestureRecognizers.Add(descriptionTapped);
            row.Children.Add(descriptionLabel);

            var deleteButton = new Button
            {
                ImageSource = (ImageSource)FindStaticResource("TrashCanDeleteIcon"),
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.End,
                WidthRequest = 30,
                HeightRequest = 30,
                Padding = new Thickness(0),
                BackgroundColor = Color.Transparent
            };
            deleteButton.SetBinding(VisualElement.IsVisibleProperty, "CanDelete");
            // The button raises Clicked instead of running a command. CommandParameter only lets
            // the handler read this row's item from the button it receives as sender.
            deleteButton.SetBinding(Button.CommandParameterProperty, ".");
            deleteButton.Clicked += DeleteWeatherLocation_Clicked;
            row.Children.Add(deleteButton);

            card.Content = row;
            // The ListView calls this factory for each cell it creates, so every row gets its own
            // frame, gesture recognizer and button.
            return new ViewCell { View = card };
        }
    }
}
