/*
 * Builds the view for each banner menu item and handles the share-options popup. Each item view is
 * a tappable stack holding a badged icon and a name label, all bound to a BannerMenuModel; a tap
 * goes to BannerMenuItem_Tapped. ShareOptions_Clicked shows a popup, records the chosen option in
 * App Center analytics, then calls the matching share handler.
 */
using Microsoft.AppCenter.Analytics;
using Shared.Models;
using Shared.PopUpServiceFolder;
using Syncfusion.XForms.BadgeView;
using System.Collections.Generic;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Shared.Pages.MainPage;

public partial class MainPageFlyoutDetail
{
    #region Banner Menu

    /// <summary>
    /// Each read of this property builds a new DataTemplate, which calls CreateBannerMenuItemView
    /// once per item view it creates.
    /// </summary>
    DataTemplate BannerMenuItemTemplate => new DataTemplate(CreateBannerMenuItemView);

    View CreateBannerMenuItemView()
    {
        var tapGesture = new TapGestureRecognizer();
        tapGesture.Tapped += BannerMenuItem_Tapped;
        // Binding to "." passes the item's whole binding context, the model itself, as the command
        // parameter.
        tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");

        var icon = new Image { BackgroundColor = Color.Transparent };
        icon.SetBinding(Image.SourceProperty, nameof(BannerMenuModel.Icon));

        var badge = new SfBadgeView
        {
            BadgeSettings = new BadgeSetting { BadgeType = BadgeType.None, BadgePosition = BadgePosition.BottomLeft },
            Content = icon
        };
        badge.SetBinding(SfBadgeView.BadgeTextProperty, nameof(BannerMenuModel.BadgeText));

        // The negative top margin pulls the label up, closer to the icon.
        var nameLabel = new Label
        {
            HorizontalOptions = LayoutOptions.Center,
            TextColor = Color.White,
            Margin = new Thickness(0, -5, 0, 0)
        };
        nameLabel.SetBinding(Label.TextProperty, nameof(BannerMenuModel.Name));
        // A dynamic resource lets the style change when the resource is replaced at runtime.
        nameLabel.SetDynamicResource(VisualElement.StyleProperty, "AutoSizeFontSmlToMcro");

        var itemLayout = new StackLayout { VerticalOptions = LayoutOptions.End };
        itemLayout.GestureRecognizers.Add(tapGesture);
        itemLayout.Children.Add(badge);
        itemLayout.Children.Add(nameLabel);
        return itemLayout;
    }

    #endregion

    #region Button Events

    /// <summary>
    /// As async void, any exception here can't be awaited or caught by the caller.
    /// </summary>
    async void ShareOptions_Clicked()
    {
        var shareOptions = new List<string> { "Share App Download Link", "Share Mini Widget" };

        // The cast throws if the page Content isn't an AbsoluteLayout. Results are matched against
        // the same literal strings, so renaming an option means updating its case; cancel matches
        // no case and does nothing.
        var result = await PopUpService.OptionsCancel((AbsoluteLayout)Content, "Share Options", shareOptions);
        switch (result)
        {
            case "Share App Download Link":
            {
                Analytics.TrackEvent("Share Options", new Dictionary<string, string> { { "ShareOptions", "Share App Download Link" } });
                Share_Clicked();
                break;
            }
            case "Share Mini Widget":
            {
                Analytics.TrackEvent("Share Options", new Dictionary<string, string> { { "ShareOptions", "Share Mini Widget" } });
                ShareMiniWidget_Clicked();
                break;
            }
            case "Share Screenshot Of Home Page":
            {
                var file = await ScreenshotActiveMiniWidgetAndSave(null, null);
                var stringUri = new ShareFileRequest { File = new ShareFile(file) };
                stringUri.PresentationSourceBounds = DeviceInfo.Platform == DevicePlatform.iOS && DeviceInfo.Idiom == DeviceIdiom.Tablet ? new System.Drawing.Rectangle(0, 20, 0, 0) : System.Drawing.Rectangle.Empty;
                await Share.RequestAsync(stringUri);
                break;
            }
        }
    }

    #endregion
}
