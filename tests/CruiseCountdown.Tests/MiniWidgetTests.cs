/*
 * Drives the app on an emulated Android device through its mini widget screens and the home-screen
 * widget, then checks the outcome in settings, in the shared PNG and in the widget's log lines.
 * Most tests share one route: start with the trip ten days away, open Share Mini Widget, step
 * through the intro and take the pink premade. From there the test works the page by tapping
 * numbered screen items. TapNamed turns an x:Name into such a number, and Stored reads the saved
 * design back through a fresh WidgetScreenshotModel built on the main thread.
 */
using System;
using System.IO;
using System.Linq;
using Device = AndroidDevice.Device;
using Shared.Enums;
using Shared.Models;
using Xamarin.Forms;
using Xunit;

namespace CruiseCountdown.Tests
{
    /// <summary>
    /// The mini widget picture (WidgetScreenshotPage: intro, premades and favourites, style, colour, font and text
    /// location, share and save) and the countdown widget on the home screen (Settings → IUpdateWidget).
    /// </summary>
    public class MiniWidgetTests
    {
        /// <summary>
        /// The pink premade's tile is tapped by its image source, both on first entry and later
        /// from the favourites list.
        /// </summary>
        const string PinkPremade = "resource:Shared.Images.MiniWidgetPremades.ALLPinkCircleDaysLeft.png";

        /// <summary>
        /// Ten days ahead gives the "Days Left: 10" and "10 days" texts that the tests wait for.
        /// </summary>
        static Device StartWithTripInTenDays() => AppOnDevice.StartOnHomePage(10);

        /// <summary>Opens Share Mini Widget from the flyout, walks through the intro and takes the pink premade.</summary>
        static Device OpenMiniWidgetsWithPinkPremade()
        {
            var device = StartWithTripInTenDays();
            device.Run("flyout");
            device.Run("tap Share Mini Widget");
            device.WaitFor("Well now we make it fun and easy with Mini Widgets");
            // Six taps of Next take the intro to its last step, where the favourites and premades
            // list appears.
            for (int step = 0; step < 6; step++)
            {
                device.Run("tap Next");
            }
            device.WaitFor("Favorites and Premades");
            device.Run("tap " + PinkPremade);
            device.WaitFor("Days Left: 10");
            return device;
        }

        /// <summary>Taps the view the page names (x:Name) by its number on the screen.</summary>
        static void TapNamed(Device device, string name)
        {
            // Reading the screen first refreshes the numbered Items, so the number found below
            // matches what is shown now.
            device.Screen();
            var view = device.OnMain(() => device.CurrentPage.FindByName<Element>(name));
            // First throws if the named view is not among the listed items, so a hidden or
            // collapsed view fails the test here.
            device.Run("tap " + device.Items.First(item => item.Target == view).Number);
        }

        /// <summary>
        /// Each call builds a new model, so it reflects whatever the page has stored by that
        /// moment.
        /// </summary>
        static WidgetScreenshotModel Stored(Device device) => device.OnMain(() => new WidgetScreenshotModel());

