/*
 * A list cell that passes its delete and rename clicks to the bound PackingItem's handlers.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace Shared.Models.PackingListModels.ViewCells
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ItemViewCell : ViewCell
    {
        public ItemViewCell() => this.InitializeComponent();

        /// <summary>
        /// The sender must be a Button whose CommandParameter is a PackingItem; ?. skips only an
        /// unset handler.
        /// </summary>
        void DeletePackingItem_Clicked(object sender, EventArgs e) => (((Button)sender).CommandParameter as PackingItem).DeleteItem?.Invoke(sender, e);
        /// <summary>
        /// The rename control is cast as an ImageButton, not a Button.
        /// </summary>
        void EditPackingItemName_Clicked(object sender, EventArgs e) => (((ImageButton)sender).CommandParameter as PackingItem).EditItemName?.Invoke(sender, e);
    }
}
