using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Shared.Interfaces
{
    /// <summary>
    /// Platform share sheet, fetched with DependencyService.
    /// </summary>
    public interface IXamarinEssentialsShare
    {
        /// <summary>
        /// Opens the share sheet for the request's title, text and link.
        /// </summary>
        Task ShareBlogPost(ShareTextRequest shareTextRequest);

        /// <summary>
        /// Shares the app's store listing.
        /// </summary>
        Task ShareAppStoreListing();
    }
}
