/*
 * Builds the cell template for a photo grid in which each row shows two photos side by side.
 * LoadDataTemplate returns a ViewCell holding a two-column grid, and CreateImageCellFrame fills
 * each column with a framed photo whose bindings are prefixed with that column's property path on
 * the row's binding context. Photo taps and delete clicks go to the page's own handlers, with the
 * photo's ImageName bound as the command parameter. root must be set before LoadDataTemplate runs,
 * because every cell subscribes to its handlers.
 */
using System.Linq;
using Xamarin.Forms;
using Shared.CustomControls;
using Xamarin.Forms.Xaml;

namespace Shared.Pages
{
    public partial class PhotoGridPage : BackOverrideContentPage
    {
        private sealed partial class PhotoRowTemplate
        {
            // Set by whoever builds the template: the page whose handlers the cells use, and the
            // objects enclosing the template.
            internal object[] parentValues;
            /// <summary>
            /// Dereferenced for every cell built, so a null here makes template creation throw.
            /// </summary>
            internal PhotoGridPage root;

            internal object LoadDataTemplate()
            {
                var grid = new Grid { ColumnSpacing = 1, RowSpacing = 2 };
                // Two 0.5-star columns split the row width equally between the two photos.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) });
                // A single auto-height row grows to fit the taller of the two cells.
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

                grid.Children.Add(CreateImageCellFrame("ColumnOneImageCell", 0));
                grid.Children.Add(CreateImageCellFrame("ColumnTwoImageCell", 1));

                // Returned as object so it can serve as a DataTemplate factory result.
                return new ViewCell { View = grid };
            }

            /// <summary>
            /// cellPath names the row property that holds this column's photo data, such as
            /// "ColumnOneImageCell", so every binding below resolves to a path like
            /// "ColumnOneImageCell.ImageSource".
            /// </summary>
            private Frame CreateImageCellFrame(string cellPath, int column)
            {
                var photo = new Image { Aspect = Aspect.AspectFit };
                AbsoluteLayout.SetLayoutBounds(photo, new Rectangle(0, 0, 1, 1));
                AbsoluteLayout.SetLayoutFlags(photo, AbsoluteLayoutFlags.All);
                photo.SetBinding(VisualElement.OpacityProperty, cellPath + ".Opacity");
                photo.SetBinding(Image.SourceProperty, cellPath + ".ImageSource");
                // Bound to the row-level "ColumWidth" without the cellPath prefix, so both photos
                // in a row share one height.
                photo.SetBinding(VisualElement.HeightRequestProperty, "ColumWidth");

                var photoTap = new TapGestureRecognizer();
                photoTap.Tapped += root.Photo_Tapped;
                // The handler is attached through the Tapped event, and this parameter carries
                // ImageName so it can tell which photo was tapped.
                photoTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, cellPath + ".ImageName");
                photo.GestureRecognizers.Add(photoTap);

                var checkMark = new Image();
                // AutoSize at proportional position (0,0) keeps the mark at its natural size in
                // the top-left corner.
                AbsoluteLayout.SetLayoutBounds(checkMark, new Rectangle(0, 0, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
                AbsoluteLayout.SetLayoutFlags(checkMark, AbsoluteLayoutFlags.PositionProportional);
                checkMark.SetBinding(Image.SourceProperty, cellPath + ".CheckMarkSource");
                checkMark.SetBinding(VisualElement.IsVisibleProperty, cellPath + ".ShowChecked");

                var checkMarkFrame = new Frame
                {
                    BackgroundColor = Color.White,
                    Padding = new Thickness(0),
                    CornerRadius = 0f,
                    Content = checkMark
                };
                // Shown under the same condition as the blue badge, while the check mark inside it
                // appears only when ShowChecked is also true.
                checkMarkFrame.SetBinding(VisualElement.IsVisibleProperty, cellPath + ".SlideshowEnabled");

                // The 3-unit padding lets the blue background show as a border around the white
                // check-mark frame.
                var slideshowFrame = new Frame
                {
                    WidthRequest = 16,
                    HeightRequest = 16,
                    BackgroundColor = Color.DodgerBlue,
                    Padding = new Thickness(3),
                    Content = checkMarkFrame
                };
                AbsoluteLayout.SetLayoutBounds(slideshowFrame, new Rectangle(0, 0, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
                AbsoluteLayout.SetLayoutFlags(slideshowFrame, AbsoluteLayoutFlags.PositionProportional);
                slideshowFrame.SetBinding(VisualElement.IsVisibleProperty, cellPath + ".SlideshowEnabled");

                var deleteButton = new ImageButton
                {
                    Source = "delete",
                    WidthRequest = 25,
                    HeightRequest = 25
                };
                // A proportional x of 1.01 pins the button to the right edge, nudged slightly past
                // it.
                AbsoluteLayout.SetLayoutBounds(deleteButton, new Rectangle(1.01, 0, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
                AbsoluteLayout.SetLayoutFlags(deleteButton, AbsoluteLayoutFlags.PositionProportional);
                deleteButton.Clicked += root.DeleteUserPhotoButton_Clicked;
                deleteButton.SetBinding(VisualElement.IsVisibleProperty, cellPath + ".IsUserDevicePhoto");
                deleteButton.SetBinding(ImageButton.CommandParameterProperty, cellPath + ".ImageName");

                var layout = new AbsoluteLayout();
                // The order of insertion sets stacking, so the badge and delete button draw on top
                // of the photo.
                layout.Children.Add(photo);
                layout.Children.Add(slideshowFrame);
                layout.Children.Add(deleteButton);

                var innerFrame = new Frame
                {
                    BackgroundColor = Color.White,
                    Padding = new Thickness(4),
                    Content = layout
                };

                var borderFrame = new Frame
                {
                    Padding = new Thickness(5),
                    Margin = new Thickness(2),
                    Content = innerFrame
                };
                Grid.SetColumn(borderFrame, column);
                // The bound color appears as a 5-unit border around the white inner frame.
                borderFrame.SetBinding(VisualElement.BackgroundColorProperty, cellPath + ".BorderColor");

                return borderFrame;
            }
        }
    }
}
