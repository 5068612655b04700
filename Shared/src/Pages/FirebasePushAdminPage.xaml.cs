/*
 * Shows an admin page that loads the blog RSS feed into a collection view, lets the admin pick a
 * post to prefill a push notification, choose a topic and send it through
 * FirebaseNotificationService. The notification being edited lives in
 * SelectedFirebaseNotificationToSend, which is the binding context of stackNotificationToSend.
 * Tapping a post's button swaps that field for the post's own FirebaseNotificationModel and
 * rebinds the stack. Sending first requires a topic from the picker, whose entries are the enum's
 * names, then asks for confirmation before calling the service.
 */
using FFImageLoading.Forms;
using Microsoft.Toolkit.Parsers.Rss;
using Shared.Enums;
using Shared.Models;
using Shared.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace Shared.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FirebasePushAdminPage : ContentPage
    {
        /// <summary>
        /// Starts as an empty model so the edit stack has a binding context before any post is
        /// chosen.
        /// </summary>
        FirebaseNotificationModel SelectedFirebaseNotificationToSend = new FirebaseNotificationModel();

        public FirebasePushAdminPage(string cameFromNotificationTitle="")
        {
            InitializeComponent();
            stackNotificationToSend.BindingContext = SelectedFirebaseNotificationToSend;
        }

        protected async override void OnAppearing()
        {
            base.OnAppearing();

            foreach (var name in Enum.GetNames(typeof(FirbaseNotificationTopicEnum)))
            {
                pickerTopic.Items.Add(name);
            }


            try
            {
                // Converts the display's pixel width to device-independent units by dividing by
                // density, and uses it as each post's image width.
                var screenWidthInDip = Convert.ToInt32(DeviceDisplay.MainDisplayInfo.Width / DeviceDisplay.MainDisplayInfo.Density);

                var blogRssFeedModel = new List<BlogRssFeedModel>();


                var feedResult = await RssService.GetParsedBlogFeed();
                // A null or empty feed shows the placeholder and returns before ItemsSource is
                // assigned, so the placeholder is not overwritten.
                if(feedResult!=null && feedResult.Any())
                {
                    var feedItemTitles = new List<string>();

                    foreach (var feedItem in feedResult)
                    {
                        // Each post carries a prefilled notification built from its image,
                        // summary, title and link, which the create button later hands to the edit
                        // stack.
                        blogRssFeedModel.Add(new BlogRssFeedModel()
                        {
                            Author = feedItem.Author,
                            Categories = feedItem.Categories,
                            Content = feedItem.Content,
                            ExtraImageUrl = feedItem.ExtraImageUrl,
                            FeedUrl = feedItem.FeedUrl,
                            ImageUrl = feedItem.ImageUrl,
                            InternalID = feedItem.InternalID,
                            MediaUrl = feedItem.MediaUrl,
                            PublishDate = feedItem.PublishDate,
                            Title = feedItem.Title,
                            Summary = feedItem.Summary,
                            PostImageWidth = screenWidthInDip,
                            PostImageSource = new UriImageSource()
                            {
                                Uri = new Uri(feedItem.ImageUrl != null ? feedItem.ImageUrl : "https://media.example/default-post-image.jpg"),
                                CachingEnabled = true,
                                CacheValidity = new TimeSpan(5,0,0,0)
                            },
                            FirebaseNotification=new FirebaseNotificationModel() { 
                                BigPictureUrl =feedItem.ImageUrl,
                                Body = feedItem.Summary,
                                Title = feedItem.Title,
                                PostUrl = feedItem.FeedUrl
                            }
                        });
                        feedItemTitles.Add(feedItem.Title.Trim());
                    }
                }
                else
                {
                    DisplayNoConnection();
                    return;
                }
                RssCollectionView.ItemsSource = blogRssFeedModel;
            }
            catch (Exception)
            {
                DisplayNoConnection();
            }
        }

        public void DisplayNoConnection()
        {
            // A single item with ShowPostInfo false, so the list shows only the message text.
            var blogRssFeedModel = new List<BlogRssFeedModel>() {
                new BlogRssFeedModel()
                {
                    Title="No Connection!",
                    ShowPostInfo=false
                }
            };
            RssCollectionView.ItemsSource = blogRssFeedModel;
        }

        /// <summary>
        /// Reads "w_" and "h_" values from the second-to-last path segment, scales both by 2.625
        /// and keeps the aspect ratio at newWidth. For ".../w_525,h_1050/img.jpg" and newWidth 100:
        /// 200 by 400, ratio 2, result 200. Both values must be present.
        /// </summary>
        public int GetNewHeight(string url, float newWidth)
        {

            if (!String.IsNullOrWhiteSpace(url))
            {
                var urlParams = url.Split('/');
                var sizes = urlParams[urlParams.Length - 2].Split(',');

                double originalWidth = Convert.ToDouble(sizes.Where(w => w.Contains("w_")).FirstOrDefault().Replace("w_", "")) / 2.625;
                double originalHeight = Convert.ToDouble(sizes.Where(w => w.Contains("h_")).FirstOrDefault().Replace("h_", "")) / 2.625;


                double ratio = originalWidth / (double)newWidth;

                var newHeight = Convert.ToInt32(originalHeight / ratio);
                return newHeight;
            }
            else
            {
                // With no url the result is square, equal to the width.
                return Convert.ToInt32(newWidth);
            }
        }

        void BlogPost_Tapped(object sender, EventArgs e)
        {
            // The tap gesture's parameter must be a string form of an absolute address.
            Launcher.OpenAsync(new Uri(((TappedEventArgs)e).Parameter.ToString()));
        }

        private void myBackButton_Clicked(object sender, EventArgs e)
        {
            // Runs on the main thread because the pop touches navigation and UI.
            Device.BeginInvokeOnMainThread(async () =>
            {
                base.OnBackButtonPressed();
                var navDis = new Shared.FrameworkOverrides.NavigationDispatcher(Navigation);
                await navDis.PopAsync(true);
            });
        }

        async void SendFirebaseNotificationButton_Tapped(object sender, EventArgs e)
        {
            // A null or missing selection fails this check, because the cast yields null and the
            // picker's items do not contain it.
            if(pickerTopic.Items.Contains(pickerTopic.SelectedItem as string))
            {
                // Parsing by name succeeds because the picker entries came from Enum.GetNames of
                // the same enum.
                SelectedFirebaseNotificationToSend.Topic = (FirbaseNotificationTopicEnum)Enum.Parse(typeof(FirbaseNotificationTopicEnum), (String)pickerTopic.SelectedItem);
            }
            else
            {
                await DisplayAlert("", "Select A Topic!", "Close"); 
                return;
            }


            // DisplayAlert returns true only when "Send" is chosen.
            if (await DisplayAlert("", "Confirm Send?", "Send", "Cancel"))
            {
                var firebaseNotificationService = new FirebaseNotificationService();
                var serverResponse = await firebaseNotificationService.SendFirebaseNotification(SelectedFirebaseNotificationToSend);
                // The service's response string is shown to the admin unchanged.
                await DisplayAlert("", serverResponse, "Close");
            }
            else
            {
                await DisplayAlert("", "You canceled the notification", "Close");
            }

        }

        void CreateFirebaseNotificationSendButton_Tapped(object sender, EventArgs e)
        {
           // CommandParameter holds the post's own FirebaseNotificationModel. Later edits and the
           // topic therefore change that same object.
           var ButtonAndFirebaseNotification = (sender as ImageButton).CommandParameter;
            SelectedFirebaseNotificationToSend = (FirebaseNotificationModel)ButtonAndFirebaseNotification;
            // Rebinding is required because the field now refers to a new object and the stack
            // would otherwise keep showing the old one.
            stackNotificationToSend.BindingContext = SelectedFirebaseNotificationToSend;
        }

    }
}
