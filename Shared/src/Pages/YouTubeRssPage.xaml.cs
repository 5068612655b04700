/*
 * Shows YouTube videos for the selected tab as a list, flags videos not listed before as new, and
 * opens a post or video in the browser when the page was opened from a notification. The
 * constructor stores the notification title and fills the list. OnAppearing then either inserts
 * the main flyout beneath this page or opens a stored blog post. PopulateCollectionView opens the
 * video whose title matches the notification. Both switch the stored title to a marker once
 * handled, so later appearances and tab-driven repopulations open nothing again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Shared.FrameworkOverrides;
using Shared.Interfaces;
using Shared.Notifications.DWorldNotifications.BlogNews;
using Shared.Pages.MainPage;
using Shared.Services;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class YouTubeRssPage : ContentPage
    {
        /// <summary>
        /// Empty when the page opens normally. Otherwise it holds the notification title, or the
        /// handled marker after first use.
        /// </summary>
        private string _cameFromNotificationTitle;
        /// <summary>
        /// Marker meaning the notification has been handled. OnAppearing and PopulateCollectionView
        /// both skip their notification work when they see it.
        /// </summary>
        private const string comingBackFromSite = "ComingBackFromSite";

        public YouTubeRssPage(string cameFromNotificationTitle = "")
        {
            InitializeComponent();
            _cameFromNotificationTitle = cameFromNotificationTitle;
            MainPageMenuService.SetAlreadyVisited(Enums.MainPageMenuEnum.Videos, true);
            Analytics.TrackEvent("Openiing Videos Page");
            try
            {
                PopulateCollectionView();
            }
            catch (Exception)
            {
                // Replaces the list with the single placeholder item when starting population
                // throws.
                DisplayNoConnection();
                return;
            }
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            if (!string.IsNullOrWhiteSpace(_cameFromNotificationTitle))
            {
                if (_cameFromNotificationTitle == "NewVideosPage")
                {
                    // Puts the main flyout below the current root of the stack, and only when the
                    // stack has a root.
                    if (Navigation.NavigationStack.FirstOrDefault() != null)
                    {
                        var dispatcher = new NavigationDispatcher(Navigation);
                        dispatcher.InsertPageBefore(new MainPageFlyout(string.Empty), Navigation.NavigationStack.First());
                    }
                    // The next appearance then takes the early return in the branch below.
                    _cameFromNotificationTitle = comingBackFromSite;
                    return;
                }
                else if(_cameFromNotificationTitle == comingBackFromSite)
                {
                    return;
                }

                BlogPostNotificationModel newModel = null;
                // The stored notification is looked up by title and removed at once, so it is read
                // only once. A non-blank value is JSON for a blog post model.
                var blogPostPath = NotificationAppService.GetBlogPostNotification(_cameFromNotificationTitle);
                NotificationAppService.RemoveBlogPostNotification(_cameFromNotificationTitle);
                if (!string.IsNullOrWhiteSpace(blogPostPath))
                {                
                    newModel = Newtonsoft.Json.JsonConvert.DeserializeObject<BlogPostNotificationModel>(blogPostPath);
                }

                if(newModel != null)
                {
                    await Launcher.OpenAsync(new Uri(newModel.PostUrl));
                    _cameFromNotificationTitle = comingBackFromSite;
                }
   
                // The flyout is inserted whether or not a blog post was found.
                if (Navigation.NavigationStack.FirstOrDefault() != null)
                {
                    var dispatcher = new NavigationDispatcher(Navigation);
                    dispatcher.InsertPageBefore(new MainPageFlyout(string.Empty), Navigation.NavigationStack.First());
                }
            }
        }

        public async void PopulateCollectionView()
        {
            var mainDisplayInfo = DeviceDisplay.MainDisplayInfo;
            // Converts pixels to device-independent units. For example, 1080 px at density 2.625
            // gives 411. The image height is then (int)(411 * .6) = 246, since the cast truncates.
            var width = Convert.ToInt32(mainDisplayInfo.Width / mainDisplayInfo.Density);
            List<YouTubeRssFeedModel> feedResult = new List<YouTubeRssFeedModel>();
            // Uses the first tab when none is selected (index -1). Videos are matched by their
            // category's ToString against the tab text, so tab labels must equal category names.
            var selectedTabText = YouTubeTabView.TabItems[YouTubeTabView.SelectedIndex != -1 ? YouTubeTabView.SelectedIndex : 0].Text;
            IEnumerable<YouTubeVideoData> result = await new YouTubeApiService().GetYouTubeApiResults();
            result = result.Where(w => w.YouTubeCategory.ToString() == selectedTabText);
            if (result != null && result.Any())
            {
                // NewPost is computed against the ids viewed before this call, and every listed id
                // is added afterwards. A video is therefore flagged new only the first time it is
                // listed.
                var viewedIds = YouTubeApiService.ViewedYouTubeVideoIds;
                var newViewedIds = new List<string>();
                foreach (var youTubeItem in result)
                {
                    feedResult.Add(new YouTubeRssFeedModel
                    {
                        VideoId = youTubeItem.VideoId,
                        Title = youTubeItem.Title,
                        FeedUrl = youTubeItem.Link,
                        PostImageWidth = width,
                        PostImageHeight = (int)(width * .6),
                        NewPost = !viewedIds.Contains(youTubeItem.VideoId),
                        ShareRequest = new ShareTextRequest()
                        {
                            Title = youTubeItem.Title,
                            Uri = youTubeItem.Link,
                            Subject = youTubeItem.Title
                        }
                    });
                    newViewedIds.Add(youTubeItem.VideoId);
                }
                YouTubeApiService.ViewedYouTubeVideoIds.AddRangeUnique(newViewedIds);
                if(!string.IsNullOrWhiteSpace(_cameFromNotificationTitle) && _cameFromNotificationTitle != comingBackFromSite)
                {
                    // Compares trimmed titles, so stray spaces in the notification title don't
                    // prevent the match.
                    var selectedFeedModel = feedResult.FirstOrDefault(f => f.Title.Trim() == _cameFromNotificationTitle.Trim());
                    if(selectedFeedModel != null)
                    {
                        await Launcher.OpenAsync(new Uri(selectedFeedModel.FeedUrl));
                        _cameFromNotificationTitle = comingBackFromSite;
                    }
                }
            }
            else
            {
                // A tab with no matching videos also shows the no-connection placeholder.
                DisplayNoConnection();
                return;
            }
            RssCollectionView.ItemsSource = feedResult;
        }

        public void DisplayNoConnection()
        {
            var list = new List<YouTubeRssFeedModel>
            {
                new YouTubeRssFeedModel
                {
                    // Only this item is shown, with post details turned off.
                    Title = "No Connection!",
                    ShowPostInfo = false,
                }
            };
            RssCollectionView.ItemsSource = list;
        }

        /// <summary>
        /// Reads "w_" and "h_" entries from the second-to-last path segment and scales the height
        /// to newWidth. For example, "w_1050,h_525" with newWidth 200 gives 400 and 200, a ratio of
        /// 2, and a height of 100. The division by 2.625 cancels out in the ratio. A blank url
        /// returns newWidth.
        /// </summary>
        public int GetNewHeight(string url, float newWidth)
        {
            if (!string.IsNullOrWhiteSpace(url))
            {
                var urlParts = url.Split('/');
                var dimensionSection = urlParts[urlParts.Length - 2].Split(',');
                var originalImageWidth = Convert.ToDouble(dimensionSection.Where(w => w.Contains("w_")).FirstOrDefault().Replace("w_", "")) / 2.625;
                var originalImageHeight = Convert.ToDouble(dimensionSection.Where(w => w.Contains("h_")).FirstOrDefault().Replace("h_", "")) / 2.625;
                var ratio = originalImageWidth / newWidth;
                var newHeight = originalImageHeight / ratio;
                return Convert.ToInt32(newHeight);
            }
            return Convert.ToInt32(newWidth);
        }

        private void BlogPost_Tapped(object sender, EventArgs e)
        {
            // The tap parameter is the URL string bound to the item.
            Launcher.OpenAsync(new Uri((((TappedEventArgs)e).Parameter).ToString()));
        }

        private async void SharePost_Tapped(object sender, EventArgs e)
        {
            // The parameter is the ShareTextRequest built for each item in PopulateCollectionView.
            var shareRequest = (ShareTextRequest)(sender as ImageButton).CommandParameter;
            try
            {
                await DependencyService.Get<IXamarinEssentialsShare>().ShareBlogPost(shareRequest);
                var analyticsSharedInfo = new Dictionary<string, string>
                {
                    { "Title" , shareRequest.Title }
                };
                // Analytics is recorded only after sharing returns. A share failure is sent to
                // Crashes and not rethrown.
                Analytics.TrackEvent("Blog Post Shared", analyticsSharedInfo);
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
        }

        private void myBackButton_Clicked(object sender, EventArgs e)
        {
           Device.BeginInvokeOnMainThread(async () =>
           {
               // Runs the back-button handler, then pops this page, on the main thread.
               OnBackButtonPressed();
               await new NavigationDispatcher(Navigation).PopAsync(true);
           });
        }

        private void YouTubeTabView_SelectionChanged(object sender, TabSelectionChangedEventArgs e)
        {
            // Refills the list only when the tab position actually changed.
            if(e.NewPosition != e.OldPosition)
            {
                PopulateCollectionView();
            }
        }
    }
}
