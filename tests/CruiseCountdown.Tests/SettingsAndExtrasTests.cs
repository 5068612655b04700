/*
 * Drives the app on a simulated Android device from the home page that a first install reaches.
 * Each test checks both the screen and where the action lands: stored settings, the vote and
 * feature-toggle stores, the billing plugin's owned-product list, or outside openings such as
 * share sheets and mail. Every test builds its own device through AppOnDevice and sends text
 * commands through Run. It waits for screen text with WaitFor and takes item numbers from the
 * latest Screen dump when it must tap or toggle one particular control. Settings are read through
 * OnMain so they are fetched on the app's main thread.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Text.Json.Nodes;
using AndroidDevice;
using Plugin.InAppBilling;
using Shared.Enums;
using Shared.ExtentionMethods;
using Shared.Models;
using Shared.Services;
using Xamarin.Forms;
using Xunit;
using Device = AndroidDevice.Device;

namespace CruiseCountdown.Tests
{
    /// <summary>
    /// Vote for the next feature, app colours, share / follow / rate, contact, premium, settings and its tools, rides:
    /// each from the home page the first run leads to, with the Firebase and billing stand-ins.
    /// </summary>
    public class SettingsAndExtrasTests
    {
        /// <summary>
        /// The share text must end with this listing address, and the Rate Us flow must open
        /// exactly this address, since one check uses EndsWith and the other uses equality.
        /// </summary>
        const string StoreUrl = "https://play.google.com/store/apps/details?id=com.example.CruiseCountdown";

        /// <summary>A first install: the trip date asked on the home page, the welcome page, back home.</summary>
        static Device StartAtHome(params string[] extras) => AppOnDevice.StartOnHomePage(30, extras);

        /// <summary>Taps the flyout menu row whose label is exactly the text (several rows share words).</summary>
        static void TapMenu(Device device, string label)
        {
            // The flyout is opened and Screen is called before the search, so that Items holds the
            // rows of the open menu.
            device.Run("flyout");
            device.Screen();
            // Matching the ending "· label" instead of Contains keeps a short label such as
            // Settings from picking a longer row that only contains the word; First throws if no
            // row ends that way.
            var row = device.Items.First(i => i.Kind == "item" && i.Line.EndsWith("· " + label));
            device.Run("tap " + row.Number);
        }

        /// <summary>
        /// Waiting for the settings page to be current means the commands that follow act on it and
        /// not on the page still closing.
        /// </summary>
        static void OpenSettings(Device device)
        {
            TapMenu(device, "Settings");
            device.WaitFor("> SettingsPage");
        }

        /// <summary>
        /// Reads the vote totals straight from the store and blocks on Result, so counts can be
        /// compared before and after a vote whatever the screen shows.
        /// </summary>
        static VoteForNewFeatureModel StoredVotes() => new VoteForNextFeatureService().GetCurrentVotingResults().Result;

        [Fact]
        public void AVoteFromTheBannerIsAddedToTheStoreAndTheResultsShowAsPercentages()
        {
            var device = StartAtHome();
            device.Run("tap Vote");
            device.WaitFor("Which feature would you like to see added to the app?");
            // The store starts with 27 Weather votes; checking this before the tap proves that the
            // later 28 comes from this one vote.
            Assert.Equal(27, StoredVotes().Weather);

            device.Run("tap Weather");
            string results = device.WaitFor("Your vote was submitted!");
            // Once the vote is submitted, the page shows results as percentages with two decimals
            // and a space before the sign.
            Assert.Contains("Label \"100.00 %\"", results);
            Assert.Equal(28, StoredVotes().Weather);
            // This flag is what a later visit reads to show results instead of the buttons, as the
            // next test relies on.
            Assert.True(device.OnMain(() => AppSettings.VotedForNextNewFeature));
        }

        [Fact]
        public void AVoterIsShownTheResultsNotTheButtonsOnTheNextVisit()
        {
            // Starting with this notification name opens the vote page directly, without going
            // through the first-run pages.
            var device = AppOnDevice.Start("NotificationName=HaveYouVotedYet");
            device.WaitFor("Which feature would you like to see added to the app?");
            device.Run("tap Weather");
            device.WaitFor("Your vote was submitted!");

            // A second Start on the same device keeps the stored settings, so this stands for the
            // user's next visit to the page.
            device.Start("NotificationName=HaveYouVotedYet");
            string again = device.WaitFor("Your vote was submitted!");
            Assert.DoesNotContain("Which feature would you like", again);
            Assert.DoesNotContain("Button \"Weather\"", again);
            // The count stays at 28 because the second visit adds no vote.
            Assert.Equal(28, StoredVotes().Weather);
        }

        [Fact]
        public void OnceAFeatureIsBuiltThePollIsClosedAndTheProgressShows()
        {
            var device = AppOnDevice.Start("NotificationName=HaveYouVotedYet");
            device.WaitFor("Which feature would you like to see added to the app?");
            // Writing a progress record for the Weather key is what closes the poll; the Result
            // assertion makes sure the write succeeded before the relaunch.
            Assert.True(new BaseFirebaseService().AddNewDatabaseRecord(new NewFeatureProgress
            {
                FeatureNameKey = "Weather",
                FeatureNameString = "Weather Page",
                FeatureImplementedVersion = "2.5",
                DateTimeImplemented = new DateTime(2024, 5, 1),
            }).Result);

            device.Start("NotificationName=HaveYouVotedYet");
            string closed = device.WaitFor("Poll Closed!");
            Assert.Contains("Weather Page", closed);
            // The closed poll shows the record's display name and its implemented version, not the
            // key, and no vote buttons.
            Assert.Contains("Label \"2.5\"", closed);
            Assert.DoesNotContain("Button \"Weather\"", closed);
        }

        [Fact]
        public void AColourChosenFromTheBannerIsStoredAndRecoloursThePages()
        {
            var device = StartAtHome();
            device.Run("tap Colors");
            device.WaitFor("Choose Your Color");

            // Picking a swatch closes the colour page and goes back to the home page, so the
            // picker text must be gone.
            device.Run("tap color=#b71c1c");
            device.WaitFor("> MainPageFlyoutDetail");
            Assert.DoesNotContain("Choose Your Color", device.Screen());
            Assert.Equal("#b71c1c", device.OnMain(() => AppSettings.AppliedThemeCardHexNumber));
            Assert.Equal("#b71c1c", device.OnMain(() => device.Application.Resources["SelectedAppThemeColor"]));
            // The faded resource puts alpha CC in front of the same hex: 0xCC is 204, and 204/255
            // is 0.8, which is the 80 in the key name.
            Assert.Equal("#CCb71c1c", device.OnMain(() => device.Application.Resources["SelectedAppThemeColorOp80"]));

            OpenSettings(device);
            // Walks the settings page's tree: Content is an AbsoluteLayout whose first child is a
            // StackLayout, and that layout's first child is the header. Any change to this layout
            // breaks the cast chain.
            var header = device.OnMain(() => ((StackLayout)((AbsoluteLayout)((ContentPage)device.CurrentPage).Content).Children[0]).Children[0].BackgroundColor);
            // Color.FromHex reads the eight-digit form as alpha then RGB, so the header uses the
            // 80% faded colour.
            Assert.Equal(Color.FromHex("#CCb71c1c"), header);
        }

        [Fact]
        public void AColourTappedInTheSettingsGridIsAppliedToTheWidgetTooAndSaysSo()
        {
            var device = StartAtHome();
            OpenSettings(device);
            device.Run("tap Add Widget To Home Screen");
            // Adding a widget asks for its kind; answering with the vertical one places it with
            // the default colour #2196F3.
            Assert.Contains("colour #2196F3", device.Run("answer Vertical Widget (resizable)"));

            // The message is a timed one (about a second): looked at right after the tap.
            device.Screen();
            // The grid swatch is found by its colour tag and tapped directly.
            device.Tap(device.Find("color=#2e7d32", null));
            Assert.Contains("Label \"Color Applied!\"", device.Screen());
            Assert.Equal("#2e7d32", device.OnMain(() => AppSettings.AppliedThemeCardHexNumber));
            // The 90% resource uses alpha E6, which is 230, and 230/255 is about 0.9.
            Assert.Equal("#E62e7d32", device.OnMain(() => device.Application.Resources["SelectedAppThemeColorOp90"]));
            // The widget log writes the hex in upper case, so the wait is for #2E7D32 and not the
            // lower-case stored form.
            Assert.Contains("[widget] WidgetProviderVertical: ", device.WaitFor("colour #2E7D32"));
        }

        [Fact]
        public void ShareOpensTheShareSheetWithTheStoreListingAndSocialButtonsOpenTheirLinks()
        {
            var device = StartAtHome();
            TapMenu(device, "Share");
            // Share opens no page of the app: it records an outside opening, and the last one
            // carries the sheet title and the text ending in the listing.
            var shared = device.OutsideOpenings.Last();
            Assert.Equal("Share Countdown To The Cruise", shared.Title);
            Assert.EndsWith(StoreUrl, shared.Text);

            // Back on the home page before the banner's social button is tapped.
            device.WaitFor("> MainPageFlyoutDetail");
            device.Run("tap Instagram");
            // The Instagram button opens exactly the link held in settings.
            Assert.Equal(device.OnMain(() => AppSettings.InstagramLink), device.OutsideOpenings.Last().Data);
        }

        [Fact]
        public void RateUsShowsOnlyAfterTheFirstWeekWithTheControlsHiddenAndLeadsToTheStore()
        {
            var device = StartAtHome();
            // A relaunch shortly after the first install: less than a week has passed, so the home
            // page has no Rate Us.
            device.Start();
            device.WaitFor("> MainPageFlyoutDetail");
            Assert.DoesNotContain("Rate Us", device.Screen());

            // Eight days after the install, with the controls switched off in the menu.
            device.OnMain(() => AppSettings.AppDownloadDate = DateTime.Now.AddDays(-8));
            device.Run("flyout");
            device.Run("toggle Switch");
            device.Run("flyout");
            // Still absent: only moving the download date and flipping the switch does not change
            // the page already built.
            Assert.DoesNotContain("Rate Us", device.Screen());

            // The home page decides once, as it is built: the next launch.
            device.Start();
            device.WaitFor("Button \"Rate Us\"");

            device.Run("tap Rate Us");
            device.WaitFor("Continue To Google Play");
            device.Run("tap Continue To Google Play");
            // Continuing opens the store listing exactly and sets RateUsAnswered.
            Assert.Equal(StoreUrl, device.OutsideOpenings.Last().Data);
            Assert.True(device.OnMain(() => AppSettings.RateUsAnswered));
        }

        [Fact]
        public void EmailDeveloperComposesAMailWithTheAppTopicPlatformAndVersion()
        {
            var device = StartAtHome();
            TapMenu(device, "Email Developer");
            var mail = device.OutsideOpenings.Last();
            Assert.Equal("feedback@developer.example", mail.Email);
            // The subject carries the app name, the topic, the platform and the version; the
            // doubled parentheses are part of the expected text.
            Assert.Equal("Countdown To The Cruise ((Contact Me Android Version: 1.0))", mail.Subject);

            OpenSettings(device);
            device.Run("tap ImageButton");
            // The settings page's ImageButton opens a dialog titled Vacation Reminders.
            Assert.Equal("Vacation Reminders", device.Dialogs.Last().Title);
        }

        [Fact]
        public void AFreeUsersPurchaseIsCancelledByTheStoreAndTheAppStaysFree()
        {
            var device = StartAtHome();
            device.Run("tap See what is included with premium");
            device.WaitFor("Premium Includes...");
            // The premium preview is opened and left with back before a premium feature is tried.
            device.Run("back");

            device.Run("tap Packing");
            string list = device.WaitFor("> EssentialsPackingListPage");
            // The new-feature popup over the packing list does not always show, so it is closed
            // with its X icon only when present.
            if (list.Contains("New Premium Feature!"))
            {
                device.Run("tap image=font:X");
            }
            device.Run("tap Add Item");
            // A free user adding an item is stopped by the purchase prompt with its price.
            device.WaitFor("Purchase Premium Version For $3.99");

            device.Run("tap Purchase Premium Version");
            device.WaitFor("Purchase Canceled!");
            // After the store's cancel, FullApp stays false, so the app remains free.
            Assert.False(device.OnMain(() => AppSettings.FullApp));
        }

        [Fact]
        public void RestoreFindsNoPurchaseUnlessTheStoreReportsOneOwned()
        {
            var device = StartAtHome();
            OpenSettings(device);
            device.Run("tap Restore a previous purchase");
            // With nothing owned, Restore reports Purchase Not Found, and declining leaves the app
            // free.
            Assert.Equal("Purchase Not Found!", device.Dialogs.Last().Title);
            device.Run("answer No Thank You");
            Assert.False(device.OnMain(() => AppSettings.FullApp));

            // Marking the product as owned in the billing plugin's static test list lets the same
            // Restore succeed; other tests see this list too.
            CrossInAppBilling.TestOwnedProducts.Add("cruise_countdown_app_purchase099");
            try
            {
                device.Run("tap Restore a previous purchase");
                Assert.Equal("Confirmed!", device.Dialogs.Last().Title);
                device.Run("answer OK");
                Assert.True(device.OnMain(() => AppSettings.FullApp));

                // The settings page's contact button builds its own subject, which differs from
                // the menu's mail in topic and parentheses.
                device.Run("tap Contact Developer");
                Assert.Equal("Countdown To The Cruise (Contact Developer Android Version: 1.0)", device.OutsideOpenings.Last().Subject);
            }
            finally
            {
                // Cleared in finally so the owned list is empty again even when an assertion above
                // fails.
                CrossInAppBilling.TestOwnedProducts.Clear();
            }
        }

        [Fact]
        public void SettingsStoresTheNotificationChoicesAndItsDebugToolsOpen()
        {
            var device = StartAtHome();
            OpenSettings(device);
            device.Run("toggle Switch");
            device.Run("pick TimePicker 22:30");
            Assert.False(device.OnMain(() => AppSettings.SendNotifications));
            // The first Switch on the page turns notifications off, and 22:30 becomes the start of
            // the no-notify window.
            Assert.Equal(new TimeSpan(22, 30, 0), device.OnMain(() => AppSettings.NoNotifyStart));

            // Six taps on the version label unlock the debug panels; a later test shows that five
            // do not.
            for (int tap = 0; tap < 6; tap++)
            {
                device.Run("tap Version: 1.0");
            }
            device.WaitFor("Diagnostics");
            Assert.True(device.OnMain(() => AppSettings.ShowDebugPanels));

            // This variant's reminder list holds no rows shown on the notification lists.
            device.Run("tap Debug Notifications List");
            // The debug list page opens and shows an empty ListView.
            Assert.Contains("ListView (no items)", device.WaitFor("> DebugNotificationsListPage"));
        }

        /// <summary>Six taps on the version, then 1971 in the feature-toggles entry: Settings opens with the editor.</summary>
        static void OpenFeatureTogglesEditor(Device device)
        {
            OpenSettings(device);
            for (int tap = 0; tap < 6; tap++)
            {
                device.Run("tap Version: 1.0");
            }
            device.WaitFor("App Feature Toggles");
            // Settings is left and opened again before the toggle names, such as ShowRateUsButton,
            // are listed.
            device.Run("back");
            OpenSettings(device);
            device.WaitFor("Label \"ShowRateUsButton\"");
            device.Screen();
            // The last empty Entry on the rebuilt page takes the code; after it is typed, Settings
            // is opened once more to show the save button.
            var entry = device.Items.Last(i => i.Kind == "Entry" && i.Line == "Entry \"\"");
            device.Run("type " + entry.Number + " 1971");
            device.Run("back");
            OpenSettings(device);
            device.WaitFor("Save App Feature Toggles");
        }

        [Fact]
        public void TheFeatureTogglesEditorWritesToTheStoreAndOpensThePushAdmin()
        {
            var device = StartAtHome();
            OpenFeatureTogglesEditor(device);

            // In the dump each switch sits one item before its label, so the label's number minus
            // one addresses the switch.
            var rateUsSwitch = device.Items.Single(i => i.Line == "Label \"ShowRateUsButton\"").Number - 1;
            device.Run("toggle " + rateUsSwitch);
            device.Run("tap Save App Feature Toggles");
            Assert.Equal("Worked!", device.Dialogs.Last().Message);
            device.Run("answer Close");
            // Reading back from the toggle store confirms that the change was written, not only
            // reported in the dialog.
            Assert.False(new AppFeatureTogglesService().GetAppFeatureToggles().Result.ShowRateUsButton);

            device.Run("tap Firebase Push Admin");
            device.WaitFor("> FirebasePushAdminPage");
        }

        [Fact]
        public void ThePushAdminSendsTheChosenPostToTheTopicThroughTheMessagingStandIn()
        {
            var device = StartAtHome();
            OpenFeatureTogglesEditor(device);
            device.Run("tap Firebase Push Admin");
            // Waits until the admin list shows its first post row.
            device.WaitFor("item 1:");
            var topic = device.Items.Single(i => i.Kind == "Picker");
            device.Run("pick " + topic.Number + " Beta");
            var post = device.Items.First(i => i.Kind == "item");
            // The first ImageButton after the first post is that post's send button.
            var sendPost = device.Items.First(i => i.Number > post.Number && i.Kind == "ImageButton");
            device.Run("tap " + sendPost.Number);
            // The label under each caption: Label "TEXT".
            string Shown(string caption) => device.Items.First(i => i.Number == device.Items.Single(c => c.Line == $"Label \"{caption}\"").Number + 1).Line[7..^1];
            string title = Shown("title:"), body = Shown("body:");
            // The chosen post's row carries the title now shown in the editor.
            Assert.Contains(" · " + title + " · ", post.Line);
            device.Run("tap " + device.Items.First(i => i.Kind == "ImageButton").Number);
            // The first ImageButton on the page now sends, and the confirm dialog is answered
            // Send.
            device.Run("answer Send");

            device.WaitFor("projects/push-stand-in/messages/");
            // The dialog message is the name the messaging server gave the sent message, and it is
            // used to find that exact message.
            string name = device.Dialogs.Last().Message;
            // The server base comes from FCM_API_BASE_URL when set, or else a local default.
            string server = Environment.GetEnvironmentVariable("FCM_API_BASE_URL") ?? "http://127.0.0.1:5080";
            using var http = new HttpClient();
            var kept = JsonNode.Parse(http.GetStringAsync(server + "/v1/projects/push-stand-in/messages").Result)["messages"].AsArray()
                .Single(m => (string)m["name"] == name)["message"];
            Assert.Equal("Beta", (string)kept["topic"]);
            // Data keys are looked up by the same enum labels the app uses for title and body, so
            // renaming a label breaks the match.
            Assert.Equal(title, (string)kept["data"][FBParamKeysEnum.TitleKey.Label()]);
            Assert.Equal(body, (string)kept["data"][FBParamKeysEnum.BodyKey.Label()]);
        }

        [Fact]
        public void FiveQuickTapsOnTheVersionDoNotOpenTheDebugPanels()
        {
            var device = StartAtHome();
            OpenSettings(device);
            for (int tap = 0; tap < 5; tap++)
            {
                device.Run("tap Version: 1.0");
            }
            Assert.DoesNotContain("Diagnostics", device.Screen());
            // Five taps leave the panels hidden and the flag false, which bounds the unlock count
            // at six.
            Assert.False(device.OnMain(() => AppSettings.ShowDebugPanels));
        }

        [Fact]
        public void TheBannerOffersRidesOnlyToTheMouseVariantAndTheFeatureSwitchShowsTheTile()
        {
            var device = StartAtHome();
            OpenSettings(device);
            for (int tap = 0; tap < 6; tap++)
            {
                device.Run("tap Version: 1.0");
            }
            device.WaitFor("Show New Feature Rides Page");
            // The rides switch is found the same way, one item before its label.
            var ridesSwitch = device.Items.Single(i => i.Line == "Label \"Show New Feature Rides Page\"").Number - 1;
            device.Run("toggle " + ridesSwitch);
            device.Run("back");
            string home = device.WaitFor("> MainPageFlyoutDetail");
            // The banner's rule (the mouse variant and the switch) keeps its Rides item away; the home tile follows the switch.
            Assert.DoesNotContain("· Rides", home.Substring(home.IndexOf("item 1: ", StringComparison.Ordinal)));

            device.Run("tap Rides");
            // The rides list starts with none of its 25 rides checked.
            device.WaitFor("Label \"(0/25)\"");
            device.Run("toggle " + device.Items.First(i => i.Kind == "CheckBox").Number);
            device.WaitFor("Label \"(1/25)\"");
            // Checking the first ride stores a preference whose key joins a prefix, the ride name
            // and its land.
            Assert.True(device.OnMain(() => Xamarin.Essentials.Preferences.Get("RideCheckedValueAstro Orbiter-Tomorrowland", false)));
        }
    }
}
