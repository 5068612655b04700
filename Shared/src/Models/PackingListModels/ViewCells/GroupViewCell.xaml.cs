/*
 * Forwards each button click in this list cell to a delegate on the PackingItemGroup bound as the
 * button's CommandParameter, so the group's owner handles deleting and renaming.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Models.PackingListModels.ViewCells
{
    [XamlCompilation ( XamlCompilationOptions.Compile )]
    public partial class GroupViewCell : ViewCell
    {
        public GroupViewCell ()
        {
            InitializeComponent ();
        }

        /// <summary>
        /// The sender must be a Button carrying a PackingItemGroup; an unassigned delegate just
        /// makes the click do nothing.
        /// </summary>
        private void DeletePackingGroup_Clicked ( object sender, EventArgs e )
        {
            ( ( sender as Button ).CommandParameter as PackingItemGroup ).DeleteGroup_Clicked?.Invoke ( sender, e );
        }

        private void EditGroupName_Clicked ( object sender, EventArgs e )
        {
            ( ( sender as ImageButton ).CommandParameter as PackingItemGroup ).EditGroupName_Clicked?.Invoke ( sender, e );
        }
    }
}
