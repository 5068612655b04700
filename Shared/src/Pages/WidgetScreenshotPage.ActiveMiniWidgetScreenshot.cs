/*
 * Handles a tap that screenshots the active mini widget: it closes any open options expander,
 * captures and saves the image, logs the widget's current settings as an analytics event, then
 * opens the platform share sheet for the saved file. Each step is awaited in turn, so sharing
 * starts only once the file path has been returned.
 */
using Microsoft.AppCenter.Analytics;
using Shared.ExtentionMethods;
using System;
using System.Collections.Generic;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Pages
{
    public partial class WidgetScreenshotPage : ContentPage
    {
        private async void ScreenshotActiveMiniWidgetClicked(object sender, EventArgs e)
        {
            // Awaited before the capture, so the expander is already closed when the screenshot is
            // taken.
            await CloseAnyOptionsExpanderIfOpen();

            var screenshotFilePath = await ScreenshotActiveMiniWidgetAndSave();

            //Send Analytics
            var analyticsData = new Dictionary<string, string>();
            analyticsData.Add("Widget Type", WSBindingContext.WSWidgetType.Label());
            analyticsData.Add("Days Left", WSBindingContext.WSDaysLeft.ToString());
            analyticsData.Add("Selected Font Family", WSBindingContext.WSSelectedFontFamilyLabel);
            analyticsData.Add("Add Background To Number", WSBindingContext.WSAddBackgroundToNumber.ToString());
            analyticsData.Add("Widget NameID", WSBindingContext.WSFavoriteId);
            // Space-joined summary of id, type label, font label and background flag, e.g. "abc
            // Countdown Serif True".
            analyticsData.Add("Full Widget Data", WSBindingContext.WSFavoriteId + " " + WSBindingContext.WSWidgetType.Label() + " " + WSBindingContext.WSSelectedFontFamilyLabel + " " + WSBindingContext.WSAddBackgroundToNumber);
            Analytics.TrackEvent("Widget Screenshot Sending", analyticsData);

            // On iOS tablets the share sheet is anchored to a zero-size rectangle at (0, 20); on
            // other devices Rectangle.Empty is passed.
            var request = new ShareFileRequest
            {
                File = new ShareFile(screenshotFilePath),
                PresentationSourceBounds       = DeviceInfo.Platform    == DevicePlatform.iOS        && DeviceInfo.Idiom == DeviceIdiom.Tablet ? new System.Drawing.Rectangle(0, 20, 0, 0) : System.Drawing.Rectangle.Empty
            };

            await Share.RequestAsync(request);
        }
    }
}
