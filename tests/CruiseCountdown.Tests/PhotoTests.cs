/*
 * Drives the app on an emulated Android device through the background photo grid: picking a photo,
 * the premium overlay, ad-paid device photos and the slideshow. The tests act by tapping screen
 * items by text or image source, and they check results through the settings read on the main
 * thread, through files in the device's data folder and through the alarms the app registers.
 * LineOf picks one image's line out of a screen dump so that its opacity can be checked.
 * UnlockSlideshowWithAds plays the five rewarded ads that switch the slideshow on for a free user,
 * and Png and PngSize make and measure test images with SkiaSharp.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Android.Content.PM;
using AndroidDevice.Host;
using Shared.Models;
using Xamarin.Essentials;
using Xunit;

namespace CruiseCountdown.Tests
{
    /// <summary>
    /// Background photos (PhotoGridPage): the two-column grid, the selected photo on the home page, the purchase gate,
    /// the slideshow with its interval and alarm, device photos added and deleted, and the full-screen slideshow.
    /// </summary>
    public class PhotoTests
    {
        /// <summary>
        /// The grid shows Free1 and Free2 at full brightness and shows Locked dimmed, since a free
        /// user has not unlocked it. AddTile is the grid's add-a-photo tile.
        /// </summary>
        const string Free1 = "resource:Shared.Images.CTTCImg1001.jpg";
        const string Free2 = "resource:Shared.Images.CTTCImg1009.jpg";
        const string Locked = "resource:Shared.Images.CTTCImg1004.jpg";
        const string AddTile = "resource:Shared.Images.AddCircle.png";

        /// <summary>Answers the first-use pop-up and returns from the welcome page to the home page.</summary>
        static AndroidDevice.Device StartOnHomePage() => AppOnDevice.StartOnHomePage();

        /// <summary>The screen line of an image, or null.</summary>
        static string LineOf(string screen, string source)
        {
            // Matches one whole dump line of the form "  7. Image source=<source>" with optional
            // attributes after a space, such as " opacity=0.3". Multiline makes ^ and $ work per
            // line, and the source is escaped because it contains dots.
            var match = Regex.Match(screen, @"^ *\d+\. +Image source=" + Regex.Escape(source) + @"( [^\r\n]*)?\r?$", RegexOptions.Multiline);
            // A missing image fails the test and prints the whole screen, to show what was there
            // instead.
            Assert.True(match.Success, "No image " + source + " on\n" + screen);
            // With Multiline, $ matches just before \n, so a Windows line ending leaves \r in the
            // match, and it is trimmed off.
            return match.Value.TrimEnd('\r');
        }

        /// <summary>A free user turns the slideshow on and watches the five ads the code asks for.</summary>
        static void UnlockSlideshowWithAds(AndroidDevice.Device device)
        {
            device.Run("toggle Switch");
            device.WaitFor("Watch 5 Short Ads To Unlock The Slideshow");
            device.Run("tap Watch 5 Short Ads To Unlock The Slideshow");
            // After each of the first four ads a progress message offers another video; the fifth
            // leads straight to the unlock message.
            for (int ad = 1; ad <= 5; ad++)
            {
                device.WaitFor("A rewarded video ad is playing.");
                device.Run("answer Watched to the end");
                if (ad < 5)
                {
                    device.WaitFor("You Watched (" + ad + " out of 5) Videos!");
                    device.Run("tap Watch Another Video");
                }
            }
            device.WaitFor("You Unlocked The Slideshow!");
            device.Run("tap Close");
        }

        [Fact]
        public void AnUnlockedPhotoTappedInTheGridBecomesTheHomePageBackground()
        {
            var device = StartOnHomePage();
            device.Run("flyout");
            device.Run("tap Select Photos");

            // Rows of two: the add tile beside the first photo; the free photos bright, the others dimmed.
            string grid = device.WaitFor("> PhotoGridPage");
            // Rows hold two tiles each: the first row is the add tile followed by Free1.
            Assert.Contains("item 1: Image source=" + AddTile + " · Image source=" + Free1, grid);
            Assert.DoesNotContain("opacity", LineOf(grid, Free2));
            // A locked photo carries opacity=0.3, and an unlocked one carries no opacity attribute
            // at all.
            Assert.EndsWith("opacity=0.3", LineOf(grid, Locked));

            device.Run("tap " + Free2);
            // The setting keeps the image's bare name, without resource prefix or extension.
            Assert.Equal("CTTCImg1009", device.OnMain(() => AppSettings.SelectedImage));

            device.Run("tap 1");
            // After the grid is left through item 1, the home page's background names the chosen
            // photo.
            device.WaitFor("Image source=CTTCImg1009");
            Assert.Empty(device.Crashes);
        }

        [Theory]
        [InlineData(Locked, "Watch A Short Ad To Unlock 2 Random Photos")]
        [InlineData(AddTile, "Watch A Short Ad To Upload A Photo")]
        [InlineData("Switch", "Watch 5 Short Ads To Unlock The Slideshow")]
        public void AFreeUserMeetsThePurchaseOverlayAndNothingIsUnlocked(string target, string offer)
        {
            var device = StartOnHomePage();
            device.Run("tap Photos");
            device.WaitFor("> PhotoGridPage");

            // The third case works the slideshow switch, which is toggled; the other two are tiles
            // and are tapped.
            device.Run((target == "Switch" ? "toggle " : "tap ") + target);
            device.WaitFor("Purchase Premium Version For");
            device.WaitFor(offer);

            device.Run("tap X");
            string after = device.WaitFor("> PhotoGridPage");
            Assert.DoesNotContain("Purchase Premium Version For", after);
            // Closing the overlay leaves the slideshow switch off.
            Assert.Contains("Switch off", after);
            device.OnMain(() =>
            {
                Assert.False(AppSettings.FullApp);
                Assert.False(AppSettings.SlideshowUnlocked);
                Assert.Equal("CTTCImg1001", AppSettings.SelectedImage);
                Assert.DoesNotContain("CTTCImg1004", AppSettings.UnlockedImages);
            });
            // Nothing was uploaded, so the user photo folder must not exist yet.
            Assert.False(Directory.Exists(Path.Combine(DeviceHost.DataDir, "UDCUserPhotos")));
        }

        [Fact]
        public void AnAdPaysForADevicePhotoWhichIsResizedSelectedAndDeletedOnlyAfterConfirming()
        {
            // A folder unique to each run holds the device's pictures, so runs do not see each
            // other's files.
            string pictures = Path.Combine(Path.GetTempPath(), "cruise-tests", "Pictures-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(pictures);
            // A 1200 x 600 picture has a 2:1 shape, and both copies must keep it.
            File.WriteAllBytes(Path.Combine(pictures, "deck.png"), Png(1200, 600));
            // The device's photo chooser lists this folder; the finally block clears the setting
            // so later tests see no pictures.
            Environment.SetEnvironmentVariable("DEVICE_PICTURES_DIR", pictures);
            try
            {
                var device = StartOnHomePage();
                device.Run("tap Photos");
                device.Run("tap " + AddTile);
                device.Run("tap Watch A Short Ad To Upload A Photo");

                // An ad closed early pays nothing.
                device.WaitFor("A rewarded video ad is playing.");
                device.Run("answer Close");
                device.WaitFor("Something went wrong, please try again.");
                device.Run("tap Close");
                // An ad closed early grants no upload credit.
                Assert.Equal(0, device.OnMain(() => AppSettings.RewardedAdDevicePhotoCredits));

                device.Run("tap " + AddTile);
                device.Run("tap Watch A Short Ad To Upload A Photo");
                device.WaitFor("A rewarded video ad is playing.");
                device.Run("answer Watched to the end");
                device.WaitFor("Add Your Own Photo");
                device.Run("tap OK");
                device.WaitFor("Choose a photo");
                device.Run("answer deck.png");

                string grid = device.WaitFor("ImageButton source=delete");
                string photo = device.OnMain(() => AppSettings.SelectedImage);
                // The thumbnail has the same file name as the copy, in the thumbnails folder
                // beside it.
                string thumb = photo.Replace("UDCUserPhotos", "UDCUserPhotoThumbs");
                Assert.StartsWith(Path.Combine(DeviceHost.DataDir, "UDCUserPhotos"), photo);
                Assert.Contains("Image source=" + thumb, grid);
                // The credit earned by the ad is spent on the upload, so the count returns to 0.
                Assert.Equal(0, device.OnMain(() => AppSettings.RewardedAdDevicePhotoCredits));
                // The copy fits the display, the thumbnail 300 x 300, both keeping the 2:1 shape.
                var (width, height) = PngSize(thumb);
                // Fitting 1200 x 600 into 300 x 300 limits the width: 300 wide and 600 / 4 = 150
                // high.
                Assert.Equal((300, 150), (width, height));
                var size = PngSize(photo);
                // The copy is scaled to fit the display's width while keeping its 2:1 shape; the
                // tuple's text shows up in a failure.
                Assert.True(size.Width <= device.OnMain(() => DeviceDisplay.MainDisplayInfo.Width) && size.Width == 2 * size.Height, size.ToString());

                // Cancelled: the photo stays.
                device.Run("tap delete");
                device.WaitFor("It will not not delete the original photo");
                device.Run("tap OK");
                device.WaitFor("Are you sure you want to delete the following photo?");
                device.Run("tap Cancel");
                // Cancelling the confirmation keeps the copy on disk.
                Assert.True(File.Exists(photo));

                device.Run("tap delete");
                device.Run("tap OK");
                device.WaitFor("Are you sure you want to delete the following photo?");
                device.Run("tap Button \"Delete\"");
                Assert.DoesNotContain("ImageButton source=delete", device.WaitFor("> PhotoGridPage"));
                Assert.False(File.Exists(photo));
                Assert.False(File.Exists(thumb));
                // Deleting the selected photo moves the selection back to the first free photo.
                Assert.Equal("CTTCImg1001", device.OnMain(() => AppSettings.SelectedImage));
                // Only the app's copy and thumbnail go; the picture in the device's folder stays.
                Assert.True(File.Exists(Path.Combine(pictures, "deck.png")));
            }
            finally
            {
                Environment.SetEnvironmentVariable("DEVICE_PICTURES_DIR", null);
            }
        }

        [Fact]
        public void TheSlideshowIsTurnedOffWhenFewerThanTwoPhotosAreSelected()
        {
            var device = StartOnHomePage();
            device.Run("tap Photos");
            UnlockSlideshowWithAds(device);
            // Watching the five ads switches the slideshow on as well as unlocking it.
            Assert.True(device.OnMain(() => AppSettings.SlideshowEnabled));

            device.Run("tap " + Free2);
            device.Run("tap 1");
            // With just one photo selected, leaving the grid raises a warning instead of keeping
            // the slideshow on.
            device.WaitFor("At least 2 images need to be selected to enable the slideshow feature!");
            device.Run("tap Turn Off Slideshow");

            device.WaitFor("MainPageFlyoutDetail");
            Assert.False(device.OnMain(() => AppSettings.SlideshowEnabled));
            // Turning the slideshow off also leaves no slideshow alarm registered.
            Assert.DoesNotContain(device.Alarms, a => a.ToString().Contains("SlideshowAlarmReceiver"));
        }

        [Fact]
        public void TheFullScreenSlideshowStepsThroughTheSelectedPhotos()
        {
            var device = StartOnHomePage();
            device.Run("tap Photos");
            UnlockSlideshowWithAds(device);
            device.Run("tap " + Free1);
            device.Run("tap " + Free2);
            device.Run("pick Picker 1 Min");
            device.Run("tap 1");
            device.WaitFor("MainPageFlyoutDetail");
            // Both photos are kept in the order they were tapped.
            Assert.Equal("CTTCImg1001,CTTCImg1009", string.Join(",", device.OnMain(() => AppSettings.SelectedImages)));
            // The 1 Min choice becomes an alarm that repeats every minute and broadcasts to the
            // slideshow receiver.
            Assert.Contains(device.Alarms, a => a.ToString().Contains("every 00:01:00 Broadcast SharedAndroid.SlideshowAlarmReceiver"));

            // The home page moves its own background on half a second after it shows.
            device.WaitSeconds(1);
            // The intro's finger animates without end, so the loop is never idle: commands wait a short while only.
            device.MaxWaitMilliseconds = 1000;
            device.Run("tap Slideshow");
            device.WaitFor("Swipe Left To Go To The Next Photo");
            // While the slideshow shows, the screen may rotate with the device and stays on.
            Assert.Equal(ScreenOrientation.Sensor, device.OnMain(() => DeviceHost.TopActivity.RequestedOrientation));
            Assert.True(device.OnMain(() => DeviceDisplay.KeepScreenOn));
            device.Run("tap Tap To Continue...");
            device.WaitFor("Swipe Right To Go To The Previous Photo");
            device.Run("tap Tap To Continue...");
            device.WaitFor("Tap The Screen To Access The Control Panel");
            device.Run("tap Tap To Continue...");

            string shown = device.OnMain(() => AppSettings.SelectedImage);
            // With two photos selected, the photo after the shown one is the other one, whichever
            // is first.
            string other = shown == "CTTCImg1001" ? "CTTCImg1009" : "CTTCImg1001";
            device.Run("swipe left");
            device.WaitSeconds(1);
            Assert.Equal(other, device.OnMain(() => AppSettings.SelectedImage));
            string screen = device.Screen();
            Assert.DoesNotContain("opacity", LineOf(screen, other));
            // The photo moved away from stays in the page and is hidden through opacity=0 rather
            // than removed.
            Assert.EndsWith("opacity=0", LineOf(screen, shown));

            device.Run("swipe right");
            device.WaitSeconds(1);
            // Swiping right brings the first photo back to full view.
            Assert.DoesNotContain("opacity", LineOf(device.Screen(), shown));

            device.Run("tap 1");
            device.Run("tap Exit Slideshow");
            device.WaitFor("MainPageFlyoutDetail");
            // Leaving the slideshow locks the screen to portrait again and lets it turn off.
            Assert.Equal(ScreenOrientation.Portrait, device.OnMain(() => DeviceHost.TopActivity.RequestedOrientation));
            Assert.False(device.OnMain(() => DeviceDisplay.KeepScreenOn));

            // The intro runs once.
            device.Run("tap Slideshow");
            // The second visit goes straight to the photos without the three intro steps.
            Assert.DoesNotContain("Tap To Continue...", device.WaitFor("FullScreenSlideshowPage"));
            Assert.Empty(device.Crashes);
        }

        static byte[] Png(int width, int height)
        {
            // The bitmap and the encoded data hold native memory; the using declarations free it
            // when the method returns.
            using var bitmap = new SkiaSharp.SKBitmap(width, height);
            bitmap.Erase(new SkiaSharp.SKColor(30, 120, 200));
            using var image = SkiaSharp.SKImage.FromBitmap(bitmap);
            using var data = image.Encode(SkiaSharp.SKEncodedImageFormat.Png, 100);
            return data.ToArray();
        }

        static (int Width, int Height) PngSize(string path)
        {
            // Only the codec's info is read, which gives the size from the file's header.
            using var codec = SkiaSharp.SKCodec.Create(path);
            return (codec.Info.Width, codec.Info.Height);
        }
    }
}
