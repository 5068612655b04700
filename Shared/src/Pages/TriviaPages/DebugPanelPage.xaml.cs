/*
 * Debug page whose handlers open Page1 through a NavigationDispatcher or show a placeholder alert,
 * with XAML bindings reading a fresh AppSettingsModel.
 */
using Shared.FrameworkOverrides;
using Shared.Models;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Pages.TriviaPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DebugPanelPage : ContentPage
    {
        public DebugPanelPage()
        {
            InitializeComponent();

            // Set after InitializeComponent, so the compiled XAML bindings resolve against a new
            // AppSettingsModel made for each page instance.
            BindingContext = new Shared.Models.AppSettingsModel();
        }

        private async void FirebaseButton_Clicked(object sender, EventArgs e)
        {
            // The dispatcher wraps this page's Navigation, so Page1 lands on the same stack.
            await new NavigationDispatcher(Navigation).PushAsync(new Page1(), true);
        }

        private void InviteAFriend(object sender, EventArgs e)
        {
            DisplayAlert("Comming Soon", "Sorry Not Yet!", "Close");
        }


        private async void CastToTv(object sender, EventArgs e)
        {

        }
    }
}
