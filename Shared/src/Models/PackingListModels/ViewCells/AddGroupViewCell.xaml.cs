/*
 * When its button is clicked, the cell takes the PackingItemGroup bound as the button's
 * CommandParameter and invokes that group's AddGroup callback, doing nothing when no callback is
 * set.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Models.PackingListModels.ViewCells
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddGroupViewCell : ViewCell
    {
        public AddGroupViewCell()
        {
            InitializeComponent();
        }

        private void AddGroup_Clicked(object sender, EventArgs e)
        {
            var selectedGroup = (sender as Button).CommandParameter as PackingItemGroup;

            selectedGroup.AddGroup?.Invoke();
        }
    }
}
