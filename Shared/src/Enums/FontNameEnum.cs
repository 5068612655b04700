using System.ComponentModel;

namespace Shared.Enums
{
    /// <summary>
    /// Fonts offered for mini widgets. ToString() is the FontFamily alias and the Description is the
    /// name shown in the font list.
    /// </summary>
    public enum FontNameEnum
    {
        [Description("Bubblegum Sans")]
        BubblegumSans,
        [Description("Chewy")]
        Chewy,
        [Description("Fredoka One")]
        FredokaOne,
        [Description("Permanent Marker")]
        PermanentMarker,
        [Description("Spicy Rice")]
        SpicyRice,
        [Description("Spirax")]
        Spirax,
    }
}
