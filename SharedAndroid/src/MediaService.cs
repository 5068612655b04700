/*
 * Decodes picture bytes with SkiaSharp and shrinks them by a single ratio so that both sides fit
 * the box. It re-encodes the result at quality 90, as PNG when the source was PNG and as JPEG
 * otherwise.
 */
using System;
using Shared.Interfaces;
using SkiaSharp;
using Xamarin.Forms;

[assembly: Dependency(typeof(SharedAndroid.MediaService))]

namespace SharedAndroid
{
    /// <summary>Scales pictures down to fit a box, keeping their aspect ratio (SkiaSharp decodes and encodes).</summary>
    public class MediaService : IMediaService
    {
        public byte[] ResizeBitmapKeepAspect(byte[] imageData, int maxWidth, int maxHeight)
        {
            using (var codec = SKCodec.Create(new SKMemoryStream(imageData)))
            {
                // SKCodec.Create gives null for bytes it can't recognise; that case becomes an
                // ArgumentException here.
                if (codec == null)
                {
                    throw new ArgumentException("The data is not a picture SkiaSharp can decode.", nameof(imageData));
                }
                // Every other source format, such as GIF or WebP, is written back as JPEG.
                var format = codec.EncodedFormat == SKEncodedImageFormat.Png ? SKEncodedImageFormat.Png : SKEncodedImageFormat.Jpeg;
                using (var original = SKBitmap.Decode(codec))
                {
                    // Only ever scaled down: a picture that already fits keeps its size.
                    double ratio = Math.Min(1.0, Math.Min((double)maxWidth / original.Width, (double)maxHeight / original.Height));
                    // A 4000×3000 picture in a 1000×1000 box gives ratio min(0.25, 0.333) = 0.25,
                    // so 1000×750. Math.Max keeps each side at least 1 pixel, even for a zero box,
                    // where the ratio is 0.
                    int width = Math.Max(1, (int)Math.Round(original.Width * ratio));
                    int height = Math.Max(1, (int)Math.Round(original.Height * ratio));
                    using (var resized = original.Resize(new SKImageInfo(width, height, original.ColorType, original.AlphaType), new SKSamplingOptions(SKFilterMode.Linear, SKMipmapMode.Linear)))
                    using (var image = SKImage.FromBitmap(resized))
                    using (var encoded = image.Encode(format, 90))
                    {
                        return encoded.ToArray();
                    }
                }
            }
        }
    }
}