        [Fact]
        public void AFrameWidgetInRedIsSharedAsAPngOfThePreview()
        {
            var device = OpenMiniWidgetsWithPinkPremade();
            // The app's own theme colour is captured before the mini widget colour changes, for
            // the check at the end.
            string appColour = device.OnMain(() => AppSettings.AppliedThemeCardHexNumber);

            TapNamed(device, "ToggleWidgetStyleOptionsExpander");
            device.Run("tap Frame");
            TapNamed(device, "ColorOptionsButton");
            device.WaitFor("Choose Your Color");
            device.Run("tap color=#d50000");
            // Waiting for the preview's number label to show again lets the share capture the
            // updated preview.
            device.WaitFor("Label \" 10 \"");
            TapNamed(device, "btnShareScreenPartial");

            // Sharing hands the picture to another app; the most recent outgoing opening carries
            // its MIME type and file URI.
            var opening = device.OutsideOpenings.Last();
            Assert.Equal("image/png", opening.Type);
            string png = new Uri(opening.Stream).LocalPath;
            // Only the folder name and file name are compared, so the test does not depend on
            // where the data directory lies.
            Assert.Equal(Path.Combine("CountdownWidgets", "Countdown To The Cruise.png"), Path.Combine(Path.GetFileName(Path.GetDirectoryName(png)), Path.GetFileName(png)));
            var bytes = File.ReadAllBytes(png);
            // The picture is a square whose side is the screen width less 10, rounded up: a width
            // of 392.7 gives ceil(382.7) = 383.
            int side = (int)Math.Ceiling(device.OnMain(() => AppSettings.ScreenWidth) - 10);
            // In a PNG, the IHDR chunk starts after the 8-byte signature and its 4-byte length and
            // 4-byte type, so the width sits at byte 16 and the height at byte 20.
            Assert.Equal(side, ReadBigEndian(bytes, 16));
            Assert.Equal(side, ReadBigEndian(bytes, 20));

            var stored = Stored(device);
            Assert.Equal(WSWidgetTypeEnum.Frame, stored.WSWidgetType);
            Assert.Equal("#d50000", stored.WSSelectedColor);
            // The mini widget's colour chooser leaves the app's colour alone.
            Assert.Equal(appColour, device.OnMain(() => AppSettings.AppliedThemeCardHexNumber));
        }

        /// <summary>
        /// Builds a 32-bit integer from four bytes, most significant first, as PNG stores it: 00 00
        /// 01 7F gives 383.
        /// </summary>
        static int ReadBigEndian(byte[] bytes, int offset) => (bytes[offset] << 24) | (bytes[offset + 1] << 16) | (bytes[offset + 2] << 8) | bytes[offset + 3];

        [Fact]
        public void APlacedWidgetShowsTheDaysLeftAndFollowsTheTripDate()
        {
            var device = StartWithTripInTenDays();
            Assert.Contains("Button \"Add Widget To Home Screen\"", device.Screen());
            device.Run("flyout");
            device.Run("tap Settings");
            device.WaitFor("SettingsPage");
            device.Run("tap Add Widget To Home Screen");
            device.Run("answer Horizontal Widget (fixed small)");
            // The placed widget reports itself through a "[widget]" log line with its provider
            // name and the days left.
            device.WaitFor("[widget] WidgetProviderHorizontal: 10 days");

            device.Run("back");
            // Once a widget is placed, the home page no longer offers the button to add one.
            Assert.DoesNotContain("Button \"Add Widget To Home Screen\"", device.WaitFor("MainPageFlyoutDetail"));
            device.Run("flyout");
            // Changing the trip date in the flyout must reach the placed widget, which then shows
            // 20 days.
            device.Run("pick DatePicker " + DateTime.Today.AddDays(20).ToString("yyyy-MM-dd"));
            device.WaitFor("[widget] WidgetProviderHorizontal: 20 days");
        }

        [Fact]
        public void CancellingTheWidgetSelectorPlacesNoWidget()
        {
            var device = StartWithTripInTenDays();
            device.Run("flyout");
            device.Run("tap Settings");
            device.WaitFor("SettingsPage");
            device.Run("tap Add Widget To Home Screen");
            device.Run("answer Cancel");

            // With the selector cancelled, no widget log line appears, and the home page still
            // offers the add button.
            Assert.DoesNotContain("[widget]", device.Screen());
            device.Run("back");
            Assert.Contains("Button \"Add Widget To Home Screen\"", device.WaitFor("MainPageFlyoutDetail"));
        }

        [Fact]
        public void TheIntroRunsOnceAndTheNextVisitShowsTheLastDesign()
        {
            var device = OpenMiniWidgetsWithPinkPremade();
            device.Run("back");
            device.WaitFor("MainPageFlyoutDetail");
            // The second visit goes through the home page's Minis entry rather than the flyout.
            device.Run("tap Minis");

            string again = device.WaitFor("WidgetScreenshotPage");
            Assert.Contains("Days Left: 10", again);
            Assert.DoesNotContain("Button \"Next\"", again);
            Assert.DoesNotContain("Favorites and Premades", again);
        }

