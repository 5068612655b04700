/*
 * Shows a two-column picker of mini widget images. The user's saved favorites come first, in
 * descending name order, followed by the premade images that are loaded as embedded resources.
 * CreateGridAndSetSelected rebuilds the cell list, pairs the cells into rows, rebinds the list
 * view and sizes the columns. It runs at construction and again after each deletion. A tap reports
 * the image name through CloseChooseWSFavoriteViewAction, and closing reports an empty string, so
 * that action must be assigned before either event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Shared.Models;
using Shared.Services;
using System.Collections.ObjectModel;

namespace Shared.PopUpServiceFolder.PopUpServiceViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChooseWSFavoriteView : ContentView
    {
        public Action<string> CloseChooseWSFavoriteViewAction { get; set; }
        /// <summary>
        /// CreateGridItems replaces this with a new collection on every rebuild, so a reference
        /// taken earlier will not see later changes.
        /// </summary>
        public ObservableCollection<PhotoListGridModel> PhotoListGridClasses = new ObservableCollection<PhotoListGridModel>();
        private List<ImageCellModel> imageCells = new List<ImageCellModel>();
        private Color borderColor = Color.Gainsboro;

        public bool SetMainAppColor { get; set; } = true;

        public ChooseWSFavoriteView()
        {
            BindingContext = new AppSettingsModel();

            InitializeComponent();

            CreateGridAndSetSelected();
        }

        public void CreateGridAndSetSelected()
        {
            CreateImageCells();

            CreateGridItems();

            // A new collection is built on every rebuild, so the list view is pointed at the new
            // instance.
            FavoriteListview.ItemsSource = null;
            FavoriteListview.ItemsSource = PhotoListGridClasses;

            SetColumnWidth();
        }

        public void CreateImageCells()
        {
            imageCells = new List<ImageCellModel>();
            List<string> savedMiniWidgets = WidgetScreenshotService.SavedMiniWidgetFavorites;
            // The sort compares strings, not numbers, so "9" comes before "10" because '9' is
            // greater than '1'.
            savedMiniWidgets = savedMiniWidgets.OrderByDescending(o => o).ToList();

            // ToList produced a new list, so appending the premades does not change the service's
            // favorites list.
            savedMiniWidgets.AddRange(WidgetScreenshotService.MiniWidgetPremades);

            // The list is padded with a placeholder so that every row gets two cells. For example,
            // 5 names gain a sixth and make three rows.
            if (savedMiniWidgets.Count % 2 != 0)
            {
                savedMiniWidgets.Add("BlankImageNoSelect");
            }

            ImageSource imageSource;
            bool isUserDevicePhoto;

            foreach (string imageName in savedMiniWidgets)
            {
                imageSource = null;
                // A name counts as a user photo only if every character is a digit. Any other
                // name, including the placeholder, is loaded from the embedded resources.
                isUserDevicePhoto = imageName.Any(ch => ch < '0' || ch > '9') == false;

                if (isUserDevicePhoto == true)
                {
                    WidgetScreenshotModel widgetScreenshotModel = WidgetScreenshotService.GetSavedMiniWidget(imageName);
                    if (widgetScreenshotModel != null)
                    {
                        // If no saved model is found, the cell is still added, with a null image.
                        imageSource = ImageSource.FromFile(widgetScreenshotModel?.WSFavoritePhotoFullFilePath);
                    }
                }
                else
                {
                    imageSource = ImageSource.FromResource("Shared.Images.MiniWidgetPremades." + imageName + ".png");
                }

                imageCells.Add(new ImageCellModel()
                {
                    SlideshowEnabled = false,
                    ImageName = imageName,
                    ImageSource = imageSource,
                    CheckMarkSource = null,
                    EmptyCheckboxSource = null,
                    BorderColor = borderColor,
                    IsUserDevicePhoto = isUserDevicePhoto,
                    Opacity = 1
                });
            }
        }

        public void CreateGridItems()
        {
            PhotoListGridModel photoListGridModel = new PhotoListGridModel();
            PhotoListGridClasses = new ObservableCollection<PhotoListGridModel>();
            bool addColOneImage = true;

            foreach (ImageCellModel imageCell in imageCells)
            {
                if (addColOneImage == true)
                {
                    photoListGridModel = new PhotoListGridModel();
                    photoListGridModel.ColumnOneImageCell = imageCell;

                    // A trailing cell with no partner is added as a row by itself. After the
                    // padding above, this only applies to an odd-length list.
                    if (imageCells.IndexOf(imageCell) == imageCells.Count - 1)
                    {
                        PhotoListGridClasses.Add(photoListGridModel);
                    }
                }
                else
                {
                    photoListGridModel.ColumnTwoImageCell = imageCell;
                    PhotoListGridClasses.Add(photoListGridModel);
                }

                addColOneImage = !addColOneImage;
            }
        }

        public void SetColumnWidth()
        {
            // When the screen width is not yet known, the rows keep their existing width.
            if (AppSettings.ScreenWidth <= 0) { return; }

            foreach (PhotoListGridModel item in PhotoListGridClasses)
            {
                // Each column takes half the screen. A width of 400 gives 200.
                item.ColumWidth = AppSettings.ScreenWidth / 2;
            }
        }

        private void FavoriteListview_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // The selection is cleared at once so that no row stays selected. Picks arrive through
            // Favorite_Tapped instead.
            if (FavoriteListview.SelectedItem != null || e.SelectedItem != null)
            {
                ((ListView)sender).SelectedItem = null;
            }
        }

        private void Favorite_Tapped(object sender, EventArgs args)
        {
            string imageName = ((TappedEventArgs)args).Parameter.ToString();
            // Taps on the padding placeholder are ignored.
            if (imageName != "BlankImageNoSelect")
            {
                CloseChooseWSFavoriteViewAction.Invoke(imageName);
            }
        }

        private void CloseChooseWSImageView_Clicked(object sender, EventArgs e)
        {
            // Closing passes an empty string instead of an image name.
            CloseChooseWSFavoriteViewAction.Invoke("");
        }

        private void DeleteUserPhotoButton_Clicked(object sender, EventArgs e)
        {
            string imageName = ((ImageButton)sender).CommandParameter.ToString();

            // Only all-digit names, which are user favorites, are deleted. After a deletion the
            // whole grid is rebuilt, while premade images are ignored.
            if (imageName.Any(ch => ch < '0' || ch > '9') == false)
            {
                WidgetScreenshotService.DeleteMiniWidgetFavorite(imageName);
                CreateGridAndSetSelected();
            }
        }
    }
}
