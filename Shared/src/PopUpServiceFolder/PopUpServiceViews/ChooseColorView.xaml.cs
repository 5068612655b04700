/*
 * Shows a color picker that either recolors the app theme or just reports a pick for the widget
 * screenshot, depending on SetMainAppColor. Both the color buttons and the close button end by
 * passing a color string to the host's callback.
 */
using Shared.Models;
using Shared.Services;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.PopUpServiceFolder.PopUpServiceViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChooseColorView : ContentView
    {
        /// <summary>
        /// Must be assigned by the host before any button is clicked, since both handlers invoke it
        /// directly.
        /// </summary>
        public Action<string> CloseChooseColorView { get; set; }

        /// <summary>
        /// Determines if we want to set the color of the app main or widgetScreenshot.
        /// </summary>
        /// <remarks>
        /// False = WidgetScreenshot -- True = App Main
        /// </remarks>
        public bool SetMainAppColor { get; set; } = true;

        public ChooseColorView()
        {
            BindingContext = new PdfSettingsModel();

            InitializeComponent();
        }

        private void ClosePdfOptions_Clicked(object sender, EventArgs e)
        {
            // Closing without choosing hands back the current color for the selected target, read
            // from a newly created model in the widget case.
            string removeHashTag = SetMainAppColor ? AppSettings.AppliedThemeCardHexNumber : new WidgetScreenshotModel().WSSelectedColor;
            CloseChooseColorView(removeHashTag);
        }

        private void Color_Clicked(object sender, EventArgs args)
        {
            Button button = (Button)sender;
            string selectedColor = (string)button.CommandParameter;

            if (SetMainAppColor)
            {
                // The theme setting is stored without its leading '#', so "#FF5722" becomes
                // "FF5722", and the callback below still gets the original string.
                AppSettings.AppliedThemeCardHexNumber = selectedColor.TrimStart('#');
                AppColorService.SetAppThemeColors();
            }

            CloseChooseColorView(selectedColor);
        }
    }
}
