/*
 * Shows a blog RSS feed as a list and, when the page is opened from a notification, first opens
 * that post's web page in the browser. OnAppearing runs each time the page appears. On a
 * notification launch it reads the stored notification JSON by title, deletes it, opens the post
 * and switches the title field to a sentinel. It then loads the parsed feed and maps each item
 * into a view model with screen-sized image dimensions and a new-post flag. It also replaces the
 * stored list of viewed titles. An empty feed or any exception shows a single "No Connection!"
 * item instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Microsoft.Toolkit.Parsers.Rss;
using Newtonsoft.Json;
using Shared.Interfaces;
using Shared.Notifications.DWorldNotifications.BlogNews;
using Shared.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BlogRssFeedPage : ContentPage
    {
        /// <summary>
        /// Empty means the page was opened normally. Otherwise it holds the notification's post
        /// title, and later the comingBackFromSite sentinel.
        /// </summary>
        string _cameFromNotificationTitle = "";
        /// <summary>
        /// Once the title field holds this sentinel, later OnAppearing calls return immediately.
        /// The feed is not reloaded and the post is not reopened when the user comes back from the
        /// browser.
        /// </summary>
        const string comingBackFromSite = "ComingBackFromSite";
        public BlogRssFeedPage(string cameFromNotificationTitle = "")
        {
            InitializeComponent();

            _cameFromNotificationTitle = cameFromNotificationTitle;
        }




        /// <summary>
        /// Because this is async void, nothing awaits it, and every exception inside is caught
        /// below.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            try
            {
                if (!string.IsNullOrWhiteSpace(_cameFromNotificationTitle)) //Was launched by a notification
                {
                    if (_cameFromNotificationTitle != comingBackFromSite)
                    {
                        BlogPostNotificationModel notificationModel = null;

                        var notificationModelString = NotificationAppService.GetBlogPostNotification(_cameFromNotificationTitle);

                        // The stored notification is deleted right after it is read, so it is
                        // handled only once even when it is empty or cannot be used.
                        NotificationAppService.RemoveBlogPostNotification(_cameFromNotificationTitle);

                        if(!string.IsNullOrWhiteSpace(notificationModelString))
                            notificationModel = JsonConvert.DeserializeObject<BlogPostNotificationModel>(notificationModelString);

                        if (notificationModel != null)
                        {
                            // Setting the sentinel after opening the page stops the title-matching
                            // fallback further down from opening the same post a second time.
                            await Launcher.OpenAsync(new Uri(notificationModel.PostUrl));


                            _cameFromNotificationTitle = comingBackFromSite;
                        }

                        // Puts a main flyout page beneath the current bottom of the navigation
                        // stack, so back navigation has a page to return to.
                        if (Navigation.NavigationStack.FirstOrDefault() != null)
                        {
                            new FrameworkOverrides.NavigationDispatcher(Navigation).InsertPageBefore(new MainPage.MainPageFlyout(""), Navigation.NavigationStack.First());
                        }
                    }
                    else
                    {
                        return;
                    }
                }

                var mainScreenWidth = DeviceDisplay.MainDisplayInfo.Width;
                // Pixel width divided by density gives device-independent units. For example, 1080
                // px at density 2.625 gives 411, and the image height becomes 0.7 × 411 = 287.
                var postImageWidth = Convert.ToInt32(mainScreenWidth / DeviceDisplay.MainDisplayInfo.Density);

                List<BlogRssFeedModel> cvSource = new List<BlogRssFeedModel>();

                var currentFeed = await RssService.GetParsedBlogFeed();

                if (currentFeed != null && currentFeed.Any())
                {
                    List<string> viewedBlogTitles = new List<string>();
                    foreach (var newFeedItem in currentFeed)
                    {
                        // An item is marked new only when its title is missing from the previously
                        // stored list and it was published within the last four months.
                        cvSource.Add(new BlogRssFeedModel()
                        {
                            Author = newFeedItem.Author,
                            Categories = newFeedItem.Categories,
                            Content = newFeedItem.Content,
                            ExtraImageUrl = newFeedItem.ExtraImageUrl,
                            FeedUrl = newFeedItem.FeedUrl,
                            ImageUrl = newFeedItem.ImageUrl,
                            InternalID = newFeedItem.InternalID,
                            MediaUrl = newFeedItem.MediaUrl,
                            PublishDate = newFeedItem.PublishDate,
                            Title = newFeedItem.Title,
                            Summary = newFeedItem.Summary,
                            PostImageWidth = postImageWidth,
                            PostImageHeight = (int)(postImageWidth * .7),
                            NewPost = !RssService.ViewedBlogTitles.Contains(newFeedItem.Title) && newFeedItem.PublishDate > DateTime.Now.AddMonths(-4),
                            PostImageSource = new UriImageSource
                            {
                                Uri = new Uri(newFeedItem.ImageUrl ?? "https://blog.example/media/default-post-image.jpg"),
                                CachingEnabled = true,
                                CacheValidity = new TimeSpan(5, 0, 0, 0)
                            },
                            ShareRequest = new ShareTextRequest()
                            {
                                Title = newFeedItem.Title,
                                Uri = newFeedItem.FeedUrl,
                                Subject = newFeedItem.Title
                            }
                        });

                        viewedBlogTitles.Add(newFeedItem.Title.Trim());
                    }
                    // The stored list is replaced with this load's titles, so a post counts as new
                    // only on the first load that includes it.
                    RssService.ViewedBlogTitles = viewedBlogTitles;


                    // This is a fallback for a notification launch without a usable stored model.
                    // It matches the notification title against feed titles, ignoring surrounding
                    // whitespace.
                    if (!string.IsNullOrWhiteSpace(_cameFromNotificationTitle))
                    {
                        if (_cameFromNotificationTitle != comingBackFromSite)
                        {
                            var notificationBlogPost =
                            cvSource.FirstOrDefault(f => f.Title.Trim() == _cameFromNotificationTitle.Trim());
                            if (notificationBlogPost != null)
                            {
                                await Launcher.OpenAsync(new Uri(notificationBlogPost.FeedUrl));
                                _cameFromNotificationTitle = comingBackFromSite;
                            }
                        }
                    }
                }
                else
                {
                    // A null or empty feed is shown the same way as a failure.
                    DisplayNoConnection();
                    return;
                }
                RssCollectionView.ItemsSource = cvSource;
            }
            catch (Exception ex)
            {
                // Any exception in loading, mapping or opening a URI ends in the placeholder list.
                DisplayNoConnection();
            }

        }

        public void DisplayNoConnection()
        {
            var listSource = new List<BlogRssFeedModel>();
            // ShowPostInfo is false here so the item shows only its title text.
            listSource.Add(new BlogRssFeedModel
            {
                Title = "No Connection!",
                ShowPostInfo = false
            });


            RssCollectionView.ItemsSource = listSource;
        }



        /// <summary>
        /// Reads width and height from the second-to-last URL path segment, with comma-separated
        /// tokens such as w_840,h_420, and divides each by 2.625. The height is then scaled to
        /// newWidth. For example, w_840,h_420 gives 320 by 160, and a newWidth of 400 gives a scale
        /// of 0.8 and a height of 200. An empty URL returns newWidth, so the image is square.
        /// </summary>
        public int GetNewHeight(string url, float newWidth)
        {
            if (!string.IsNullOrWhiteSpace(url))
            {
                var getImageProperties = url.Split('/');
                var splitParameters = getImageProperties[getImageProperties.Length - 2].Split(',');
                var currentImageWidth = Convert.ToDouble(splitParameters.Where(w => w.Contains("w_")).FirstOrDefault().Replace("w_", "")) / 2.625;
                var currentImageHeight = Convert.ToDouble(splitParameters.Where(w => w.Contains("h_")).FirstOrDefault().Replace("h_", "")) / 2.625;

                var scaleFactor = (currentImageWidth / newWidth);

                return Convert.ToInt32(currentImageHeight / scaleFactor);
            }
            return Convert.ToInt32(newWidth);
        }




        void BlogPost_Tapped(object sender, EventArgs e)
        {
            // The tap parameter is converted to a string and opened as a URI. The launch task is
            // not awaited.
            Launcher.OpenAsync(new Uri(((TappedEventArgs)e).Parameter.ToString()));
        }

        private async void SharePost_Tapped(object sender, EventArgs e)
        {
            // The button's CommandParameter carries the ShareTextRequest built for the item when
            // the feed was loaded.
            var shareRequest = (sender as ImageButton).CommandParameter as ShareTextRequest;
            try
            {
                await DependencyService.Get<IXamarinEssentialsShare>().ShareBlogPost(shareRequest);

                var analyticsData = new Dictionary<string, string> {{"Title", shareRequest.Title}};

                // The analytics event is sent only after sharing returns without throwing. Errors
                // are reported to Crashes instead.
                Analytics.TrackEvent("Blog Post Shared", analyticsData);
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
        }




        void myBackButton_Clicked(object sender, EventArgs e)
        {

            // Runs on the main thread. OnBackButtonPressed's result is ignored, and the page is
            // then popped with animation.
            Device.BeginInvokeOnMainThread(async () =>
            {

                OnBackButtonPressed();
                await new FrameworkOverrides.NavigationDispatcher(Navigation).PopAsync(true);

            });
        }
    }
}
