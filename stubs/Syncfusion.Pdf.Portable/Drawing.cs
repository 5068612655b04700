// Stand-in for the Syncfusion drawing types (Syncfusion.Drawing in Syncfusion.Pdf.Portable), which the registry does not serve.
namespace Syncfusion.Drawing
{
    /// <summary>
    /// A width and a height in points.
    /// </summary>
    public struct SizeF
    {
        public SizeF(float width, float height)
        {
            Width = width;
            Height = height;
        }

        public float Width { get; set; }

        public float Height { get; set; }
    }

    /// <summary>
    /// A point in points.
    /// </summary>
    public struct PointF
    {
        public PointF(float x, float y)
        {
            X = x;
            Y = y;
        }

        public float X { get; set; }

        public float Y { get; set; }
    }

    /// <summary>
    /// A rectangle in points, by its top-left corner and its size.
    /// </summary>
    public struct RectangleF
    {
        public RectangleF(float x, float y, float width, float height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }

        public float X { get; set; }

        public float Y { get; set; }

        public float Width { get; set; }

        public float Height { get; set; }

        public float Bottom
        {
            get { return Y + Height; }
        }

        public PointF Location
        {
            get { return new PointF(X, Y); }
        }
    }

    /// <summary>
    /// An ARGB colour.
    /// </summary>
    public struct Color
    {
        Color(byte a, byte r, byte g, byte b)
        {
            A = a;
            R = r;
            G = g;
            B = b;
        }

        public byte A { get; }

        public byte R { get; }

        public byte G { get; }

        public byte B { get; }

        /// <summary>
        /// Makes a colour from components 0-255; values outside that range are clamped.
        /// </summary>
        public static Color FromArgb(int alpha, int red, int green, int blue)
        {
            return new Color(Clamp(alpha), Clamp(red), Clamp(green), Clamp(blue));
        }

        static byte Clamp(int value)
        {
            return (byte)(value < 0 ? 0 : value > 255 ? 255 : value);
        }
    }
}
