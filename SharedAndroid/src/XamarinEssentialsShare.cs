/*
 * Shares text through the Xamarin.Essentials share sheet: either a blog post's request as given,
 * or the app's own store link built from AppSettings.
 */
using System.Threading.Tasks;
using Shared.Interfaces;
using Shared.Models;
using Shared.Services;
using Xamarin.Essentials;
using Xamarin.Forms;

[assembly: Dependency(typeof(SharedAndroid.XamarinEssentialsShare))]

namespace SharedAndroid
{
    /// <summary>Opens the share sheet through Xamarin.Essentials.</summary>
    public class XamarinEssentialsShare : IXamarinEssentialsShare
    {
        public Task ShareBlogPost(ShareTextRequest shareTextRequest)
        {
            return Share.RequestAsync(shareTextRequest);
        }

        /// <summary>Shares this variant's store listing.</summary>
        public Task ShareAppStoreListing()
        {
            // The title, message and link come from the current app's name and store address, so
            // each app variant shares its own listing.
            return Share.RequestAsync(new ShareTextRequest
            {
                Title = "Share " + AppSettings.CurrentAppNameText,
                Text = "Check out " + AppSettings.CurrentAppNameText + "!",
                Uri = AppSettingsService.GetCurrentAppStoreUrl(),
            });
        }
    }
}
