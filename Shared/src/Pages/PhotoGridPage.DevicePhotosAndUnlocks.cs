/*
 * Runs the photo grid page's paid and ad-unlocked actions: adding a copy of a device photo,
 * deleting those copies, restoring a purchase, unlocking photos or the slideshow through rewarded
 * ads, and the back button. When a feature is locked, the purchase overlay is shown with ad
 * buttons. Each ad handler hides the overlay, awaits ShowAd, and then grants credits or unlocked
 * images. It finishes by rebuilding the grid with CreateGridAndSetSelected. Credits, unlocked
 * images and the selected images all live in AppSettings, and the code reads them, changes them
 * and writes them back.
 */
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Shared.CustomControls;
using Shared.Enums;
using Shared.FrameworkOverrides;
using Shared.Interfaces;
using Shared.Models;
using Shared.PopUpServiceFolder;
using Shared.Services;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Pages
{
    public partial class PhotoGridPage : BackOverrideContentPage
    {
        private async void addDevicePhoto_Tapped()
        {
            try
            {
                // Without the full app, at least one device-photo credit is needed.
                // ShowAdAndDevicePhoto adds that credit before it calls this method again.
                if (!AppSettings.FullApp && AppSettings.RewardedAdDevicePhotoCredits <= 0)
                {
                    // The ad button and the "or" text are only shown when ads are enabled.
                    // ClosePurchasePopUp hides them again, so they have to be made visible on
                    // every locked tap.
                    if(AppSettings.AdsEnabled)
                    {
                        spanPurchaseText.Text = "This feature is available with the premium version of the app or you can watch a short ad to upload a photo. To see what is included with the premium version tap ";
                        btnWatchAdDevicePhoto.IsVisible = true;
                        txtOr.IsVisible = true;
                    }
                    else
                    {
                        spanPurchaseText.Text = "This feature is available with the premium version of the app. To see what is included with the premium version tap ";
                    }

                    ShowPurchasePopUp(AdRewardedTypeEnum.AddDevicePhoto);

                    return;
                }

                // This notice is shown before any permission prompt, and its PopUpTypeEnum value
                // is passed along with the texts.
                await PopUpService.GeneralDontShowAgain(Content as AbsoluteLayout, PopUpTypeEnum.AddUserDevicePhoto, "Add Your Own Photo", "This feature makes a COPY of your photo. This will not alter your original photo.\n\nYou are the only person who will have access to or see the photo that you add. The photo lives only on your device. ");

                var status = await Permissions.CheckStatusAsync<Permissions.Photos>();

                if (status != PermissionStatus.Granted)
                {
                    // A Denied status is not requested again. Instead the user is offered the
                    // settings screen through the INotificationHelper dependency, and the method
                    // returns whatever the user answers.
                    if (status == PermissionStatus.Denied)
                    {
                        var photosPermissionDenied = DependencyService.Get<INotificationHelper>();                     

                        if (await PopUpService.GeneralOkCancel(Content as AbsoluteLayout, "Required!", AppSettings.CurrentAppNameText + " needs permission to the photos on this device to use this feature. In the Settings screen please tap on Photos and select \"Read and Write\".", "Continue To Settings Screen", "Continue Blocking Photos"))
                        {
                            photosPermissionDenied.GetNotificationPermissionsDependency();
                        }

                        return;
                    }

                    // Any other status that is not Granted gets a system permission request. A
                    // refusal there ends the method without using a credit.
                    if (await Permissions.RequestAsync<Permissions.Photos>() != PermissionStatus.Granted)
                    {
                        await PopUpService.GeneralOk(Content as AbsoluteLayout, "Required!", AppSettings.CurrentAppNameText + " needs permission to the photos on this device to use this feature.", "OK");
                        return;
                    }
                }

                await CrossMedia.Current.Initialize();

                if (!CrossMedia.Current.IsPickPhotoSupported)
                {
                    await PopUpService.GeneralOk(Content as AbsoluteLayout, "Photos Not Supported", ":( Permission not granted to photos.", "OK");
                    return;
                }

                // MainDisplayInfo reports the screen in pixels. On a 1080x2340 display, for
                // example, the full-size copy is fitted into 1080x2340.
                var photoResizeHeight = Convert.ToInt32(DeviceDisplay.MainDisplayInfo.Height);
                var photoResizeWidth = Convert.ToInt32(DeviceDisplay.MainDisplayInfo.Width);

                // The picker's MaxWidthHeight is the display height, so the longest side of the
                // picked image is capped at that value before the later resize.
                var file = await CrossMedia.Current.PickPhotoAsync(new PickMediaOptions
                {
                    MaxWidthHeight = Convert.ToInt32(DeviceDisplay.MainDisplayInfo.Height),
                    PhotoSize = PhotoSize.MaxWidthHeight,
                    CompressionQuality = 85
                });

                // A null file means the picker was dismissed. The method returns before the
                // success path, so no credit is used.
                if (file == null)
                {
                    return;
                }

                // The file name is the current tick count plus the picked extension. Both copies
                // share this name, and deletion relies on that to map a photo to its thumbnail.
                string oldFilePath = file.Path;              
                string oldExtension = System.IO.Path.GetExtension(oldFilePath);
                var fileNameNoExtension = DateTime.Now.Ticks.ToString();

                var memStream = new System.IO.MemoryStream();

                // The rotated stream is copied into memory so its bytes can be read twice by
                // ToArray, once for each resize.
                var originalRotatedStream = file.GetStreamWithImageRotatedForExternalStorage();

                originalRotatedStream.CopyTo(memStream);
               
                var resizedBitmapStream1 = new System.IO.MemoryStream(DependencyService.Get<IMediaService>().ResizeBitmapKeepAspect(memStream.ToArray(), photoResizeWidth, photoResizeHeight));

                // The full-size copy is saved under "UDCUserPhotos", and the returned path becomes
                // the selected image.
                AppSettings.SelectedImage = DependencyService.Get<IFileService>().SavePicture($"{fileNameNoExtension}{oldExtension}", resizedBitmapStream1, "UDCUserPhotos");

                if (AppSettings.SlideshowEnabled)
                {
                    // The list is written back through the AppSettings setter after the add, so
                    // the new path goes through AppSettings rather than only into the list that
                    // was returned.
                    var currentImages = AppSettings.SelectedImages;
                    currentImages.Add(AppSettings.SelectedImage);
                    AppSettings.SelectedImages = currentImages;
                }

                resizedBitmapStream1.Dispose();

                // The 300x300 thumbnail is resized from the same original bytes, not from the
                // screen-sized copy.
                var resizedBitmapStream2 = new System.IO.MemoryStream(DependencyService.Get<IMediaService>().ResizeBitmapKeepAspect(memStream.ToArray(), 300, 300));

                // The extension here is taken from file.Path again, which gives the same value as
                // oldExtension. The thumbnail therefore matches the full copy's name inside
                // "UDCUserPhotoThumbs".
                DependencyService.Get<IFileService>().SavePicture($"{fileNameNoExtension}{System.IO.Path.GetExtension(file.Path)}", resizedBitmapStream2, "UDCUserPhotoThumbs");

                resizedBitmapStream2.Dispose();
            }
            catch (MediaPermissionException ex)
            {
                // Permission failures are caught before the general handler so they get their own
                // message. Both handlers report to AppCenter Crashes and return, which skips the
                // credit decrement and the grid rebuild.
                Crashes.TrackError(ex);

                await PopUpService.GeneralOk(Content as AbsoluteLayout, "Need Permissions", AppSettings.CurrentAppNameText + " needs permission to perform this action!", "Close");

                return;
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);

                await PopUpService.GeneralOk(Content as AbsoluteLayout, "Something went wrong!", "Sorry but something went wrong please make sure you are selecting a photo and try again or choose a different photo", "Close");

                return;
            }

            // This point is reached only after both copies are saved. Only then is a credit used,
            // and full-app users never lose credits.
            Analytics.TrackEvent("Device Photo Uploaded");

            if(!AppSettings.FullApp)
            {
                AppSettings.RewardedAdDevicePhotoCredits--;
            }

            CreateGridAndSetSelected();
        }

        private async void DeleteUserPhotoButton_Clicked(object sender, EventArgs args)
        {
            // CommandParameter holds the full path of the copy in "UDCUserPhotos". The thumbnail
            // path is derived by swapping that folder name for "UDCUserPhotoThumbs".
            ImageButton ibutton = (ImageButton)sender;

            var tappedImage = ibutton.CommandParameter.ToString();

            await PopUpService.GeneralDontShowAgain(Content as AbsoluteLayout, PopUpTypeEnum.DeleteUserDevicePhoto, "", "Deleting this photo will only delete the COPY of the photo that was created when you added it to the app. It will not not delete the original photo from your device.");

            // The confirmation popup is given the thumbnail path, and both files are deleted only
            // if it returns true.
            if (await PopUpService.ConfirmDeletePhoto(Content as AbsoluteLayout, tappedImage.Replace("UDCUserPhotos","UDCUserPhotoThumbs")))
            {
                File.Delete(tappedImage);
                File.Delete(tappedImage.Replace("UDCUserPhotos", "UDCUserPhotoThumbs"));     
            }

            // The selection is updated and the grid is rebuilt after the prompt, so the grid is
            // redrawn from the current state.
            UpdateSelectedImages(new List<string> { tappedImage }, false);

            CreateGridAndSetSelected();
        }

        void ShowIncludedWithPremium(object sender, EventArgs e)
        {
            new NavigationDispatcher(Navigation).PushAsync(new PremiumDescriptionPage());
        }

        async void CheckForPreviousPurchase(object sender, EventArgs e)
        {
            // Restores a purchase when WasItemPurchased returns true. The overlay fades out over
            // 300 ms before it is hidden, and then the grid is rebuilt so unlocked content shows.
            // Otherwise the user is offered a contact email.
            PurchaseService inAppBilling = new PurchaseService();

            var previousPurchase = await inAppBilling.WasItemPurchased();

            if (previousPurchase)
            {
                await PurchaseOverlayLayout.FadeTo(0, 300);

                ClosePurchasePopUp();

                CreateGridAndSetSelected();

                await PopUpService.GeneralOk(Content as AbsoluteLayout, "Confirmed!", "Your purchase has been reinstated.", "OK");
            }
            else
            {
                if (await PopUpService.GeneralOkCancel(Content as AbsoluteLayout, "Purchase Not Found!", "We could not find your previous purchase would you like to contact the developer?", "Contact Developer", "No Thank You"))
                {
                    await EmailService.SendContactDeveloperEmail();
                }
            }
        }

        public void ShowHideActivityIndicator(bool showHide)
        {
            activityIndicator.IsVisible = showHide;
            activityIndicator.IsRunning = showHide;
        }

        public async Task<bool> ShowAd()
        {
            // Polls rewardedAd.IsLoaded every 500 ms while showing the activity indicator.
            ShowHideActivityIndicator(true);

            var timeoutLimit = 60;
            var count = 0;

            // The condition allows up to 61 checks, because count runs from 0 while it is at most
            // 60.
            while (!rewardedAd.IsLoaded && count <= timeoutLimit)
            {
                await Task.Delay(500);
                count++;
            }

            ShowHideActivityIndicator(false);

            // Time-out is judged by count alone. Once 60 waits (about 30 seconds) have passed,
            // false is returned and no ad is started.
            if (count >= timeoutLimit)
            {
                //too many attempts, exit function
                return false;
            }

            // The caller treats this result as whether the reward was earned.
            return await rewardedAd.StartRewardedVideoAd();
        }

        async void ShowAdAndRewardRandomPhotos()
        {
            // Each pass shows one ad and unlocks photos from MasterPhotoList. The loop continues
            // while the congratulations popup returns true, and it stops at the first failed ad.
            var allPhotosList = AppSettings.MasterPhotoList;

            var unlockMore = true;

            var unlockedRandomPhotos = new List<string>();

            while (unlockMore)
            {
                if (!await ShowAd())
                {
                    unlockMore = false;
                    await PopUpService.GeneralOk(Content as AbsoluteLayout, "", "No additional photos were rewarded.", "Close");
                    break;
                }

                // This is recomputed each pass, because the previous pass added to UnlockedImages.
                var remainingToBeUnlocked = allPhotosList.Where(i => !AppSettings.UnlockedImages.Contains(i)).ToList();

                var r = new Random();
                List<string> unlockRandomPhotos = null;

                //determen if all the photos will be unlocked
                var allRemainginUnlocked = false;

                // When 3 or fewer remain, all of them are unlocked at once, so no single photo is
                // left behind. With 5 remaining, for example, one pass unlocks 2 and leaves 3, and
                // the next pass unlocks those 3 and sets the all-unlocked flag.
                if (remainingToBeUnlocked.Count <= 3)
                {
                    unlockRandomPhotos = remainingToBeUnlocked.OrderBy(x => r.Next()).Take(remainingToBeUnlocked.Count).ToList();
                    allRemainginUnlocked = true;
                    Analytics.TrackEvent("Unlocked All Photos");
                }
                else
                {
                    // Ordering by a random key shuffles the list, so Take(2) picks two photos at
                    // random.
                    unlockRandomPhotos = remainingToBeUnlocked.OrderBy(x => r.Next()).Take(2).ToList();
                }

                var allUnlockedImages = AppSettings.UnlockedImages;

                allUnlockedImages.AddRange(unlockRandomPhotos);

                unlockedRandomPhotos.AddRange(unlockRandomPhotos);

                // The extended list is written back through the AppSettings setter so the unlocks
                // are kept.
                AppSettings.UnlockedImages = allUnlockedImages;

                // The popup's answer decides whether another ad is shown.
                unlockMore = await PopUpService.CongratulationsTwoNewPhotos(Content as AbsoluteLayout, unlockRandomPhotos, allRemainginUnlocked);
            }

            CreateGridAndSetSelected();

            ClosePurchasePopUp();
        }

        private void ClosePurchasePopUp()
        {
            // Every ad button and the "or" text are hidden together with the overlay, so whichever
            // feature reopens the overlay must show its own button again.
            txtOr.IsVisible = false;
            btnWatchAdsPhotos.IsVisible = false;
            btnWatchAdsSlideshow.IsVisible = false;
            btnWatchAdDevicePhoto.IsVisible = false;
            PurchaseOverlayLayout.IsVisible = false;
        }

        void btnWatchAdsPhotos_Clicked(object sender, EventArgs e)
        {
            ClosePurchasePopUp();

            ShowAdAndRewardRandomPhotos();
        }

        private async void BtnNoThankYou_Tapped(object sender, EventArgs e)
        {
            // The overlay fades out before it is hidden, and declining also turns the slideshow
            // switch off.
            await PurchaseOverlayLayout.FadeTo(0, 300);

            ClosePurchasePopUp();
            switchSlideshow.IsToggled = false;
        }

        void btnWatchAdsSlideshow_Clicked(object sender, EventArgs e)
        {
            ClosePurchasePopUp();

            ShowAdAndRewardSlideshow();
        }

        async void ShowAdAndRewardSlideshow()
        {
            // Each ad adds one slideshow credit, and the slideshow unlocks at 5. Going from 3 to 4
            // credits only congratulates; going from 4 to 5 unlocks the slideshow and turns the
            // switch on.
            var unlockSlideshow = true;

            while (unlockSlideshow)
            {
                if (!await ShowAd())
                {
                    unlockSlideshow = false;

                    await PopUpService.GeneralOk(Content as AbsoluteLayout, "", "Slideshow was not rewarded.", "Close");

                    break;
                }

                AppSettings.RewardedAdSlideshowCredits++;

                if (AppSettings.RewardedAdSlideshowCredits >= 5)
                {
                    AppSettings.SlideshowUnlocked = true;
                    switchSlideshow.IsToggled = true;
                }

                unlockSlideshow = await PopUpService.CongratulationsSlideshow(Content as AbsoluteLayout);
            }

            CreateGridAndSetSelected();

            ClosePurchasePopUp();
        }

        void btnWatchAdDevicePhoto_Clicked(object sender, EventArgs e)
        {
            ClosePurchasePopUp();
            ShowAdAndDevicePhoto();
        }

        async void ShowAdAndDevicePhoto()
        {
            // After a successful ad, the credit is added before addDevicePhoto_Tapped runs, so its
            // credit check passes. Because that method is async void and not awaited,
            // ClosePurchasePopUp runs once it reaches its first pending await.
            if (!await ShowAd())
            {
                await PopUpService.GeneralOk(Content as AbsoluteLayout, "", "Something went wrong, please try again.", "Close");
            }
            else
            {
                AppSettings.RewardedAdDevicePhotoCredits++;
                addDevicePhoto_Tapped();
            }

            ClosePurchasePopUp();
        }

        async void myBackButton_Clicked(object sender, System.EventArgs e)
        {
            var naviigateAway = true;

            // While a popup is open, the child whose ClassId is "PopUpService" is removed from the
            // layout, and then SetDefaultResultsFrorAllTCS is called.
            if(PopUpService.PopUpIsOpen)
            {
                var fade = (Content as AbsoluteLayout).Children.Where(w => w.ClassId == (nameof(PopUpService))).FirstOrDefault();

                if (fade != null)
                {
                    (Content as AbsoluteLayout).Children.Remove(fade);
                }

                PopUpService.SetDefaultResultsFrorAllTCS();
            }

            // The slideshow needs at least 2 selected images. "Turn Off Slideshow" turns the
            // switch off and leaves the page, while "Pick More Images" keeps the user on the page.
            if(AppSettings.SlideshowEnabled && AppSettings.SlideshowEnabled && AppSettings.SelectedImages.Count < 2)
            {
                if(await PopUpService.GeneralOkCancel(Content as AbsoluteLayout, "Turning Off Slideshow", "At least 2 images need to be selected to enable the slideshow feature!", "Turn Off Slideshow", "Pick More Images"))
                {
                    switchSlideshow.IsToggled = false;
                }
                else
                {
                    naviigateAway = false;
                }
            }

            if (naviigateAway)
            {
                // Back navigation is posted to the main thread. It calls base.OnBackButtonPressed
                // and then pops the page with animation.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    base.OnBackButtonPressed();
                    await new NavigationDispatcher(Navigation).PopAsync(true);
                });
            }
        }
    }
}
