/*
 * A popup view that plays an entrance animation on its frame when constructed and relays button
 * taps. Two buttons invoke Action fields that the caller must assign before a tap; the third
 * awaits an email call.
 */
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.CommunityToolkit;
using System.Threading.Tasks;
using ImageCircle.Forms.Plugin.Abstractions;
using ProfanityFilter;
using Syncfusion.Licensing;
using Syncfusion.XForms.Buttons;
using Shared.Models;
using Shared.Services;
using static Shared.Services.Statics;

namespace Shared.PopUpServiceFolder.PopUpServiceViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UnlockPremiumForFreeBETAView : ContentView
    {
        public Action JoinBetaPlayStoreLinkClickedAction;
        public Action CloseClickedAction;

        public UnlockPremiumForFreeBETAView()
        {
            InitializeComponent();

            // XAML bindings in this view resolve against a new AppSettingsModel instance.
            BindingContext = new AppSettingsModel();

            // The task runs on a pool thread and immediately marshals the animation back to the
            // main thread, where view animations must run.
            Task Task = new Task
                (
                    new Action(() =>
                        MainThread.BeginInvokeOnMainThread
                        (
                            async () =>
                            {
                                // Shrinking to 10% and going transparent first sets the frame's
                                // starting state before it is shown.
                                await ConfirmQuitGameFrame.ScaleTo(0.1, 1);
                                await ConfirmQuitGameFrame.FadeTo(0, 0);

                                ConfirmQuitGameFrame.IsVisible = true;
                                // Fade and scale run together, so both finish at 200 ms.
                                await Task.WhenAll
                                (
                                    ConfirmQuitGameFrame.FadeTo(1, 200, Easing.CubicIn),
                                    ConfirmQuitGameFrame.ScaleTo(1, 200)
                                );
                            }
                        )
                    )
                );
            Task.Start();
        }

        void btnJoinBetaPlayStoreLink_Clicked(System.Object sender, System.EventArgs e)
        {
            // Invoking an unassigned action throws NullReferenceException.
            JoinBetaPlayStoreLinkClickedAction();
        }

        void btnClose_Clicked(System.Object sender, System.EventArgs e)
        {
            CloseClickedAction();
        }

        async void btnEmailLink_Clicked(System.Object sender, System.EventArgs e)
        {
            await EmailService.SendContactMeEmail();
        }
    }
}
