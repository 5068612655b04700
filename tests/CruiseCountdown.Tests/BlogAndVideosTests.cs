/*
 * Drives the app through the AppOnDevice harness to check the blog feed page and the videos page.
 * Each test launches the app with a notification name, waits for given text, taps or toggles items
 * by their on-screen number, and asserts on the rendered screen, on OutsideOpenings (links and
 * shares handed out of the app) and on settings read on the main thread through OnMain. The
 * unreachable-feed test swaps an environment variable and restores it in finally, so the other
 * tests keep the usual addresses.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using AndroidDevice;
using Shared.Services;
using Xunit;

namespace CruiseCountdown.Tests
{
    /// <summary>
    /// The blog feed (BlogRssFeedPage, opened by a notification named after a post title) and the channel's videos
    /// (YouTubeRssPage, opened by the NewVideosPage notification), read from the WebApis stand-in.
    /// </summary>
    public class BlogAndVideosTests
    {
        /// <summary>
        /// Feed post titles: PoolPost is also the notification name that opens the blog page, and
        /// TipsPost is the post tapped and shared.
        /// </summary>
        const string PoolPost = "Resort Pool Refurbishment Dates";
        const string TipsPost = "Five Tips For Your First Day In The Park";

        [Fact]
        public void ABlogPostNotificationOpensThePostOverTheFeedAndPostsOpenAndShare()
        {
            // A post title as the notification name lands on BlogRssFeedPage and also hands that
            // post's link out of the app, as the OutsideOpenings check below shows.
            var device = AppOnDevice.Start("NotificationName=" + PoolPost);

            string feed = device.WaitFor("Welcome To The Blog");
            Assert.Contains("> BlogRssFeedPage", feed);
            Assert.Contains(device.OutsideOpenings, o => o.Data?.EndsWith("/blog/resort-pool-refurbishment-dates/") == true);
            // A feed row joins image path, the New! marker and the title with " · ", so this
            // checks one unseen recent post with its marker in place.
            Assert.Contains("/media/blog/w_1050,h_600/holiday-parade.png · New! · New Holiday Parade Schedule Announced · ", feed);

            // Tapping a post title hands its blog link out of the app.
            device.Run("tap " + TipsPost);
            Assert.Contains(device.OutsideOpenings, o => o.Data?.EndsWith("/blog/five-tips-for-your-first-day-in-the-park/") == true);

            // The share opening carries the post title as Title and its link as Text.
            device.Run("tap " + ShareButtonAfter(device, TipsPost));
            var shared = device.OutsideOpenings.Last();
            Assert.Equal(TipsPost, shared.Title);
            Assert.EndsWith("/blog/five-tips-for-your-first-day-in-the-park/", shared.Text);

            // Back leaves the feed for the main flyout page.
            device.Run("back");
            device.WaitFor("> MainPageFlyoutDetail");
        }

        [Fact]
        public void APostIsNewOnlyWhileUnseenAndYoungerThanFourMonths()
        {
            var device = AppOnDevice.Start("NotificationName=" + PoolPost);
            // On a fresh install TipsPost carries New! while the packing-list post does not, even
            // though neither has been seen yet.
            string first = device.WaitFor("Welcome To The Blog");
            Assert.Contains("New! · " + TipsPost, first);
            Assert.DoesNotContain("New! · Packing List For A Summer Trip", first);
            // Showing the feed records titles in ViewedBlogTitles, both marked and unmarked posts.
            // The value is read on the main thread through OnMain.
            Assert.Contains(TipsPost, device.OnMain(() => RssService.ViewedBlogTitles));
            Assert.Contains("Ride Height Requirements Updated, Measure Before You Go", device.OnMain(() => RssService.ViewedBlogTitles));

            // The next launch on the same phone: every post has been seen.
            device.Start("NotificationName=" + PoolPost);
            // Start on the same device keeps the stored settings, so the titles recorded above now
            // rule out every marker.
            string second = device.WaitFor("Welcome To The Blog");
            Assert.DoesNotContain("New!", second);
        }

        /// <summary>
        /// The blog shows its "No Connection!" card. The videos page puts up the same one-card list, but its XAML
        /// shows a card's title only with the post info, so that card is an empty embed without text.
        /// </summary>
        [Theory]
        [InlineData("BLOG_FEED_URL", "http://127.0.0.1:9/feed", PoolPost, "BlogRssFeedPage", "item 1: No Connection!")]
        [InlineData("YOUTUBE_API_BASE_URL", "http://127.0.0.1:9", "NewVideosPage", "YouTubeRssPage", "item 1: FullScreenEnabledWebView source=https://www.youtube.com/embed/\n")]
        public void AnUnreachableFeedShowsOnlyTheNoConnectionCard(string setting, string closedPort, string notificationName, string page, string card)
        {
            // RssService reads BLOG_FEED_URL on each call, so changing it in this process affects
            // the next launch; the old value is kept for the finally block.
            string address = Environment.GetEnvironmentVariable(setting);
            Environment.SetEnvironmentVariable(setting, closedPort);
            try
            {
                var device = AppOnDevice.Start("NotificationName=" + notificationName);

                // Carriage returns are removed so the expected video card text, which ends in \n,
                // matches on either line ending.
                string screen = device.WaitFor("item 1:").Replace("\r", "");
                Assert.Contains("> " + page, screen);
                Assert.Contains(card, screen);
                // No second item means the failure yields exactly one card.
                Assert.DoesNotContain("item 2:", screen);
                // The failed download must show as a card, not as a crash.
                Assert.Empty(device.Crashes);
            }
            finally
            {
                // Setting a variable to null removes it, so an originally unset variable is unset
                // again.
                Environment.SetEnvironmentVariable(setting, address);
            }
        }

        [Fact]
        public void TheVideosNotificationShowsEachTabsVideosThatOpenAndShare()
        {
            // The videos page opens on its Rides tab, as the titles checked below show.
            var device = AppOnDevice.Start("NotificationName=NewVideosPage");

            string rides = device.WaitFor("Seven Dwarfs Mine Train Night Ride");
            Assert.Contains("> YouTubeRssPage", rides);
            // Each card's embed source ends in the video id, followed by the New! marker and the
            // title.
            Assert.Contains("source=https://www.youtube.com/embed/cD5fRide001 · New! · Space Mountain Front Row Ride", rides);
            Assert.DoesNotContain("Castle Fireworks In 60 Seconds", rides);
            Assert.DoesNotContain("Park Tickets Explained", rides);

            device.Run("tap Shorts");
            string shorts = device.WaitFor("Best Snack On Main Street");
            Assert.Contains("Castle Fireworks In 60 Seconds", shorts);
            Assert.DoesNotContain("Space Mountain Front Row Ride", shorts);

            device.Run("tap Info");
            string info = device.WaitFor("How To Use Lightning Lane");
            Assert.Contains("Park Tickets Explained", info);
            Assert.DoesNotContain("Best Snack On Main Street", info);
            // Channel Trailer shows on none of the three tabs.
            Assert.DoesNotContain("Channel Trailer", info + rides + shorts);

            // Tapping a video hands its watch URL, not the embed URL, out of the app.
            device.Run("tap Park Tickets Explained");
            Assert.Equal("https://www.youtube.com/watch?v=aB3dInfo001", device.OutsideOpenings.Last().Data);

            device.Run("tap " + ShareButtonAfter(device, "Park Tickets Explained"));
            var shared = device.OutsideOpenings.Last();
            Assert.Equal("Park Tickets Explained", shared.Title);
            Assert.Equal("https://www.youtube.com/watch?v=aB3dInfo001", shared.Text);

            device.Run("back");
            device.WaitFor("> MainPageFlyoutDetail");
        }

        [Fact]
        public void AVideoSeenOnceIsNoLongerNew()
        {
            var device = AppOnDevice.Start("NotificationName=NewVideosPage");
            // On the first visit the Rides video is marked New!.
            device.WaitFor("New! · Space Mountain Front Row Ride");

            device.Run("tap Shorts");
            device.WaitFor("New! · Castle Fireworks In 60 Seconds");
            device.Run("tap Rides");
            // After switching away and back, the Rides videos count as seen, so the marker is
            // gone.
            string rides = device.WaitFor("Space Mountain Front Row Ride");
            Assert.DoesNotContain("New!", rides);
        }

        [Fact]
        public void ThisVariantTurnsNoBlogPostIntoAReminder()
        {
            var device = AppOnDevice.StartOnHomePage();
            device.Run("flyout");
            device.Run("tap Settings");
            for (int i = 0; i < 6; i++)
            {
                // Six taps on Version reveal the debug settings, including Create Blog
                // Notifications.
                device.Run("tap Version");
            }
            device.WaitFor("Create Blog Notifications");
            // Without this a fresh install's download date (now) already rules every post out.
            var disregardDate = device.Items.First(i => i.Kind == "Label" && i.Text == "Debug Disregard Blog Date");
            // The switch sits one number before its label, hence the minus one.
            device.Run("toggle " + (disregardDate.Number - 1));
            Assert.True(device.OnMain(() => Shared.Models.AppSettings.DebugDisregardBlogDate));

            // The feed has unseen recent posts to turn into reminders.
            Assert.NotEmpty(Task.Run(() => RssService.GetNewPosts()).GetAwaiter().GetResult());

            // Tapping starts creating the notifications; the one-second wait gives that work time
            // to finish before the check.
            device.Run("tap Create Blog Notifications");
            device.WaitSeconds(1);

            // The feed held unseen recent posts, yet no blog notification was stored.
            Assert.Empty(device.OnMain(() => NotificationAppService.BlogNotifications));
        }

        /// <summary>The number of the share button in the card whose title label shows the text.</summary>
        static int ShareButtonAfter(Device device, string title)
        {
            // Screen refreshes Items before the search.
            device.Screen();
            var label = device.Items.First(i => i.Kind == "Label" && i.Text == title);
            // The share button is taken to be the first image button after the title label in
            // screen order.
            return device.Items.First(i => i.Number > label.Number && i.Kind == "ImageButton").Number;
        }
    }
}
