using System.Net.Http;

namespace Shared.Interfaces
{
    /// <summary>
    /// Gives the platform's native HTTP handler, fetched with DependencyService.
    /// </summary>
    public interface IMyOwnNetService
    {
        HttpMessageHandler GetHttpClientHandler();
    }
}
