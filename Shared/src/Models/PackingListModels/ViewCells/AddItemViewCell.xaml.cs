/*
 * A view cell for packing lists whose button click passes itself and its event args to the AddItem
 * handler of the PackingItem bound to that button.
 */
using System;
using Xamarin.Forms.Xaml;

namespace Shared.Models.PackingListModels.ViewCells
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddItemViewCell : Xamarin.Forms.ViewCell
    {
        public AddItemViewCell()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Needs a Button sender whose CommandParameter is a PackingItem; a null AddItem makes the
        /// click do nothing.
        /// </summary>
        private void AddItem_Clicked(object sender, EventArgs e)
        {
            ((sender as Xamarin.Forms.Button).CommandParameter as PackingItem).AddItem?.Invoke(sender, e);
        }
    }
}
