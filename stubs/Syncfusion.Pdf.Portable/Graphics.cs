// Stand-in for the Syncfusion PDF graphics types (Syncfusion.Pdf.Graphics in Syncfusion.Pdf.Portable), which the registry does not serve.
using System;
using System.Collections.Generic;
using System.IO;
using PdfSharpCore.Drawing;

namespace Syncfusion.Pdf.Graphics
{
    /// <summary>
    /// The drawing surface of a page or of a page template. It records what is drawn, in points
    /// from its own top-left corner; PdfDocument.Save plays the record onto the PdfSharpCore page.
    /// </summary>
    public class PdfGraphics
    {
        readonly List<Action<XGraphics>> _operations = new List<Action<XGraphics>>();

        internal PdfGraphics()
        {
        }

        /// <summary>
        /// Fills the rectangle with the brush (if any) and outlines it with the pen (if any).
        /// </summary>
        public void DrawRectangle(PdfPen pen, PdfBrush brush, float x, float y, float width, float height)
        {
            XPen xPen = pen?.ToXPen();
            XBrush xBrush = brush?.ToXBrush();
            if (xPen == null && xBrush == null)
            {
                return;
            }
            _operations.Add(g =>
            {
                if (xPen != null && xBrush != null)
                {
                    g.DrawRectangle(xPen, xBrush, x, y, width, height);
                }
                else if (xBrush != null)
                {
                    g.DrawRectangle(xBrush, x, y, width, height);
                }
                else
                {
                    g.DrawRectangle(xPen, x, y, width, height);
                }
            });
        }

        /// <summary>
        /// Draws the image with its top-left corner at the point, scaled to the size.
        /// </summary>
        public void DrawImage(PdfImage image, Syncfusion.Drawing.PointF point, Syncfusion.Drawing.SizeF size)
        {
            if (image == null)
            {
                throw new ArgumentNullException(nameof(image));
            }
            XImage xImage = image.XImage;
            _operations.Add(g => g.DrawImage(xImage, point.X, point.Y, size.Width, size.Height));
        }

        /// <summary>
        /// Draws one line of text with the top of the line at y.
        /// </summary>
        public void DrawString(string s, PdfFont font, PdfBrush brush, float x, float y)
        {
            if (font == null)
            {
                throw new ArgumentNullException(nameof(font));
            }
            XBrush xBrush = (brush ?? PdfBrushes.Black).ToXBrush();
            if (string.IsNullOrEmpty(s) || xBrush == null)
            {
                return;
            }
            XFont xFont = font.XFont;
            _operations.Add(g => g.DrawString(s, xFont, xBrush, x, y, XStringFormats.TopLeft));
        }

        internal void Replay(XGraphics target)
        {
            foreach (Action<XGraphics> operation in _operations)
            {
                operation(target);
            }
        }
    }

    /// <summary>
    /// An image that can be drawn on a PdfGraphics.
    /// </summary>
    public abstract class PdfImage
    {
        internal abstract XImage XImage { get; }
    }

    /// <summary>
    /// A raster image (PNG, JPEG, ...) read from a stream.
    /// </summary>
    public class PdfBitmap : PdfImage
    {
        readonly XImage _xImage;

        /// <summary>
        /// Reads the whole stream. Throws if it is null or is not an image PdfSharpCore can read.
        /// </summary>
        public PdfBitmap(Stream stream)
        {
            if (stream == null)
            {
                throw new ArgumentNullException(nameof(stream));
            }
            byte[] bytes;
            using (var buffer = new MemoryStream())
            {
                stream.CopyTo(buffer);
                bytes = buffer.ToArray();
            }
            _xImage = XImage.FromStream(() => new MemoryStream(bytes, false));
        }

        internal override XImage XImage
        {
            get { return _xImage; }
        }
    }

    /// <summary>
    /// The font families of the standard PDF fonts that the callers use.
    /// </summary>
    public enum PdfFontFamily
    {
        Helvetica
    }

    /// <summary>
    /// Font styles.
    /// </summary>
    [Flags]
    public enum PdfFontStyle
    {
        Regular = 0,
        Bold = 1
    }

    /// <summary>
    /// A font for text drawn on a PdfGraphics.
    /// </summary>
    public abstract class PdfFont
    {
        internal abstract XFont XFont { get; }

        /// <summary>
        /// The line height in points.
        /// </summary>
        internal float LineHeight
        {
            get { return (float)XFont.GetHeight(); }
        }
    }

