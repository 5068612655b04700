/*
 * A XAML markup extension that turns the Source text, its content property, into an ImageSource
 * loaded from an embedded resource of this assembly. A null Source gives null; every other call
 * also writes all manifest resource names to the debug output first.
 */
using System;
using System.Reflection;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.ExtentionMethods
{
    [ContentProperty(nameof(Source))]
    public class ImageResourceExtension : IMarkupExtension
    {
        public string Source { get; set; }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            if (Source == null)
            {
                return null;
            }

            Assembly assembly = typeof(ImageResourceExtension).GetTypeInfo().Assembly;

            // Print out the resources list
            string[] names = assembly.GetManifestResourceNames();
            // The printed list shows the exact resource names that Source must match for the image
            // to load.
            foreach (string name in names)
            {
                System.Diagnostics.Debug.WriteLine(name);
            }

            // Before LookUp
            ImageSource imageSource = ImageSource.FromResource(Source, typeof(ImageResourceExtension).GetTypeInfo().Assembly);

            return imageSource;
        }
    }
}