        [Fact]
        public void ASavedFavouriteKeepsItsPictureAndBringsItsDesignBack()
        {
            var device = OpenMiniWidgetsWithPinkPremade();
            TapNamed(device, "ToggleWidgetStyleOptionsExpander");
            device.Run("tap Circle Image");
            // The circle image caps the number's size while it has a background.
            Assert.Equal(75, Stored(device).WSWidgetFontSize);
            // Tapping the current font name (Spirax, the premade's font, as the check below shows)
            // opens the font chooser.
            TapNamed(device, "BtnOpenFontOptions");
            device.Run("tap Spirax");
            device.WaitFor("Choose A Font");
            device.Run("tap Chewy");
            device.WaitFor("Label \"Chewy\"");
            device.Run("tap Save To Favorites");
            device.WaitFor("Would you like to save this Mini Widget to your favorites?");
            device.Run("tap Save");

            var saved = Stored(device);
            // The favourite's picture is saved as a file named after its favourite id plus ".png".
            Assert.True(File.Exists(saved.WSFavoritePhotoFullFilePath));
            Assert.Equal(saved.WSFavoriteId + ".png", Path.GetFileName(saved.WSFavoritePhotoFullFilePath));

            TapNamed(device, "BtnFavorites");
            device.WaitFor("Favorites and Premades");
            // Going back to the premade restores its own font, so saving a favourite left the
            // premade unchanged.
            device.Run("tap " + PinkPremade);
            device.WaitFor("Days Left: 10");
            Assert.Equal("Spirax", Stored(device).WSSelectedFontFamily);

            TapNamed(device, "BtnFavorites");
            device.WaitFor("Favorites and Premades");
            // Saved favourites are listed and tapped by the full path of their picture.
            device.Run("tap " + saved.WSFavoritePhotoFullFilePath);
            device.WaitFor("Label \" Days Left \"");
            var loaded = Stored(device);
            Assert.Equal(WSWidgetTypeEnum.CircleImage, loaded.WSWidgetType);
            Assert.Equal("Chewy", loaded.WSSelectedFontFamily);
            Assert.Equal(saved.WSFavoriteId, loaded.WSFavoriteId);
        }

        [Fact]
        public void TheTextLocationWrapsBothWaysAndIsRefusedForTheSolidCircle()
        {
            var device = OpenMiniWidgetsWithPinkPremade();
            TapNamed(device, "BtnOpenFontOptions");
            // The premade's style refuses a text location, so the page answers with a notice.
            device.Run("tap Text Location: Bottom");
            device.WaitFor("This option is not available for this widget style.");

            TapNamed(device, "ToggleWidgetStyleOptionsExpander");
            device.Run("tap Circle Image");
            TapNamed(device, "BtnOpenFontOptions");
            // Two steps forward land on Center and one step back lands on Left, so Left sits just
            // before Center in the order of locations.
            device.Run("tap >");
            device.Run("tap >");
            device.WaitFor("Text Location: Center");
            device.Run("tap <");
            device.WaitFor("Text Location: Left");
            Assert.Equal("Left", Stored(device).WSTextLocation);
        }

        [Fact]
        public void ClosingTheColourChooserKeepsTheColour()
        {
            var device = OpenMiniWidgetsWithPinkPremade();
            TapNamed(device, "ColorOptionsButton");
            device.WaitFor("Choose Your Color");
            // The chooser's close button: the first button after its title.
            device.Run("tap " + device.Items.SkipWhile(item => item.Text != "Choose Your Color").First(item => item.Kind == "Button").Number);
            // Closing without choosing leaves the stored colour at the value the pink premade set.
            Assert.Equal("#e91e63", Stored(device).WSSelectedColor);
        }
    }
}
