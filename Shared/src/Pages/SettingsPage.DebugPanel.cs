/*
 * Handlers for the settings page's debug and support controls: restoring or looking up a purchase,
 * unlocking premium with a typed code, resetting stored flags, credits and pop-up choices,
 * managing local and Firebase topic notifications, and saving feature toggles to a database
 * record. Most handlers write straight into static AppSettings, PdfSettings or Preferences values,
 * so their effect lives outside this page and is read wherever those settings are used. Several
 * handlers are async void and await platform alerts. Failures in the blog-notification handlers go
 * to App Center after it is started with the platform secrets, while a failed feature-toggle save
 * shows the exception message instead.
 */
#pragma warning disable CS1591
using System;
using System.Collections.Generic;
using System.Linq;
using Plugin.FirebasePushNotification;
using Shared.FirebaseModels;
using Shared.FrameworkOverrides;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Microsoft.Toolkit.Parsers.Rss;
using Shared.Enums;
using Shared.Interfaces;
using Shared.Models;
using Shared.PopUpServiceFolder;
using Shared.Services;
using Shared.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Pages
{
    public partial class SettingsPage : ContentPage
    {
        /// <summary>
        /// Asks PurchaseService whether the item was bought. A true result fades the purchase
        /// overlay out over 300 ms before hiding it, so the fade is visible, and then confirms the
        /// purchase. Any other result offers to open a contact email.
        /// </summary>
        private async void CheckForPreviousPurchase(object sender, EventArgs e)
        {
            var purchaseService = new PurchaseService();
            var wasPurchased = await purchaseService.WasItemPurchased();
            if (wasPurchased == true)
            {
                await PurchaseOverlayLayout.FadeTo(0, 300);
                PurchaseOverlayLayout.IsVisible = false;
                await DisplayAlert("Confirmed!", "Your purchase has been reinstated.", "OK");
            }
            else
            {
                // DisplayAlert with two buttons returns true only when the first button, "Contact
                // Developer", is pressed.
                var contactDeveloper = await DisplayAlert("Purchase Not Found!", "We could not find your previous purchase would you like to contact the developer?", "Contact Developer", "No Thank You");
                if (contactDeveloper)
                {
                    await EmailService.SendContactDeveloperEmail();
                }
            }
        }

        /// <summary>
        /// Compares the typed code with a fixed set of codes, ignoring case under the current
        /// culture. Each match sets FullApp, shows a thank-you alert and logs the lowercased code
        /// under "Activated", then returns so the later checks are skipped. No match logs the code
        /// under "INVALID". Blank or whitespace input returns before any alert or tracking. The
        /// alerts are not awaited, so tracking runs while the alert is still open.
        /// </summary>
        private void btnActivatePremiumWithCode_Clicked(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(entActivationCode.Text))
                return;

            if (entActivationCode.Text.Equals("freeudcapp", StringComparison.CurrentCultureIgnoreCase))
            {
                AppSettings.FullApp = true;
                DisplayAlert("Activation Successful!", "Premium version unlocked, enjoy!", "Close");

                var analyticsKeyValuePairs = new Dictionary<string, string>
                {
                    {"Activated", entActivationCode.Text.ToLower() }
                };
                Analytics.TrackEvent("btnActivatePremiumWithCode_Clicked", analyticsKeyValuePairs);
                return;
            }

            // Besides FullApp, this code also sets JoinedBeta and ShowNewMainPageUI. It subscribes
            // to the Beta Firebase topic only when AppSettings.IsDisneyCountdown is set.
            if (entActivationCode.Text.Equals("freebetatester", StringComparison.CurrentCultureIgnoreCase))
            {
                if(AppSettings.IsDisneyCountdown)
                {
                    FirebaseNotificationService.SubscribeToFirebaseNotificationTopic(FirbaseNotificationTopicEnum.Beta);
                }
                AppSettings.FullApp = true;
                AppSettings.JoinedBeta = true;
                AppSettings.ShowNewMainPageUI = true;
                DisplayAlert("Activation Successful!", "Premium version unlocked, thank you for joining my beta program. \n\nPlease email me if you run into any bugs within the app. \nThank you and Enjoy!\n   Morgan", "Close");

                var analyticsKeyValuePairs = new Dictionary<string, string>
                {
                    {"Activated", entActivationCode.Text.ToLower() }
                };
                Analytics.TrackEvent("btnActivatePremiumWithCode_Clicked", analyticsKeyValuePairs);
                return;
            }

            if (entActivationCode.Text.Equals("freeshareuser", StringComparison.CurrentCultureIgnoreCase))
            {
                AppSettings.FullApp = true;
                DisplayAlert("Activation Successful!", "Premium version unlocked, thank you for helping to spread the word about the app.\nThank you and Enjoy!\n   Morgan", "Close");

                var analyticsKeyValuePairs = new Dictionary<string, string>
                {
                    {"Activated", entActivationCode.Text.ToLower() }
                };
                Analytics.TrackEvent("btnActivatePremiumWithCode_Clicked", analyticsKeyValuePairs);
                return;
            }

            if (entActivationCode.Text.Equals("freesubscribeuser", StringComparison.CurrentCultureIgnoreCase))
            {
                AppSettings.FullApp = true;
                DisplayAlert("Activation Successful!", "Premium version unlocked, thank you for subscribing to our YouTube channel.\nThank you and Enjoy!\n   Morgan", "Close");

                var analyticsKeyValuePairs = new Dictionary<string, string>
                {
                    {"Activated", entActivationCode.Text.ToLower() }
                };
                Analytics.TrackEvent("btnActivatePremiumWithCode_Clicked", analyticsKeyValuePairs);
                return;
            }

            if (entActivationCode.Text.Equals("freefollowuser", StringComparison.CurrentCultureIgnoreCase))
            {
                AppSettings.FullApp = true;
                DisplayAlert("Activation Successful!", "Premium version unlocked, thank you for following us on Instagram.\nThank you and Enjoy!\n   Morgan", "Close");

                var analyticsKeyValuePairs = new Dictionary<string, string>
                {
                    {"Activated", entActivationCode.Text.ToLower() }
                };
                Analytics.TrackEvent("btnActivatePremiumWithCode_Clicked", analyticsKeyValuePairs);
                return;
            }

            // Reached only when none of the codes above matched, so any non-blank unknown text is
            // reported as invalid.
            DisplayAlert("Not Activated", "The code you entered is invalid", "Close");
            var invalidKeyValuePairs = new Dictionary<string, string>
            {
                {"INVALID", entActivationCode.Text.ToLower() }
            };
            Analytics.TrackEvent("btnActivatePremiumWithCode_Clicked", invalidKeyValuePairs);
        }

        /// <summary>
        /// Clears the don't-show-again choice for three pop-up types so those pop-ups can appear
        /// again.
        /// </summary>
        private void ResetDontShowAgain_Click(object sender, EventArgs e)
        {
            PopUpService.SetDontShowAgain(false, PopUpTypeEnum.AddUserDevicePhoto);
            PopUpService.SetDontShowAgain(false, PopUpTypeEnum.DeleteUserDevicePhoto);
            PopUpService.SetDontShowAgain(false, PopUpTypeEnum.OkCancelRememberDataCharges);
        }

        /// <summary>
        /// Puts the id returned by PurchaseService into the entry so it can be read on screen.
        /// </summary>
        private async void GetPurchaseId_Clicked(object sender, EventArgs e)
        {
            var purchaseService = new PurchaseService();
            var purchaseId = await purchaseService.GetPurchaseId();
            entPurchaseId.Text = purchaseId;
            return;
        }

        /// <summary>
        /// Leaving the start time picker resets notifications through the platform
        /// INotificationHelper, so the schedule follows the edited time.
        /// </summary>
        private void StartTimePicker_Unfocused(object sender, FocusEventArgs e)
        {
            DependencyService.Get<INotificationHelper>().ResetNotificationsDependency();
        }

        /// <summary>
        /// Same reset as for the start picker, triggered after the finish time is edited.
        /// </summary>
        private void FinishTimePicker_Unfocused(object sender, FocusEventArgs e)
        {
            DependencyService.Get<INotificationHelper>().ResetNotificationsDependency();
        }

        /// <summary>
        /// An empty list means no photo counts as unlocked any more.
        /// </summary>
        private void btnResetFreePhotos_Clicked(object sender, EventArgs e)
        {
            AppSettings.UnlockedImages = new List<string>();
        }

        /// <summary>
        /// Clears both the earned credits and the unlocked flag, so the slideshow has to be earned
        /// again.
        /// </summary>
        private void btnResetSlideshowCredits_Clicked(object sender, EventArgs e)
        {
            AppSettings.RewardedAdSlideshowCredits = 0;
            AppSettings.SlideshowUnlocked = false;
        }

        /// <summary>
        /// Clears both the PDF credits and the unlocked flag, in the same way as the slideshow
        /// reset.
        /// </summary>
        private void btnResetPackingListPdfCredits_Clicked(object sender, EventArgs e)
        {
            AppSettings.RewardedAdPackingListPdfCredits = 0;
            AppSettings.PackingListPdfUnlocked = false;
        }
        
        /// <summary>
        /// The label follows the value stored in AppSettings at the time of the call.
        /// </summary>
        private void SetIsOutOfUSATestModeButtonText(bool IsOutOfUSATestMode)
        {
            if (AppSettings.IsOutOfUSATestMode)
            {
                btnIsOutOfUSATestMode.Text = "IsOutOfUSATestMode - On";
            }
            else
            {
                btnIsOutOfUSATestMode.Text = "IsOutOfUSATestMode - OFF";
            }
        }
        
        /// <summary>
        /// Flips the stored flag first, then refreshes the label so it shows the new state.
        /// </summary>
        private void btnIsOutOfUSATestMode_Clicked(object sender, EventArgs e)
        {
            AppSettings.IsOutOfUSATestMode = !AppSettings.IsOutOfUSATestMode;
            
            SetIsOutOfUSATestModeButtonText(AppSettings.IsOutOfUSATestMode);
        }

        /// <summary>
        /// Only iOS asks for the pending notification requests; on other platforms the button does
        /// nothing.
        /// </summary>
        private void DisplayIOSNotifications_Clicked(object sender, EventArgs e)
        {
            if (Device.RuntimePlatform == Device.iOS)
            {
                DependencyService.Get<INotificationHelper>().IOSGetPendingNotificationRequestsAsyncDependency();
            }
        }

        /// <summary>
        /// Hands the full notification reset to the platform INotificationHelper implementation.
        /// </summary>
        private void DebugResetAllNotifications_Clicked(object sender, EventArgs e)
        {
            DependencyService.Get<INotificationHelper>().DebugResetAllNotificationsDependency();
        }

        /// <summary>
        /// Fetches new posts from RssService. For each post it removes that post's blog
        /// notification and marks it as not delivered, both keyed by title. A null result restarts
        /// App Center and logs network and device details. In both cases the stored
        /// BlogNotifications and ViewedBlogTitles lists are then emptied. An exception skips that
        /// clearing and is reported through Crashes.TrackError with the exception text.
        /// </summary>
        private async void ClearBlogNotificationsButton_Click(object sender, EventArgs e)
        {
            try
            {
                var blogPosts = await RssService.GetNewPosts();
                if (blogPosts != null)
                {
                    foreach (var blogPost in blogPosts)
                    {
                        NotificationAppService.RemoveBlogPostNotification(blogPost.Title);
                        NotificationAppService.SetNotificationDelivered(blogPost.Title, false);
                    }
                    await DisplayAlert("", "Worked!", "Close");
                }
                else
                {
                    await DisplayAlert("", "DID NOT WORK!!!", "Close");
                    // Starts App Center with the Android and iOS secrets from AppSettings before
                    // the event is tracked.
                    AppCenter.Start($"android={AppSettings.AppCenterSecretAndroid};ios={AppSettings.AppCenterSecretIos}", typeof(Analytics), typeof(Crashes));
                    var analyticsKeyValuePairs = new Dictionary<string, string>
                    {
                        {"IN GetBlogFeedXml", "" },
                        {"NetworkAccess", Connectivity.NetworkAccess.ToString()},
                        {"DeviceInfoManufacturer", DeviceInfo.Manufacturer},
                        {"DeviceInfoName", DeviceInfo.Name},
                        {"DeviceInfoModel", DeviceInfo.Model},
                    };
                    Analytics.TrackEvent("ERROR blogPosts ClearBlogNotificationsButton_Click NULL", analyticsKeyValuePairs);
                }
                // Runs after either branch, so both lists are emptied even when no posts came
                // back.
                NotificationAppService.BlogNotifications = new List<string>();
                RssService.ViewedBlogTitles = new List<string>();
            }
            catch (Exception exc)
            {
                await DisplayAlert("", "DID NOT WORK!!!\n\nand\n CRASHED!!!!", "Close");
                AppCenter.Start($"android={AppSettings.AppCenterSecretAndroid};ios={AppSettings.AppCenterSecretIos}", typeof(Analytics), typeof(Crashes));
                var analyticsKeyValuePairs = new Dictionary<string, string>
                {
                    {"ERROR ClearBlogNotificationsButton_Click", "" },
                    {"ExceptionToString", exc.ToString()},
                    {"NetworkAccess", Connectivity.NetworkAccess.ToString()},
                    {"DeviceInfoManufacturer", DeviceInfo.Manufacturer},
                    {"DeviceInfoName", DeviceInfo.Name},
                    {"DeviceInfoModel", DeviceInfo.Model},
                };
                Crashes.TrackError(exc, analyticsKeyValuePairs);
            }
        }

        /// <summary>
        /// Builds notifications from new blog posts. Exceptions are caught and sent to Crashes with
        /// the exception text, network access and device details, and no alert is shown either way.
        /// </summary>
        private void CreateBlogNotificationsButton_Click(object sender, EventArgs e)
        {
            try
            {
                NotificationAppService.ConvertNewBlogPostsToNotifications();
            }
            catch (Exception exc)
            {
                AppCenter.Start($"android={AppSettings.AppCenterSecretAndroid};ios={AppSettings.AppCenterSecretIos}", typeof(Analytics), typeof(Crashes));
                var analyticsKeyValuePairs = new Dictionary<string, string>
                {
                    {"ERROR CreateBlogNotificationsButton_Click", "" },
                    {"ExceptionToString", exc.ToString()},
                    {"NetworkAccess", Connectivity.NetworkAccess.ToString()},
                    {"DeviceInfoManufacturer", DeviceInfo.Manufacturer},
                    {"DeviceInfoName", DeviceInfo.Name},
                    {"DeviceInfoModel", DeviceInfo.Model},
                };
                Crashes.TrackError(exc, analyticsKeyValuePairs);
            }
        }

        /// <summary>
        /// Runs on the main thread. It first calls the page's own back-button handling, then pops
        /// this page with animation through NavigationDispatcher.
        /// </summary>
        private void myBackButton_Clicked(object sender, EventArgs e)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                OnBackButtonPressed();
                var navDispatcher = new NavigationDispatcher(this.Navigation);
                await (navDispatcher.PopAsync(true));
            });
        }

        /// <summary>
        /// Sets the three intro-step keys to false so each intro step counts as not completed.
        /// </summary>
        private void Button_Clicked(object sender, EventArgs e)
        {
            Preferences.Set("IntroStepComplete1", false);
            Preferences.Set("IntroStepComplete2", false);
            Preferences.Set("IntroStepComplete3", false);
        }

        /// <summary>
        /// Resets both PDF usage flags, covering printing and sending.
        /// </summary>
        private void btnResetChecklistPDFNotUsed_Clicked(object sender, EventArgs e)
        {
            PdfSettings.UserHasUsedPrintPdf = false;
            PdfSettings.UserHasUsedSendPdf = false;
        }

        /// <summary>
        /// Copies globalCurrentAppPrices into the toggle object before saving, so the stored record
        /// carries those prices. On failure it shows the exception message and returns before the
        /// success alert.
        /// </summary>
        private async void btnCreateAppFeatureToggles_Clicked(object sender, EventArgs e)
        {
            AppSettings.AppFeatureToggles.CurrentAppPrices = globalCurrentAppPrices;
            var appFeatureTogglesService = new AppFeatureTogglesService();
            try
            {
                await appFeatureTogglesService.UpdateAppFeatureTogglesDatabaseRecord(AppSettings.AppFeatureToggles);
            }
            catch (Exception ex)
            {
                await DisplayAlert("", ex.Message, "Close");
                return;
            }
            await DisplayAlert("", "Worked!", "Close");
        }

        /// <summary>
        /// Turns the debug panel flag on when the entry text equals a fixed value; nothing here
        /// turns it back off.
        /// </summary>
        private void AppFeatureTogglesEntry_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (e.NewTextValue == "1971")
            {
                AppSettings.AppFeatureDebugPanelEnabled = true;
            }
        }

        /// <summary>
        /// Opens the admin page with an empty string argument. PushAsync is not awaited, so the
        /// handler returns before navigation completes.
        /// </summary>
        private void btnFirebasePushAdminPageButton_Clicked(object sender, EventArgs e)
        {
            var navDispatcher = new NavigationDispatcher(Navigation);
            navDispatcher.PushAsync(new FirebasePushAdminPage(""));
        }

        /// <summary>
        /// The six handlers from here on each subscribe or unsubscribe the device for one Firebase
        /// topic, in pairs for Beta, TestingTesting and DisneyNews.
        /// </summary>
        private void btnSubscribeBetaNotifications_Clicked(object sender, EventArgs e)
        {
            FirebaseNotificationService.SubscribeToFirebaseNotificationTopic(FirbaseNotificationTopicEnum.Beta);
        }

        private void btnUnsubscribeBetaNotifications_Clicked(object sender, EventArgs e)
        {
            FirebaseNotificationService.UnsubscribeToFirebaseNotificationTopic(FirbaseNotificationTopicEnum.Beta);
        }

        private void btnSubscribeTestingTestingNotifications_Clicked(object sender, EventArgs e)
        {
            FirebaseNotificationService.SubscribeToFirebaseNotificationTopic(FirbaseNotificationTopicEnum.TestingTesting);
        }

        private void btnUnsubscribeTestingTestingNotifications_Clicked(object sender, EventArgs e)
        {
            FirebaseNotificationService.UnsubscribeToFirebaseNotificationTopic(FirbaseNotificationTopicEnum.TestingTesting);
        }

        private void btnSubscribeDisneyNewsNotifications_Clicked(object sender, EventArgs e)
        {
            FirebaseNotificationService.SubscribeToFirebaseNotificationTopic(FirbaseNotificationTopicEnum.DisneyNews);
        }

        private void btnUnsubscribeDisneyNewsNotifications_Clicked(object sender, EventArgs e)
        {
            FirebaseNotificationService.UnsubscribeToFirebaseNotificationTopic(FirbaseNotificationTopicEnum.DisneyNews);
        }

        /// <summary>
        /// Shows each subscribed topic on its own line in one alert; an empty result gives an empty
        /// message.
        /// </summary>
        private void btnShowAllSubscribedTopics_Clicked(object sender, EventArgs e)
        {
            var results = FirebaseNotificationService.GetAllSubscribedFirebaseNotificationTopics();
            DisplayAlert("", string.Join("\n", results), "Close");
        }
    }
}
#pragma warning restore CS1591