    /// <summary>
    /// One of the standard PDF fonts. The glyphs come from a sans-serif TrueType font of the
    /// machine that is metric-compatible with Helvetica where one is installed (see
    /// StandardFontResolver), and are embedded in the file.
    /// </summary>
    public class PdfStandardFont : PdfFont
    {
        readonly XFont _xFont;

        public PdfStandardFont(PdfFontFamily fontFamily, float size)
            : this(fontFamily, size, PdfFontStyle.Regular)
        {
        }

        public PdfStandardFont(PdfFontFamily fontFamily, float size, PdfFontStyle style)
        {
            // Helvetica is the only family the callers use.
            string familyName = StandardFontResolver.Install();
            XFontStyle xStyle = (style & PdfFontStyle.Bold) != 0 ? XFontStyle.Bold : XFontStyle.Regular;
            _xFont = new XFont(familyName, size, xStyle);
        }

        internal override XFont XFont
        {
            get { return _xFont; }
        }
    }

    /// <summary>
    /// An ARGB colour for brushes and pens.
    /// </summary>
    public struct PdfColor
    {
        public PdfColor(Syncfusion.Drawing.Color color)
        {
            A = color.A;
            R = color.R;
            G = color.G;
            B = color.B;
        }

        internal byte A { get; }

        internal byte R { get; }

        internal byte G { get; }

        internal byte B { get; }

        internal XColor ToXColor()
        {
            return XColor.FromArgb(A, R, G, B);
        }
    }

    /// <summary>
    /// What fills shapes and text.
    /// </summary>
    public abstract class PdfBrush
    {
        /// <summary>
        /// The PdfSharpCore brush, or null if the brush paints nothing (fully transparent).
        /// </summary>
        internal abstract XBrush ToXBrush();

        internal abstract PdfColor Color { get; }
    }

    /// <summary>
    /// A brush of one colour.
    /// </summary>
    public class PdfSolidBrush : PdfBrush
    {
        readonly PdfColor _color;

        public PdfSolidBrush(PdfColor color)
        {
            _color = color;
        }

        internal override PdfColor Color
        {
            get { return _color; }
        }

        internal override XBrush ToXBrush()
        {
            return _color.A == 0 ? null : new XSolidBrush(_color.ToXColor());
        }
    }

    /// <summary>
    /// Ready-made solid brushes.
    /// </summary>
    public static class PdfBrushes
    {
        public static PdfBrush Black { get; } = Solid(255, 0, 0, 0);

        public static PdfBrush White { get; } = Solid(255, 255, 255, 255);

        public static PdfBrush OrangeRed { get; } = Solid(255, 255, 69, 0);

        internal static PdfBrush Solid(int a, int r, int g, int b)
        {
            return new PdfSolidBrush(new PdfColor(Syncfusion.Drawing.Color.FromArgb(a, r, g, b)));
        }
    }

    /// <summary>
    /// What outlines shapes: the colour of a brush and a width in points.
    /// </summary>
    public class PdfPen
    {
        readonly PdfBrush _brush;
        readonly float _width;

        public PdfPen(PdfBrush brush, float width)
        {
            _brush = brush ?? throw new ArgumentNullException(nameof(brush));
            _width = width;
        }

        /// <summary>
        /// The PdfSharpCore pen, or null if the pen draws nothing (transparent or zero width).
        /// </summary>
        internal XPen ToXPen()
        {
            PdfColor color = _brush.Color;
            return color.A == 0 || _width <= 0 ? null : new XPen(color.ToXColor(), _width);
        }
    }

    /// <summary>
    /// Ready-made pens one point wide.
    /// </summary>
    public static class PdfPens
    {
        public static PdfPen Transparent { get; } = new PdfPen(PdfBrushes.Solid(0, 0, 0, 0), 1);

        public static PdfPen Black { get; } = new PdfPen(PdfBrushes.Black, 1);
    }

    /// <summary>
    /// Horizontal placement of text in its box.
    /// </summary>
    public enum PdfTextAlignment
    {
        Left
    }

    /// <summary>
    /// Vertical placement of text in its box.
    /// </summary>
    public enum PdfVerticalAlignment
    {
        Middle
    }

    /// <summary>
    /// How text is placed in its box. Text without a format sits at the box's top-left.
    /// </summary>
    public class PdfStringFormat
    {
        public PdfStringFormat(PdfTextAlignment alignment, PdfVerticalAlignment lineAlignment)
        {
            Alignment = alignment;
            LineAlignment = lineAlignment;
        }

        internal PdfTextAlignment Alignment { get; }

        internal PdfVerticalAlignment LineAlignment { get; }
    }
}
