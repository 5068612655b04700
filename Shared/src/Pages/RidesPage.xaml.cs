/*
 * Code-behind for a rides screen that marks the Rides menu entry as visited when built, and pops
 * back on the main thread. It also opens a button's link and hands park chip selection to the view
 * model, whose checked-ride count it refreshes on each checkbox change.
 */
using Syncfusion.Buttons.XForms;
using Syncfusion.XForms.Buttons;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Shared.FrameworkOverrides;
using Shared.Services;
using Shared.ViewModels;
using Xamarin.Essentials;
using Shared.Enums;
using Shared.Models;
using System;
using System.Linq;

namespace Shared.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RidesPage : ContentPage
    {
        public RidesPage()
        {
            InitializeComponent();

            MainPageMenuService.SetAlreadyVisited(MainPageMenuEnum.Rides, true);
        }


        private void myBackButton_Clicked(object sender, EventArgs e)
        {
            Device.BeginInvokeOnMainThread(
            async () =>
            {
                // Runs the base back handling first, then pops this page with animation.
                base.OnBackButtonPressed();
                await new NavigationDispatcher(Navigation).PopAsync(true);
            });
        }

        private void btnWebsiteLink_Clicked(object sender, EventArgs e)
        {
            // The button's CommandParameter must hold an absolute URL string.
            Launcher.OpenAsync(new System.Uri((sender as Button).CommandParameter as string));
        }

        private void SfChipsParks_SelectionChanged(object sender, Syncfusion.Buttons.XForms.SfChip.SelectionChangedEventArgs e)
        {
            ((BindingContext as RidesPageViewModel)).SfChipsParks_SelectionChanged(sender, e);
        }

        private void CheckBox_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            // Recounts the whole Rides collection on each change, so three checked rides give "3".
            String checkedString = (BindingContext as RidesPageViewModel).Rides.Where(w => w.IsChecked).Count().ToString();
            (BindingContext as RidesPageViewModel).CheckedVsTotal = checkedString;
        }
    }
}
