// Stand-in for Xamarin.Essentials.FeatureNotSupportedException: thrown when the device cannot do what was asked.
using System;

namespace Xamarin.Essentials
{
    public class FeatureNotSupportedException : NotSupportedException
    {
        public FeatureNotSupportedException()
        {
        }

        public FeatureNotSupportedException(string message)
            : base(message)
        {
        }
    }
}
