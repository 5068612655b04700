/*
 * Builds the weather page's saved-location list. The constructor makes sure the shared database
 * holds a location list, loads it, builds the XAML layout and adjusts the navigation bar for each
 * platform. CreateSavedWeatherLocationTemplate returns a factory that makes one rounded card per
 * list item, with an icon, a tappable description and a delete button. Every binding in a card
 * resolves against that card's item, so each item must supply the description, the tap command and
 * a CanDelete flag.
 */
using Shared.CustomControls;
using Shared.Models.PostCaching;
using Shared.Models.WeatherModels.WeatherAPIModels;
using Shared.Pages.WeatherPages.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace Shared.Pages.WeatherPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Weather : ContentPage
    {
        public Weather()
        {
            // A null list is replaced by an empty one, so loading and later code always work on a
            // list rather than null.
            if (CurrentApp.RepresentativeDatabase.SavedWeatherLocations == null)
                CurrentApp.RepresentativeDatabase.SavedWeatherLocations = new System.Collections.Generic.List<WeatherLocation>();

            LoadSavedWeatherLocations();

            InitializeComponent();

            // On Android the Shell navigation bar is hidden for this page.
            if (Device.RuntimePlatform == Device.Android)
                Shell.SetNavBarIsVisible(this, false);

            if (Device.RuntimePlatform == Device.iOS)
            {
                // The custom large-title view is cleared only when the iOS large-title mode is
                // Automatic; other modes keep it.
                if (On<iOS>().LargeTitleDisplay() == LargeTitleDisplayMode.Automatic)
                {
                    LargeTitleOfficialNewsPage.LargeTitleView = null;
                }
            }
        }

        private DataTemplate CreateSavedWeatherLocationTemplate()
        {
            // The lambda runs once for each cell created, so every card gets its own controls,
            // gesture recognizer and click subscription.
            return new DataTemplate(() =>
            {
                var card = new Frame
                {
                    Padding = new Thickness(15, 5, 20, 5),
                    Margin = new Thickness(20, 10),
                    HorizontalOptions = LayoutOptions.Center,
                    CornerRadius = 20
                };
                card.SetDynamicResource(VisualElement.BackgroundColorProperty, "SelectedAppThemeColor");

                var row = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal
                };

                var locationIcon = new Image
                {
                    Source = "ic_location",
                    HeightRequest = 20,
                    WidthRequest = 20,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Start
                };
                row.Children.Add(locationIcon);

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
                // The binding is relative to the item, so the command is looked up on the item
                // itself, not on the page.
                descriptionTapped.SetBinding(TapGestureRecognizer.CommandProperty, "SavedWeatherLocation_TappedCommand2");
                // The path "." passes the whole bound item as the command parameter.
                descriptionTapped.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
                descriptionLabel.GestureRecognizers.Add(descriptionTapped);
                row.Children.Add(descriptionLabel);

                var deleteButton = new Button();
                // The button is hidden whenever the item's CanDelete is false.
                deleteButton.SetBinding(VisualElement.IsVisibleProperty, "CanDelete");
                // Clicked carries no item, so the item is placed in CommandParameter where the
                // click handler can read it from the button.
                deleteButton.SetBinding(Button.CommandParameterProperty, ".");
                deleteButton.Clicked += DeleteWeatherLocation_Clicked;
                // Page resources are tried first. Otherwise the application-wide dictionary must
                // hold the key, and the value must be an ImageSource or the cast throws.
                if (Resources != null && Resources.TryGetValue("TrashCanDeleteIcon", out var trashIcon))
                    deleteButton.ImageSource = (ImageSource)trashIcon;
                else
                    deleteButton.ImageSource = (ImageSource)Application.Current.Resources["TrashCanDeleteIcon"];
                deleteButton.VerticalOptions = LayoutOptions.Center;
                deleteButton.HorizontalOptions = LayoutOptions.End;
                deleteButton.WidthRequest = 30;
                deleteButton.HeightRequest = 30;
                deleteButton.Padding = new Thickness(0);
                deleteButton.BackgroundColor = Color.Transparent;
                row.Children.Add(deleteButton);

                card.Content = row;

                // The template yields a ViewCell, the cell type that hosts an arbitrary view such
                // as this card.
                return new ViewCell
                {
                    View = card
                };
            });
        }
    }
}
