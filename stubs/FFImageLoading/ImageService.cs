// Stand-in for FFImageLoading.ImageService and FFImageLoading.Cache.CacheType (Xamarin.FFImageLoading), which the registry does not serve.
using System;
using System.Threading.Tasks;
using FFImageLoading.Cache;

namespace FFImageLoading
{
    public interface IImageService
    {
        /// <summary>Clears the image cache. The stand-in keeps no image cache, so there is nothing to clear.</summary>
        Task InvalidateCacheAsync(CacheType cacheType);
    }

    public static class ImageService
    {
        private static readonly Lazy<IImageService> Implementation = new Lazy<IImageService>(() => new ImageServiceImplementation());

        public static IImageService Instance => Implementation.Value;

        private sealed class ImageServiceImplementation : IImageService
        {
            public Task InvalidateCacheAsync(CacheType cacheType)
            {
                return Task.CompletedTask;
            }
        }
    }
}

namespace FFImageLoading.Cache
{
    public enum CacheType
    {
        All,
    }
}
