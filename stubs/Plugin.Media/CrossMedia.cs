// Stand-in for Plugin.Media.CrossMedia (Xam.Plugin.Media), which the registry does not serve.
using System;
using Plugin.Media.Abstractions;

namespace Plugin.Media
{
    public static class CrossMedia
    {
        private static readonly Lazy<IMedia> Implementation = new Lazy<IMedia>(() => new MediaImplementation());

        public static IMedia Current => Implementation.Value;
    }
}
