/*
 * Shows the photo collection in a two-column list where the user either picks one photo or, with
 * the slideshow switch on, checks several photos kept in AppSettings.SelectedImages. The
 * constructor builds the grid through CreateGridAndSetSelected, which turns
 * AppSettings.MasterPhotoList into ImageCellModel cells and then pairs those cells into
 * PhotoListGridModel rows bound to PhotoListview. Taps, the slideshow switch and the Select All
 * button change each cell's IsSelected and BorderColor and write the chosen names back to
 * AppSettings. Photos and the slideshow that are locked in the free app open a purchase overlay.
 * Leaving the page checks that a slideshow still has at least two photos and, on Android, resets
 * the slideshow alarm.
 */
using Microsoft.AppCenter.Analytics;
using Shared.CustomControls;
using Shared.Enums;
using Shared.FrameworkOverrides;
using Shared.Interfaces;
using Shared.Models;
using Shared.PopUpServiceFolder;
using Shared.PopUpServicePopUps;
using Shared.Services;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace Shared.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PhotoGridPage : BackOverrideContentPage
    {
        #region Variables
        /// <summary>
        /// Plain border for unselected cells; SetSelectedImageBoarder and ToggleImageCheckmarks
        /// reset every cell to this colour before any highlight is applied.
        /// </summary>
        Color borderColor = Color.Gainsboro;
        /// <summary>
        /// Marks the single photo chosen while the slideshow is off.
        /// </summary>
        Color selectedBorderColor = Color.DodgerBlue;
        /// <summary>
        /// Applied by SetNewUnlockedImagesBoarder; it lasts until the next reset to borderColor.
        /// </summary>
        Color newUnlockedBorderColor = Color.Orange;
        /// <summary>
        /// One entry per list row, each holding two cells; CreateGridItems replaces the whole
        /// collection instead of editing it.
        /// </summary>
        public ObservableCollection<PhotoListGridModel> photoListGridClasses = new ObservableCollection<PhotoListGridModel>();
        /// <summary>
        /// Flat list of cells in grid order, starting with the add-photo cell. Lookups by ImageName
        /// go through this list, not through the rows.
        /// </summary>
        List<ImageCellModel> imageCells = new List<ImageCellModel>();
        IRewardedAd rewardedAd;
        /// <summary>
        /// True only while the constructor runs, so the Toggled and SelectedIndexChanged handlers
        /// ignore events raised while bindings and picker values are being set.
        /// </summary>
        bool _pageLoad;
        string RenderNotificationName;
        /// <summary>
        /// Stays 0 until the first SizeChanged, and SetColumnWidth does nothing while it is 0.
        /// </summary>
        double pageWidth;
        #endregion

        // this() (PhotoGridPage.PageProperties.cs) first sets the title, hides the navigation bar and turns on
        // the EnableBackButtonOverride tested below, so every caller gets the whole set-up.
        public PhotoGridPage(string renderNotificationName = "") : this()
        {
            // Must be set before InitializeComponent and the BindingContext assignment, since
            // these can raise the switch and picker events that check this flag.
            this._pageLoad = true;
            this.RenderNotificationName = renderNotificationName;

            InitializeComponent();
            // Each list row is the two-photo row built by PhotoRowTemplate (PhotoGridPage.RowTemplate.cs).
            this.PhotoListview.ItemTemplate = new DataTemplate(new PhotoRowTemplate { root = this }.LoadDataTemplate);

            // Marks the photo selection menu entry as visited.
            MainPageMenuService.SetAlreadyVisited(MainPageMenuEnum.SelectPhotos, true);
            this.BindingContext = new AppSettingsModel();
            PurchaseOverlayContentView.BindingContext = new AppSettingsModel();
            // Runs before the grid is built, so the picker already shows the stored interval.
            this.SetupSlideshowIntervalPicker();

            // Runs after the BindingContext is set, because it reads switchSlideshow.IsToggled to
            // decide each cell's SlideshowEnabled and whether to show the single-selection border.
            this.CreateGridAndSetSelected();

            if (this.EnableBackButtonOverride)
            {
                // Note: This only triggers if a child page doesn't first toggle the action to true @GenericPage Level
                this.CustomBackButtonAction = async () =>
                {
                    if (PopUpService.PopUpIsOpen)
                    {
                        // Open pop-ups are children of the page's root AbsoluteLayout, found by
                        // ClassId. The view is removed and the pending pop-up results are reset
                        // before the page is left.
                        View popUpService = (this.Content as AbsoluteLayout).Children
                            .Where(w => w.ClassId == nameof(PopUpService))
                            .FirstOrDefault();

                        if (popUpService != null)
                            (this.Content as AbsoluteLayout).Children.Remove(popUpService);

                        PopUpService.SetDefaultResultsFrorAllTCS();
                    }

                    bool naviigateAway = true;

                    if (AppSettings.SlideshowEnabled && AppSettings.SlideshowEnabled && AppSettings.SelectedImages.Count < 2)
                    {
                        // Confirming with "Turn Off Slideshow" sets the switch off, which raises
                        // SwitchSlideshow_Toggled and clears the checks before the page is popped.
                        // "Pick More Images" keeps the user on this page.
                        if (await PopUpService.GeneralOkCancel((AbsoluteLayout)Content, "Turning Off Slideshow",
                            "At least 2 images need to be selected to enable the slideshow feature!", "Turn Off Slideshow", "Pick More Images"))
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
                        await new NavigationDispatcher(this.Navigation).PopAsync(true);
                    }
                };
            }

            // Used by ShowPurchasePopUp to prepare a rewarded video for the locked feature.
            this.rewardedAd = DependencyService.Get<IRewardedAd>();

            // From here on, switch and picker changes are treated as user actions.
            this._pageLoad = false;
        }

        public void CreateGridAndSetSelected()
        {
            // Order matters: cells first, then rows built from them, then binding, then widths
            // applied to the new rows.
            this.CreateImageCells();
            this.CreateGridItems();
            // ItemsSource is cleared before the new collection is assigned, so the list drops its
            // old rows before it binds the rebuilt ones.
            this.PhotoListview.ItemsSource = null;
            this.PhotoListview.ItemsSource = this.photoListGridClasses;
            // On the first build pageWidth is still 0, so widths are applied later by
            // Page_SizeChanged.
            this.SetColumnWidth();
            this.SizeChanged += Page_SizeChanged;

            if (switchSlideshow.IsToggled)
            {
                btnSelectAllImageText.TextColor = Color.Black;
            }
            else
            {
                // With the slideshow off only one photo is active, so it gets the blue border.
                this.SetSelectedImageBoarder(AppSettings.SelectedImage);

                btnSelectAllImageText.TextColor = Color.LightGray;
            }
        }

        protected override void OnAppearing()
        {
            // A non-empty name means the page was opened from a notification. Each branch shows
            // its pop-up once, because the name is cleared at the end.
            if (!string.IsNullOrWhiteSpace(this.RenderNotificationName))
            {
                object firstPageInNavStack = this.Navigation.NavigationStack
                    .FirstOrDefault();

                if (firstPageInNavStack != null)
                {
                    // Puts the main flyout page under the first page on the stack, so going back
                    // from a page opened by a notification leads to the main page.
                    new NavigationDispatcher(this.Navigation)
                        .InsertPageBefore(new MainPage.MainPageFlyout(""), this.Navigation.NavigationStack.First());
                }
                else
                {
                    Dictionary<string, string> analyticsData = new Dictionary<string, string>
                    {
                        {"_cameFromNotification", this.RenderNotificationName}
                    };

                    // No page on the navigation stack: the flyout is not inserted and an analytics
                    // event records the notification name.
                    Analytics.TrackEvent("PhotoGridPage NULL 145", analyticsData);
                }

                if (this.RenderNotificationName == "UnlockSlideshowAndPhotos")
                {
                    PopUpService.GeneralOk((AbsoluteLayout)this.Content,
                        "Unlock Slideshow And Photos For FREE!",
                        "You can now unlock the Slideshow and Photos for free by watching a few short videos. Just click on a locked photo or try to turn on the Slideshow feature and the offer will appear.",
                        "Close");

                    Analytics.TrackEvent(nameof(ReceivedNewPhotosPopUp));
                }

                if (this.RenderNotificationName == "PLACE HOLDER")
                {
                    PopUpService.GeneralOk((AbsoluteLayout)this.Content, "New Photos!", "Over 100 new photos have been added for your enjoyment!", "Close");
                    Analytics.TrackEvent(nameof(ReceivedNewPhotosPopUp));
                }

                if (this.RenderNotificationName == "Update04062021")
                {
                    PopUpService.GeneralOk((AbsoluteLayout)this.Content, "New Photos!", "New photos have been added for your enjoyment!", "Close");
                    Analytics.TrackEvent(nameof(ReceivedNewPhotosPopUp));
                }

                this.RenderNotificationName = "";
            }
        }

        protected override bool OnBackButtonPressed()
        {
            if (PopUpService.PopUpIsOpen)
            {
                // Same pop-up clean-up as the custom back action, for the hardware back button
                // before base handling runs.
                View popUpService = (this.Content as AbsoluteLayout).Children
                    .Where(w => w.ClassId == nameof(PopUpService))
                    .FirstOrDefault();

                if (popUpService != null)
                    (this.Content as AbsoluteLayout).Children.Remove(popUpService);

                PopUpService.SetDefaultResultsFrorAllTCS();
            }

            return base.OnBackButtonPressed();
        }

        protected override void OnDisappearing()
        {
            if (PopUpService.PopUpIsOpen)
            {
                View popUpService = (this.Content as AbsoluteLayout).Children
                    .Where(w => w.ClassId == nameof(PopUpService))
                    .FirstOrDefault();

                if (popUpService != null)
                    (this.Content as AbsoluteLayout).Children.Remove(popUpService);

                PopUpService.SetDefaultResultsFrorAllTCS();
            }

            // A locked slideshow cannot stay on once the user leaves, whether or not the purchase
            // overlay was dismissed.
            if (!AppSettings.FullApp && !AppSettings.SlideshowUnlocked && this.switchSlideshow.IsToggled)
                this.switchSlideshow.IsToggled = false;

            if (AppSettings.SlideshowEnabled)
            {
                if (AppSettings.SelectedImages.Count < 2)
                {
                    this.switchSlideshow.IsToggled = false;
                    AppSettings.SlideshowEnabled = false;

                    PopUpService.GeneralOk((AbsoluteLayout)this.Content, "Turning Off Slideshow", "At least 2 images need to be selected to enable the slideshow feature!", "Close");
                }
                else
                {
                    // Keeps the single shown photo inside the slideshow set. For example, with
                    // SelectedImages {A, B} and SelectedImage C, SelectedImage becomes A.
                    if (!AppSettings.SelectedImages.Contains(AppSettings.SelectedImage))
                    {
                        AppSettings.SelectedImage = AppSettings.SelectedImages.FirstOrDefault();
                    }

                    // Flags the interval as changed so the slideshow timing is picked up again.
                    AppSettings.SelectedSlideshowIntervalChanged = true;

                    if (Device.RuntimePlatform == "Android")
                    {
                        DependencyService.Get<IAlarmService>().SetSlideshowAlarm();
                    }
                }
            }

            base.OnDisappearing();
        }

        public void Page_SizeChanged(object sender, EventArgs e) // This is called when the layout is changed
        {
            this.slideshowIntervalPicker.Title = "Slideshow Speed";
            // Each row gets half the page width per column; a 400-unit-wide page gives ColumWidth
            // 200.
            this.pageWidth = this.Width;
            this.SetColumnWidth();
        }

        public void SetColumnWidth()
        {
            if (this.pageWidth <= 0)
                return;

            // Pushes the width into the row models; the row template is expected to bind to
            // ColumWidth.
            foreach (PhotoListGridModel photoListGridModel in this.photoListGridClasses)
                photoListGridModel.ColumWidth = this.pageWidth / 2;
        }

        public void CreateImageCells()
        {
            this.imageCells = new List<ImageCellModel>();
            ImageSource checkMarkSource = ImageSource.FromResource("Shared.Images.CheckMarkBlack.png");
            ImageSource emptyCheckBoxSource = ImageSource.FromResource("Shared.Images.EmptyCheckbox.png");
            // The insert and pad below go into the list this getter returns.
            List<string> photoList = AppSettings.MasterPhotoList;

            // Compared before the add-photo entry is inserted, so only real photos count: every
            // photo already selected means the button starts as "Deselect All".
            if (photoList.Count == AppSettings.SelectedImages.Count)
                this.btnSelectAllImageText.Text = "Deselect All";

            // The add-photo tile always takes the first grid position.
            photoList.Insert(0, "AddDevicePhoto");

            // Pads to an even count so the last row has two cells. For example, 6 photos plus the
            // add tile make 7, padded to 8, which gives 4 rows.
            if ((photoList.Count % 2) != 0)
            {
                photoList.Add("BlankImageNoSelect");
            }

            var unlockedPhotos = AppSettings.UnlockedImages;
            var selectedImages = AppSettings.SelectedImages;

            foreach (var p in photoList)
            {
                // User photos are recognised by "UDCUserPhotos" in their path. Their thumbnails
                // are loaded from the same path with "UDCUserPhotoThumbs" in that segment's place.
                bool isUserDevicePhoto = p.Contains("UDCUserPhotos");

                ImageSource imageSource;
                if (isUserDevicePhoto)
                {
                    imageSource = ImageSource.FromFile(p.Replace("UDCUserPhotos", "UDCUserPhotoThumbs"));
                }
                else if (p == "AddDevicePhoto")
                {
                    imageSource = ImageSource.FromResource("Shared.Images.AddCircle.png");
                }
                else
                {
                    // Bundled photos are embedded resources named after the photo with a .jpg
                    // extension.
                    imageSource = ImageSource.FromResource("Shared.Images." + p + ".jpg");
                }

                this.imageCells.Add(new ImageCellModel
                {
                    SlideshowEnabled = this.switchSlideshow.IsToggled,
                    ImageName = p,
                    ImageSource = imageSource,
                    CheckMarkSource = checkMarkSource,
                    EmptyCheckboxSource = emptyCheckBoxSource,
                    BorderColor = this.borderColor,
                    IsUserDevicePhoto = isUserDevicePhoto,
                    Opacity = this.GetOpacityForImage(p, unlockedPhotos)
                });
            }

            // Set checkbox 
            foreach (var imageName in selectedImages)
            {
                // Selected names with no matching cell are skipped.
                ImageCellModel imageCell = this.imageCells.Where(i => i.ImageName == imageName).FirstOrDefault();

                if (imageCell != null)
                    imageCell.IsSelected = true;
            }
        }

        /// <summary>
        /// Dims locked photos to 0.3 opacity in the free app. The add tile, the blank pad and user
        /// device photos always stay fully opaque, and so does every photo in the full app.
        /// </summary>
        public double GetOpacityForImage(string imageName, List<string> unlockedPhotos)
        {
            if (!AppSettings.FullApp)
            {
                if (unlockedPhotos.Contains(imageName) || imageName == "AddDevicePhoto" || imageName == "BlankImageNoSelect" || imageName.Contains("UDCUserPhotos"))
                {
                    return 1;
                }
                else
                {
                    return 0.3;
                }
            }

            return 1;
        }

        public void CreateGridItems()
        {
            PhotoListGridModel photoListGridModel = new PhotoListGridModel();
            this.photoListGridClasses = new ObservableCollection<PhotoListGridModel>();
            // Alternates between the two columns: even positions start a new row, odd positions
            // complete it and add it.
            bool col1 = true;

            foreach (ImageCellModel cell in this.imageCells)
            {
                if (col1)
                {
                    photoListGridModel = new PhotoListGridModel
                    {
                        ColumnOneImageCell = cell
                    };

                    // A row is added after its first cell only when that cell is the last one,
                    // which covers an odd cell count. With 3 cells the rows are (0,1) and (2
                    // alone).
                    if (this.imageCells.IndexOf(cell) == (this.imageCells.Count - 1))
                        this.photoListGridClasses.Add(photoListGridModel);
                }
                else
                {
                    photoListGridModel.ColumnTwoImageCell = cell;
                    this.photoListGridClasses.Add(photoListGridModel);
                }

                col1 = !col1;
            }
        }

        public void SetupSlideshowIntervalPicker()
        {
            var photoTimes = new List<string>();

            // The one- and five-minute intervals are offered only on Android; other platforms
            // start at 15 minutes.
            if (Device.RuntimePlatform == "Android")
            {
                photoTimes.Add("1 Min");
                photoTimes.Add("5 Min");
            }

            photoTimes.Add("15 Min");
            photoTimes.Add("30 Min");
            photoTimes.Add("1 Hr");
            photoTimes.Add("12 Hrs");
            photoTimes.Add("1 Day");

            this.slideshowIntervalPicker.Title = "30 Min";
            this.slideshowIntervalPicker.ItemsSource = photoTimes;
            // The stored interval is selected by value, so a stored value missing from this
            // platform's list leaves no item selected.
            this.slideshowIntervalPicker.SelectedItem = AppSettings.SelectedSlideshowInterval;
        }

        private void Photo_Tapped(object sender, EventArgs args)
        {
            // The tap gesture's parameter carries the tapped cell's image name.
            var tappedEventArgs = (TappedEventArgs)args;
            var tappedImage = tappedEventArgs.Parameter.ToString();
            
            // Locked photos in the free app open the purchase overlay and do nothing else. The add
            // tile and user device photos are never locked.
            if (!AppSettings.FullApp && !AppSettings.UnlockedImages.Contains(tappedImage) && tappedImage != "AddDevicePhoto" && !tappedImage.Contains("UDCUserPhotos"))
            {
                if (AppSettings.AdsEnabled)
                {

                    // The ad button and the "or" text are shown only when ads are enabled.
                    this.spanPurchaseText.Text = "Additional photos are available with the paid premium version of the app or can be unlocked by watching ads. To see what is included with the premium version tap ";
                    this.btnWatchAdsPhotos.IsVisible = true;
                    this.txtOr.IsVisible = true;
                }
                else
                {
                    this.spanPurchaseText.Text = "Additional photos are available with the paid premium version of the app. To see what is included with the premium version tap ";
                }

                this.ShowPurchasePopUp(AdRewardedTypeEnum.Photos);
                return;
            }

            if (tappedImage == "AddDevicePhoto")
            {
                this.addDevicePhoto_Tapped();
            }

            if (tappedImage != "BlankImageNoSelect" && tappedImage != "AddDevicePhoto")
            {
                // Slideshow on: the tap toggles the photo's check and adds or removes that one
                // name from SelectedImages. Slideshow off: the tap moves the blue border and
                // becomes the single SelectedImage.
                if (this.switchSlideshow.IsToggled)
                {
                    this.imageCells.Where(i => i.ImageName == tappedImage).FirstOrDefault().IsSelected =
                        !this.imageCells.Where(i => i.ImageName == tappedImage).FirstOrDefault().IsSelected;

                    this.UpdateSelectedImages(new List<string> { tappedImage }, this.imageCells.Where(i => i.ImageName == tappedImage).FirstOrDefault().IsSelected);
                }
                else
                {
                    this.SetSelectedImageBoarder(tappedImage);

                    AppSettings.SelectedImage = tappedImage;
                }
            }
        }

        /// <summary>
        /// Reads the stored list, changes it and assigns it back so the AppSettings setter runs.
        /// Adding does not check for names already present, and removing drops one occurrence per
        /// name.
        /// </summary>
        public void UpdateSelectedImages(List<string> imageNames, bool addImage)
        {
            if (addImage)
            {
                var sSI = AppSettings.SelectedImages;
                sSI.AddRange(imageNames);
                AppSettings.SelectedImages = sSI;
            }
            else
            {
                var sSI = AppSettings.SelectedImages;
                foreach (string imageName in imageNames)
                {
                    sSI.Remove(imageName);
                }
                AppSettings.SelectedImages = sSI;
            }
        }

        /// <summary>
        /// Expects selectedImage to name a cell in imageCells. Every border is reset first, so only
        /// that cell ends up blue.
        /// </summary>
        public void SetSelectedImageBoarder(string selectedImage)
        {
            foreach (ImageCellModel imageCell in this.imageCells)
            {
                imageCell.BorderColor = this.borderColor;
            }

            this.imageCells.Where(i => i.ImageName == selectedImage).FirstOrDefault().BorderColor = this.selectedBorderColor;
        }

        public void SetNewUnlockedImagesBoarder(List<string> newUnlockedImages)
        {
            // Each name must match a cell in imageCells.
            foreach (string imageName in newUnlockedImages)
            {
                this.imageCells.Where(i => i.ImageName == imageName).FirstOrDefault().BorderColor = this.newUnlockedBorderColor;
            }
        }

        public void ToggleImageCheckmarks(bool checkAll)
        {
            // The stored selection is emptied first. With checkAll false the removal pass then
            // finds nothing, and only the cells change.
            AppSettings.SelectedImages = new List<string>();
            List<string> imageNames = new List<string>();

            foreach (ImageCellModel imageCell in this.imageCells)
            {
                // Select All skips, in the free app, any cell whose name is not in UnlockedImages.
                if (checkAll && !AppSettings.FullApp && !AppSettings.UnlockedImages.Contains(imageCell.ImageName))
                    continue;

                // The add tile and the blank pad can never be checked.
                if ((imageCell.ImageName != "BlankImageNoSelect") && (imageCell.ImageName != "AddDevicePhoto"))
                {
                    imageCell.SlideshowEnabled = this.switchSlideshow.IsToggled;
                    imageCell.IsSelected = checkAll;
                    imageCell.BorderColor = this.borderColor;

                    imageNames.Add(imageCell.ImageName);
                }
            }

            if (imageNames.Any())
                this.UpdateSelectedImages(imageNames, checkAll);
        }

        /// <summary>
        /// Prepares the rewarded video for the locked feature and fetches product details, so the
        /// purchase button shows the localized price before the overlay appears.
        /// </summary>
        async void ShowPurchasePopUp(AdRewardedTypeEnum adType)
        {
            this.rewardedAd.InitializeRewardVideo(adType);

            PurchaseService purchaseService = new PurchaseService();
            await purchaseService.GetProductDetails();
            this.btnPurchase.Text = "Purchase Premium Version For " + AppSettings.ProductIdLocalizedPrice;

            // Sets opacity to 0 before making the overlay visible, so it fades in over 300 ms
            // instead of appearing at once.
            await this.PurchaseOverlayLayout.FadeTo(0, 0);
            this.PurchaseOverlayLayout.IsVisible = true;
            await this.PurchaseOverlayLayout.FadeTo(1, 300);
        }

        async void BtnPurchase_Clicked(object sender, EventArgs e)
        {
            var continuePurchase = true;

            // Some countdown variants ask for an extra confirmation first; declining is reported
            // as a canceled purchase.
            if (AppSettings.IsDisneyOrDisneylandCountdown)
                continuePurchase = await PopUpService.ConfirmDLOrWDWOnly((AbsoluteLayout)this.Content);

            PurchaseResultsModel purchaseResults = new PurchaseResultsModel();

            if (continuePurchase)
            {
                PurchaseService purchaseService = new PurchaseService();
                purchaseResults = await purchaseService.PurchaseApplication(this.activityIndicator, "Photo Page");
            }
            else
            {
                purchaseResults.Purchased = false;
                purchaseResults.ResponseDialogMessage = "Purchase Canceled!";
            }

            // After a purchase the grid is rebuilt so opacity and checks are recomputed from the
            // current settings. A failed purchase with the slideshow on closes the overlay and
            // runs the switch handling again, which clears all checks. The result dialog is shown
            // in every case.
            if (purchaseResults.Purchased)
            {
                await PurchaseOverlayLayout.FadeTo(0, 300);
                ClosePurchasePopUp();
                this.CreateGridAndSetSelected();
            }
            else if (this.switchSlideshow.IsToggled)
            {
                ClosePurchasePopUp();
                HandleSwitchSlideshowToggled();
            }

            await PopUpService.GeneralOk((AbsoluteLayout)this.Content, purchaseResults.ResponseDialogTitle, purchaseResults.ResponseDialogMessage, "OK");
        }

        async void BtnNoThankYou_Clicked(object sender, EventArgs e)
        {
            await this.PurchaseOverlayLayout.FadeTo(0, 300);
            ClosePurchasePopUp();

            // Dismissing the overlay for a locked slideshow turns the switch off. That raises
            // SwitchSlideshow_Toggled again, which takes the switch-off path.
            if (!AppSettings.SlideshowUnlocked)
                this.switchSlideshow.IsToggled = false;
        }

        void SwitchSlideshow_Toggled(object sender, ToggledEventArgs e)
        {
            if (!_pageLoad)
            {
                // Checks and controls are reset before the purchase overlay is offered, so a
                // locked slideshow starts with no photos checked.
                HandleSwitchSlideshowToggled();

                if (!_pageLoad && !AppSettings.FullApp && this.switchSlideshow.IsToggled && !AppSettings.SlideshowUnlocked)
                {
                    if (AppSettings.AdsEnabled)
                    {
                        this.spanPurchaseText.Text = "The Photo Slideshow is available with the paid premium version of the app or can be unlocked by watching 5 short ads. To see what is included with the premium version tap ";
                        this.btnWatchAdsSlideshow.IsVisible = true;
                        this.txtOr.IsVisible = true;
                    }
                    else
                    {
                        this.spanPurchaseText.Text = "The Photo Slideshow is available with the paid premium version of the app. To see what is included with the premium version tap ";
                    }

                    this.ShowPurchasePopUp(AdRewardedTypeEnum.Slideshow);
                }
            }
        }

        /// <summary>
        /// Each switch change clears every check and enables Select All and the interval picker
        /// only while the slideshow is on. Turning it off restores the blue border on the single
        /// selected photo.
        /// </summary>
        public void HandleSwitchSlideshowToggled()
        {
            this.ToggleImageCheckmarks(false);
            this.btnSelectAllImage.IsEnabled = this.switchSlideshow.IsToggled;
            this.slideshowIntervalPicker.IsEnabled = this.switchSlideshow.IsToggled;

            if (this.switchSlideshow.IsToggled)
            {
                this.btnSelectAllImageText.Text = "Select All";
                this.btnSelectAllImageText.TextColor = Color.Black;

                // Flags the interval as changed so the slideshow timing is picked up again.
                AppSettings.SelectedSlideshowIntervalChanged = true;
            }
            else
            {
                this.SetSelectedImageBoarder(AppSettings.SelectedImage);

                this.btnSelectAllImageText.TextColor = Color.LightGray;
            }

            // On Android the slideshow alarm is reset after every switch change.
            if (AppSettings.IsAndroid)
            {
                DependencyService.Get<IAlarmService>().SetSlideshowAlarm();
            }
        }

        void SelectAllImages_Clicked(object sender, EventArgs e)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                // The button's own text holds the current state: "Select All" checks every photo
                // the user may use, and any other text unchecks them all.
                if (this.btnSelectAllImageText.Text == "Select All")
                {
                    this.ToggleImageCheckmarks(true);
                    this.btnSelectAllImageText.Text = "Deselect All";
                }
                else
                {
                    this.ToggleImageCheckmarks(false);
                    this.btnSelectAllImageText.Text = "Select All";
                }
            });
        }

        void OnPickerSelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_pageLoad)
            {
                var picker = (Picker)sender;
                int selectedIndex = picker.SelectedIndex;

                // SelectedIndex is -1 when nothing is selected, and the stored interval is then
                // left as it was.
                if (selectedIndex != -1)
                {
                    AppSettings.SelectedSlideshowInterval = (string)picker.ItemsSource[selectedIndex];
                }

                if (AppSettings.IsAndroid)
                {
                    DependencyService.Get<IAlarmService>().SetSlideshowAlarm();
                }
            }
        }

        void PhotoListview_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Clearing SelectedItem raises ItemSelected again with null; the null checks stop that
            // second call from clearing it again. Photo taps are handled by Photo_Tapped, not by
            // row selection.
            if (this.PhotoListview.SelectedItem != null || e.SelectedItem != null)
            {
                // Un-select the row.
                ((ListView)sender).SelectedItem = null;
            }
        }
    }
}
