using System.Net.Http;
using Shared.Interfaces;
using Xamarin.Forms;

[assembly: Dependency(typeof(SharedAndroid.MyOwnNetService))]

namespace SharedAndroid
{
    /// <summary>The HTTP handler for the weather service (on a phone the platform's own handler).</summary>
    public class MyOwnNetService : IMyOwnNetService
    {
        public HttpMessageHandler GetHttpClientHandler()
        {
            return new HttpClientHandler();
        }
    }
}
