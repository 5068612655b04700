/*
 * Lets the user design a small countdown graphic, change its color, image, font, style and text
 * position through popups and expanders, and save it as a favorite along with a PNG screenshot.
 * The WidgetScreenshotModel held in BindingContext is the shared state: every handler writes its
 * choice into it, and it is replaced as a whole when defaults are applied or a favorite is loaded.
 * A boolean flag guards each popup so that taps made while one is awaited don't open a second
 * copy. Until the intro is marked complete, each appearance walks through the toolbar by
 * highlighting buttons between messages and ends by opening the favorite chooser.
 */
using ImageFromXamarinUI;
using Microsoft.AppCenter.Analytics;
using Shared.ExtentionMethods;
using Shared.FrameworkOverrides;
using Shared.Enums;
using Shared.Interfaces;
using Shared.Models;
using Shared.Pages.MainPage;
using Shared.PopUpServiceFolder;
using Shared.Services;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WidgetScreenshotPage : ContentPage
    {
        /// <summary>
        /// Each of these flags is set to true before its popup is awaited and reset afterwards, so
        /// the matching handler does nothing while that popup is showing.
        /// </summary>
        bool ColorChooserOpen = false;
        bool ImageChooserOpen = false;
        bool FavoriteChooserOpen = false;
        bool SaveMiniWidgetFavoritePopUpOpen = false;
        bool FontChooserOpen = false;
        bool IntroStepPopupOpen = false;
        /// <summary>
        /// A non-empty value makes OnAppearing insert a main page beneath this one; it is cleared
        /// after that insert so the insert happens only once.
        /// </summary>
        string RenderNotificationName = "";
        /// <summary>
        /// Typed alias of BindingContext; every assignment to BindingContext is followed by
        /// reassigning this, so handlers never write to a model the view no longer shows.
        /// </summary>
        WidgetScreenshotModel WSBindingContext;

        public bool OpenClose = true;

        public WidgetScreenshotPage(string renderNotificationName = "")
        {
            InitializeComponent();

            // Records that the user has reached this menu destination.
            MainPageMenuService.SetAlreadyVisited(MainPageMenuEnum.ShareMiniWidget, true);
            RenderNotificationName = renderNotificationName;
            BindingContext = new WidgetScreenshotModel();
            WSBindingContext = BindingContext as WidgetScreenshotModel;

            // The flag is checked and set on the freshly built model, and that model is then
            // replaced by the one SetDefaultsAndGetFirstMiniWidget returns.
            if (!WSBindingContext.WSAlreadyVisitedPage)
            {
                WSBindingContext.WSAlreadyVisitedPage = true;
                BindingContext = WidgetScreenshotService.SetDefaultsAndGetFirstMiniWidget();
                WSBindingContext = BindingContext as WidgetScreenshotModel;
            }

            // Premade widgets are set up only while the service reports that none have been added.
            if (!WidgetScreenshotService.AddedNewPremades)
            {
                WidgetScreenshotService.InitializePremadeMiniWidgets();
            }
        }

        protected override void OnAppearing()
        {
            // ShowIntroSteps is async void, so OnAppearing does not wait for it; the navigation
            // step below runs while the first intro popup is on screen.
            ShowIntroSteps();

            if (!string.IsNullOrWhiteSpace(RenderNotificationName))
            {
                if (Navigation.NavigationStack.FirstOrDefault() is not null)
                {
                    //I think if we don't do this then you end up with a blank white page and aren't able to go back to the mainpage correctly.
                    var navigationDispatcher = new NavigationDispatcher(Navigation);
                    navigationDispatcher.InsertPageBefore(new MainPageFlyout(""), Navigation.NavigationStack.First());
                    // Cleared so a later appearance, such as returning from PhotoGridPage, does
                    // not insert another main page.
                    RenderNotificationName = "";
                }
            }
        }

        /// <summary>
        /// If an intro popup is already open, this returns at once and the message is never shown,
        /// so a second concurrent run of the intro skips its messages and only toggles the
        /// highlights.
        /// </summary>
        public async Task ShowIntroStepPopupIfNotOpen(string message)
        {
            if (!IntroStepPopupOpen)
            {
                IntroStepPopupOpen = true;
                await PopUpService.GeneralOk(Content as AbsoluteLayout, "", message, "Next", TextAlignment.Center, true, true);
                IntroStepPopupOpen = false;
            }
        }

        /// <summary>
        /// Each step highlights the buttons it describes, waits for the user to dismiss the
        /// message, then removes the highlight. The completion flag is set before the favorite
        /// chooser opens, so leaving during that chooser does not repeat the intro. Leaving during
        /// any earlier step does repeat it on the next appearance.
        /// </summary>
        public async void ShowIntroSteps()
        {
            if (!WidgetScreenshotService.MiniWidgetIntroStepsComplete)
            {
                await ShowIntroStepPopupIfNotOpen("Have you ever wanted to share your excitement about how many days you have left with your friends and family?\n\nWell now we make it fun and easy with Mini Widgets....");

                ToggleImageButtonHighlight(BtnFavorites, true);
                await ShowIntroStepPopupIfNotOpen("You can select from a Premade Mini Widget by using the star icon above...");
                ToggleImageButtonHighlight(BtnFavorites, false);

                ToggleImageButtonHighlight(BtnOpenFontOptions, true);
                ToggleImageButtonHighlight(ColorOptionsButton, true);
                ToggleImageButtonHighlight(ToggleWidgetStyleOptionsExpander, true);
                ToggleImageButtonHighlight(ImageOptionsButton, true);
                await ShowIntroStepPopupIfNotOpen("Or choose one of the other icons above to customize your own Mini Widget");
                ToggleImageButtonHighlight(BtnOpenFontOptions, false);
                ToggleImageButtonHighlight(ColorOptionsButton, false);
                ToggleImageButtonHighlight(ToggleWidgetStyleOptionsExpander, false);
                ToggleImageButtonHighlight(ImageOptionsButton, false);

                ToggleImageButtonHighlight(btnShareScreenPartial, true);
                await ShowIntroStepPopupIfNotOpen("After you like the way it looks, just click the share icon above to send it to your friends or family via text, email or even social media");
                ToggleImageButtonHighlight(btnShareScreenPartial, false);

                ToggleImageButtonHighlight(BtnFavorites, true);
                await ShowIntroStepPopupIfNotOpen("You can also save your Favorite Mini Widgets and access them later by using the star icon above");
                ToggleImageButtonHighlight(BtnFavorites, false);

                await ShowIntroStepPopupIfNotOpen("Let's get you started with a Premade Mini Widget...");

                WidgetScreenshotService.MiniWidgetIntroStepsComplete = true;

                await OpenFavoriteChooser();
            }
        }

        /// <summary>
        /// Callers don't await this, so the pop-in animation runs while the next popup appears.
        /// Highlighting sets a yellow border of width 5, shrinks the button to 1% in 1 ms, then
        /// springs it back to full size over 400 ms. Clearing restores a white border of width 1
        /// without animating.
        /// </summary>
        async void ToggleImageButtonHighlight(ImageButton imageButton, bool highlight = false)
        {
            if (highlight)
            {
                imageButton.BorderColor = Color.Yellow;
                imageButton.BorderWidth = 5;
                await imageButton.ScaleTo(.01, 1, Easing.Linear);
                await imageButton.ScaleTo(1, 400, Easing.SpringIn);
            }
            else
            {
                imageButton.BorderColor = Color.White;
                imageButton.BorderWidth = 1;
            }
        }

        /// <summary>
        /// With no arguments, the file is named after the current app name text and stored in
        /// "CountdownWidgets"; ".png" is always appended. The result is whatever
        /// IFileService.SavePicture returns, which SaveMiniWidget_Clicked stores as the favorite's
        /// photo path.
        /// </summary>
        async Task<string> ScreenshotActiveMiniWidgetAndSave(string fileName = null, string fileFolderName = null)
        {
            if (string.IsNullOrWhiteSpace(fileName))
            {
                fileName = AppSettings.CurrentAppNameText;
            }

            if (string.IsNullOrWhiteSpace(fileFolderName))
            {
                fileFolderName = "CountdownWidgets";
            }
            System.IO.Stream fileSource = null;

            // Only the frame that matches the current widget type is captured. Any other type
            // leaves fileSource null, and that null is passed on to SavePicture.
            switch (WSBindingContext.WSWidgetType)
            {
                case WSWidgetTypeEnum.Frame:
                    fileSource = await WidgetShareFrame.CaptureImageAsync();
                    break;
                case WSWidgetTypeEnum.CircleImage:
                    fileSource = await WidgetShareCircleFrame.CaptureImageAsync();
                    break;
                case WSWidgetTypeEnum.CircleSolid:
                    fileSource = await WidgetShareButtonFrame.CaptureImageAsync();
                    break;
            }
            return DependencyService.Get<IFileService>().SavePicture(fileName + ".png", fileSource, fileFolderName);
        }

        /// <summary>
        /// Closes the expanders first so the color popup doesn't open over one that is expanded.
        /// The popup's return value is written into the model unchanged.
        /// </summary>
        async void ColorOptionsButton_Clicked(System.Object sender, System.EventArgs e)
        {
            await CloseAnyOptionsExpanderIfOpen();

            if (!ColorChooserOpen)
            {
                ColorChooserOpen = true;
                WSBindingContext.WSSelectedColor = await PopUpService.ChangeColorCancel((AbsoluteLayout)Content, false);
                ColorChooserOpen = false;
            }
        }
        void btnBackButtonClicked_Clicked(System.Object sender, System.EventArgs e)
        {
            // Runs on the UI thread, which the navigation pop needs.
            Device.BeginInvokeOnMainThread(async () =>
            {
                base.OnBackButtonPressed();
                await Navigation.PopAsync();
            });
        }

        private void ChangeWidgetType_Tapped(object sender, EventArgs args)
        {
            // The tapped element's parameter must be the exact name of a WSWidgetTypeEnum member;
            // Enum.Parse throws ArgumentException for any other text.
            var typeParameterText = ((TappedEventArgs)args).Parameter.ToString();
            var type = (WSWidgetTypeEnum)System.Enum.Parse(typeof(WSWidgetTypeEnum), typeParameterText);
            WSBindingContext.WSWidgetType = type;
        }

        private void ChangeWidgetType_Clicked(object sender, EventArgs args)
        {
            // Same parsing as the tap handler, but the name comes from the button's
            // CommandParameter.
            var typeParameterText = ((ImageButton)sender).CommandParameter.ToString();
            var type = (WSWidgetTypeEnum)System.Enum.Parse(typeof(WSWidgetTypeEnum), typeParameterText);
            WSBindingContext.WSWidgetType = type;
        }

        /// <summary>
        /// Each expander is collapsed in turn, and if it is still animating closed the method waits
        /// 300 ms so the next expander or popup doesn't appear over the collapse animation. Always
        /// returns true.
        /// </summary>
        public async Task<bool> CloseAnyOptionsExpanderIfOpen()
        {
            FontOptionsExpander.IsExpanded = false;
            if (FontOptionsExpander.State == Xamarin.CommunityToolkit.UI.Views.ExpandState.Collapsing)
            {
                await Task.Delay(300);
            }
            WidgetStyleOptionsExpander.IsExpanded = false;
            if (WidgetStyleOptionsExpander.State == Xamarin.CommunityToolkit.UI.Views.ExpandState.Collapsing)
            {
                await Task.Delay(300);
            }
            return true;
        }

        async void ToggleWidgetStyleOptionsExpander_Clicked(System.Object sender, System.EventArgs e)
        {
            // The state is read before the expanders are closed because closing changes it.
            // Clicking while this expander is open therefore only closes it, and clicking while it
            // is closed opens it after collapsing the other.
            var expandedStateWhenClicked = WidgetStyleOptionsExpander.IsExpanded;
            await CloseAnyOptionsExpanderIfOpen();

            if (!expandedStateWhenClicked)
            {
                WidgetStyleOptionsExpander.IsExpanded = true;
            }
        }

        async void btnOpenFontOptions_Clicked(System.Object sender, System.EventArgs e)
        {
            // Same toggle rule as the widget style expander, applied to the font options.
            var expandedStateWhenClicked = FontOptionsExpander.IsExpanded;          
            await CloseAnyOptionsExpanderIfOpen();

            if (!expandedStateWhenClicked)
            {
                FontOptionsExpander.IsExpanded = true;
            }
        }

        async void ImageOptionsButton_Clicked(System.Object sender, System.EventArgs e)
        {
            await CloseAnyOptionsExpanderIfOpen();

            // The flag stays true until the push to PhotoGridPage returns, so a second tap cannot
            // open the chooser during that navigation.
            if (!ImageChooserOpen)
            {
                ImageChooserOpen = true;
                var newSelectedImage = await PopUpService.ChooseWSImageCancel(Content as AbsoluteLayout);

                if (!string.IsNullOrWhiteSpace(newSelectedImage))
                {
                    // "AddDevicePhoto" opens the device photo grid instead of selecting an image.
                    // "BlankImageNoSelect" leaves the current image unchanged. Any other non-blank
                    // value becomes the selected image.
                    if (newSelectedImage == "AddDevicePhoto")
                    {
                        await new NavigationDispatcher(Navigation).PushAsync(new PhotoGridPage(""));
                    }
                    if (newSelectedImage != "BlankImageNoSelect" && newSelectedImage != "AddDevicePhoto")
                    {
                        WSBindingContext.WSSelectedImage = newSelectedImage;
                    }
                }
                ImageChooserOpen = false;
            }
        }
        private void BtnSelectNextTextLocation_Clicked(object sender, EventArgs e)
        {
            try
            {
                // Steps forward through TextLocationOrder and wraps: with four entries, index 3
                // goes back to 0. A location missing from the list gives IndexOf −1, which becomes
                // 0, the first entry. Any exception is reported to App Center Analytics instead of
                // being thrown.
                var textLocationCurrentIndex = WSBindingContext.TextLocationOrder.IndexOf(WSBindingContext.WSTextLocation);
                if (textLocationCurrentIndex == WSBindingContext.TextLocationOrder.Count() - 1)
                {
                    textLocationCurrentIndex = 0;
                }
                else
                {
                    textLocationCurrentIndex++;
                }

                WSBindingContext.WSTextLocation = WSBindingContext.TextLocationOrder[textLocationCurrentIndex];
            }
            catch (Exception ex)
            {
                var properties = new Dictionary<string, string>
                    {
                        { "Error ToString", ex.ToString() }
                    };
                Analytics.TrackEvent("ERROR BtnSelectNextTextLocation_Clicked", properties);
            }
        }
        private void BtnSelectPreviousTextLocation_Clicked(object sender, EventArgs e)
        {
            try
            {
                var vm = (this.BindingContext as WidgetScreenshotModel);
                // Steps backward and wraps, so index 0 goes to the last entry. A location missing
                // from the list gives −1, which becomes −2; the indexer then throws, and the catch
                // reports the exception to analytics.
                var textLocationCurrentIndex = vm.TextLocationOrder.IndexOf(vm.WSTextLocation);
                if (textLocationCurrentIndex == 0)
                {
                    textLocationCurrentIndex = vm.TextLocationOrder.Count() - 1;
                }
                else
                {
                    textLocationCurrentIndex--;
                }

                vm.WSTextLocation = vm.TextLocationOrder[textLocationCurrentIndex];
            }
            catch (Exception ex)
            {
                var properties = new Dictionary<string, string>
                    {
                        { "Error ToString", ex.ToString() }
                    };
                Analytics.TrackEvent("ERROR BtnSelectPreviousTextLocation_Clicked", properties);
            }
        }

        /// <summary>
        /// The font family is always set from the popup's result, but the label is refreshed only
        /// when that result parses as a FontNameEnum name. For any other result, the label keeps
        /// its previous text.
        /// </summary>
        async void btnChooseFont_Tapped(object sender, EventArgs e)
        {
            if (!FontChooserOpen)
            {
                FontChooserOpen = true;
                var newSelectedFont = await PopUpService.ChooseWSFontCancel(Content as AbsoluteLayout);
                WSBindingContext.WSSelectedFontFamily = newSelectedFont;

                if (System.Enum.TryParse(newSelectedFont, out FontNameEnum test))
                {
                    WSBindingContext.WSSelectedFontFamilyLabel = test.Label();
                }

                FontChooserOpen = false;
            }
        }

        private void DisabledOption_Tapped(object sender, EventArgs e)
        {
            // The message appears only when the tapped layout's first child is a StackLayout that
            // is disabled.
            var widgetSizeOption = (sender as StackLayout).Children.FirstOrDefault() as StackLayout;
            if (widgetSizeOption != null && !widgetSizeOption.IsEnabled)
            {
                PopUpService.TimedMessage(Content as AbsoluteLayout, WSBindingContext.WSSelectedColor, "This option is not available for this widget style.");
            }
        }

        async void btnFavorites_Clicked(object sender, System.EventArgs e)
        {
            await OpenFavoriteChooser();
        }

        /// <summary>
        /// If the chooser is already open, the selection stays empty and nothing changes. A
        /// non-blank choice replaces the whole binding context with the saved widget that
        /// GetSavedMiniWidget returns.
        /// </summary>
        private async Task OpenFavoriteChooser()
        {
            await CloseAnyOptionsExpanderIfOpen();
            string newSelectedFavorite = "";
            if (!FavoriteChooserOpen)
            {
                FavoriteChooserOpen = true;
                newSelectedFavorite = await PopUpService.ChooseWSFavoriteCancel(Content as AbsoluteLayout);
                FavoriteChooserOpen = false;
            }

            if (!string.IsNullOrWhiteSpace(newSelectedFavorite))
            {
                BindingContext = WidgetScreenshotService.GetSavedMiniWidget(newSelectedFavorite);
                WSBindingContext = BindingContext as WidgetScreenshotModel;
            }
        }

        async void SaveMiniWidget_Clicked(object sender, System.EventArgs e)
        {
            if (!SaveMiniWidgetFavoritePopUpOpen)
            {
                SaveMiniWidgetFavoritePopUpOpen = true;
                var saveFavorite = await PopUpService.GeneralOkCancel(Content as AbsoluteLayout, "Save Mini Widget?", "Would you like to save this Mini Widget to your favorites?", "Save", "Cancel", StackOrientation.Horizontal, TextAlignment.Center);
                if (saveFavorite)
                {
                    // The current tick count serves as both the screenshot file name and the
                    // favorite id, so the two stay linked. For example, ticks 638000000000000000
                    // produce "638000000000000000.png" in "MiniWidgetPhotos".
                    var miniWidgetId = DateTime.Now.Ticks.ToString();

                    var fileFullPath = await ScreenshotActiveMiniWidgetAndSave(miniWidgetId, "MiniWidgetPhotos");
                    // The photo path and id are written into the model before it is saved, so the
                    // stored favorite records its own thumbnail.
                    WSBindingContext.WSFavoritePhotoFullFilePath = fileFullPath;

                    WSBindingContext.WSFavoriteId = miniWidgetId;
                    WidgetScreenshotService.SaveMiniWidgetFavorite(WSBindingContext);
                }
                SaveMiniWidgetFavoritePopUpOpen = false;
            }
        }
    }
}
