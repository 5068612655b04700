using FFImageLoading.Transformations;
using Shared.Models;
using Shared.Images;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.PopUpServiceFolder.PopUpServiceViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChooseWSImageView : ContentView
    {

        /// <summary>
        /// This receives the chosen ImageName, "AddDevicePhoto", or "" when the popup is closed.
        /// </summary>
        public Action<string> CloseChooseWSImageViewAction { get; set; }

        public bool SetMainAppColor { get; set; } = true;

        public ObservableCollection<PhotoListGridModel> photoListGridClasses = new ObservableCollection<PhotoListGridModel>();

        private List<ImageCellModel> imageCells = new List<ImageCellModel>();

        private WidgetScreenshotModel widgetScreenshotModel = new WidgetScreenshotModel();

        private Color borderColor = Color.Gainsboro;

        private Color selectedBorderColor = Color.DodgerBlue;

        public ChooseWSImageView()
        {
            // BindingContext is set before InitializeComponent so that bindings in the XAML
            // resolve against the settings model when the markup is built.
            BindingContext = new AppSettingsModel();
            InitializeComponent();

            CreateGridAndSetSelected();
        }

        public void CreateGridAndSetSelected()
        {
            CreateImageCells();
            CreateGridItems();

            // Clear out and set ItemsSouce to null
            PhotoListview.ItemsSource = null;

            // Set the new list
            PhotoListview.ItemsSource = photoListGridClasses;

            SetColumnWidth();

            // This runs after ItemsSource is set, so the selected border lands on the same
            // ImageCellModel instances that the rows hold.
            SetSelectedImageBoarder(widgetScreenshotModel.WSSelectedImage);
        }



        public void CreateImageCells()
        {
            // Empties out the class variable
            imageCells = new List<ImageCellModel>();

            // Save images to local variable to pork
            List<string> imageNames = MasterPhotos.GetAllUserAndUnlockedPhotos();

            // Insert this into the list at the first position
            imageNames.Insert(0, "AddDevicePhoto");

            // This is for when adding a photo, need to add one more to make sure there are an even number of cells
            if (imageNames.Count % 2 != 0)
            {
                // Padding to an even count means every row built in CreateGridItems gets both
                // columns filled. For example, 4 photos plus the add tile makes 5 names, so a
                // blank is appended to give 6 names in 3 full rows.
                imageNames.Add("BlankImageNoSelect");
            }

            foreach (string imageName in imageNames)
            {
                // Set to false first.  Later in code we determine if this is a UserDevicePhoto to set the manage photo widget color to green
                bool widgetIsUserDevicePhoto = false;

                // A stored name containing "UDCUserPhotos" marks a photo the user added from the
                // device.
                if (imageName.Contains("UDCUserPhotos"))
                {
                    widgetIsUserDevicePhoto = true;
                }

                // imageNameWithExtIfIOS used for displaying the image on the screen.  In the back, we save and look up the image including .jpg if using iOS.  We use blank images for the gridview to make the grid display correctly.
                string imageNameWithExtIfIOS = imageName;

                if (AppSettings.IsIOS)
                {
                    // Only the display name gets the extension. ImageName stays bare because taps
                    // report it and selection matching uses it.
                    imageNameWithExtIfIOS += ".jpg";
                }

                imageCells.Add(new ImageCellModel
                {
                    SlideshowEnabled = false,
                    ImageName = imageName,
                    ImageNameWithExtIfIOS = imageNameWithExtIfIOS,
                    ImageSource = null,  // This is computed later, just needed this property to not be null
                    CheckMarkSource = null,  // Not used for this type of viewing, so set to null
                    EmptyCheckboxSource = null,  // Not used for this type of viewing, so set to null
                    BorderColor = borderColor,
                    IsUserDevicePhoto = widgetIsUserDevicePhoto,
                    Opacity = 1
                });
            }
        }

        /// <summary>
        /// Loops through all imageCells to add them to the gridview
        /// </summary>
        public void CreateGridItems()
        {
            // This starts as a placeholder and is replaced on each column-one pass.
            PhotoListGridModel photoListGridClass = new PhotoListGridModel();

            // Empties out the class variable
            photoListGridClasses = new ObservableCollection<PhotoListGridModel>();

            bool SetColumnOne = true;

            // Loops through each imagecell to add two to a row, changes between column one and column two.  On the last item in the list, it will be placed in column one instead of two
            foreach (ImageCellModel imageCellClass in imageCells)
            {
                if (SetColumnOne)
                {
                    photoListGridClass = new PhotoListGridModel();
                    photoListGridClass.ColumnOneImageCell = imageCellClass;

                    // Remove the last setcolumntwo line when adding another setting (this adds the only one to the first column)
                    if (imageCells.IndexOf(imageCellClass) == imageCells.Count - 1)
                    {
                        photoListGridClasses.Add(photoListGridClass);
                    }
                }
                else
                {
                    // This reuses the row object that the previous column-one pass created, so
                    // cells must arrive in order and alternate between the two columns.
                    photoListGridClass.ColumnTwoImageCell = imageCellClass;

                    photoListGridClasses.Add(photoListGridClass);
                }

                SetColumnOne = !SetColumnOne;
            }
        }


        /// <summary>
        /// Sets the width of the imagecells based on the total screen.  Picking half the screen size was pretty clsoe, but it will vary depending on screens.
        /// </summary>
        public void SetColumnWidth()
        {

            // If the screen width is not yet known (zero or less), the rows keep their default
            // height.
            if (AppSettings.ScreenWidth <= 0)
            {
                return;
            }

            foreach (PhotoListGridModel photoListGridClass in photoListGridClasses)
            {
                // Each row height is half the screen width, which is roughly square for the two
                // 0.5* columns. For example, a width of 400 gives 200.
                photoListGridClass.ColumWidth = AppSettings.ScreenWidth / 2;
            }
        }


        /// <summary>
        /// Loops through all imageCells and sets the boarder color to gray for all of them first.  Then it determines the selected imagecell and sets the color to blue.
        /// </summary>
        /// <param name="selectedImage"></param>
        public void SetSelectedImageBoarder(string selectedImage)
        {
            foreach (ImageCellModel imageCell in imageCells)
            {
                imageCell.BorderColor = borderColor;
            }

            // This matches on ImageName and not on the iOS name with ".jpg". A null or unknown
            // selection leaves every border gray.
            ImageCellModel selectedimageCell = imageCells.FirstOrDefault(i => i.ImageName == selectedImage);

            if (selectedimageCell != null)
            {
                selectedimageCell.BorderColor = selectedBorderColor;
            }
        }






        // Remove ability to select an item in the list, always keep null
        private void PhotoListview_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Clearing SelectedItem fires ItemSelected again with null. The null check stops that
            // second call from recursing.
            if (PhotoListview.SelectedItem != null || e.SelectedItem != null)
            {
                ((ListView)sender).SelectedItem = null;
            }
        }



        /// <summary>
        /// Both image splits have images in them, this determines which is tapped and returns that value to save and use for the background image on the widget
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void Photo_Tapped(object sender, EventArgs args)
        {
            string selectedImage = ((TappedEventArgs)args).Parameter.ToString();

            // Add a device photo widget image was clicked
            if (selectedImage == "AddDevicePhoto")
            {
                // The add tile goes to the caller as its own name and does not move the highlight.
                // The next check excludes it so the action is not invoked twice.
                CloseChooseWSImageViewAction.Invoke("AddDevicePhoto");
            }

            // Ignore the BlankImageNoSelect clicks
            if (selectedImage != "BlankImageNoSelect" && selectedImage != "AddDevicePhoto")
            {
                SetSelectedImageBoarder(selectedImage);

                // No save button, just set it and let the action handle it, close it as well
                CloseChooseWSImageViewAction.Invoke(selectedImage);
            }

        }


        /// <summary>
        /// Close the view if 'X' button clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CloseChooseWSImageView_Clicked(object sender, EventArgs e)
        {
            // An empty string means "closed without choosing". The action must be set before the
            // user taps, because Invoke on a null action throws.
            CloseChooseWSImageViewAction.Invoke("");
        }
    }
}
