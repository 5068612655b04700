using Xamarin.Forms;

namespace Shared.Models.PackingListModels.ViewCells
{
    /// <summary>
    /// A row in the "choose groups to pre-fill" list, bound to a PreFillListItemsModel. The list's
    /// ItemTapped handler toggles Selected, so the check box only shows the state and takes no
    /// input of its own.
    /// </summary>
    public class PrefillViewCell : ViewCell
    {
        public PrefillViewCell()
        {
            var checkBox = new CheckBox
            {
                Color = Color.Black,
                InputTransparent = true,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            checkBox.SetDynamicResource(CheckBox.ColorProperty, "SelectedAppThemeColor");
            checkBox.SetBinding(CheckBox.IsCheckedProperty, nameof(PreFillListItemsModel.Selected));

            var groupNameLabel = new Label
            {
                TextColor = Color.Black,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            groupNameLabel.SetBinding(Label.TextProperty, nameof(PreFillListItemsModel.GroupName));

            View = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Padding = new Thickness(10, 0),
                Children = { checkBox, groupNameLabel }
            };
        }
    }
}
