// Stand-in for ImageFromXamarinUI's CaptureImageAsync extension (ImageFromXamarinUI), which the registry does not serve.
using System;
using System.IO;
using System.Threading.Tasks;
using SkiaSharp;
using Xamarin.Forms;

namespace ImageFromXamarinUI
{
    public static class VisualElementExtensions
    {
        /// <summary>
        /// No platform renderer draws the view here, so the "screenshot" is a blank PNG of the
        /// view's laid-out size (Width x Height rounded up, at least 1 x 1), written with SkiaSharp:
        /// filled with backgroundColor when one is given, transparent otherwise. The stream is at position 0.
        /// </summary>
        public static Task<Stream> CaptureImageAsync(this VisualElement view, Color? backgroundColor = null)
        {
            if (view == null)
            {
                throw new ArgumentNullException(nameof(view));
            }

            var width = Math.Max(1, (int)Math.Ceiling(view.Width));
            var height = Math.Max(1, (int)Math.Ceiling(view.Height));
            var color = backgroundColor ?? Color.Transparent;

            using (var bitmap = new SKBitmap(width, height, SKColorType.Rgba8888, SKAlphaType.Unpremul))
            using (var canvas = new SKCanvas(bitmap))
            {
                canvas.Clear(new SKColor((byte)(color.R * 255), (byte)(color.G * 255), (byte)(color.B * 255), (byte)(color.A * 255)));
                Stream png = new MemoryStream(bitmap.Encode(SKEncodedImageFormat.Png, 100).ToArray());
                return Task.FromResult(png);
            }
        }
    }
}
