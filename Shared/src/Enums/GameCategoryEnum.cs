using System.ComponentModel;

namespace Shared.Enums
{
    /// <summary>
    /// Trivia question categories. Segment indexes are cast to this enum and the names are parsed
    /// from the trivia menu's CommandParameter, so names and order are fixed.
    /// </summary>
    public enum GameCategoryEnum
    {
        [Description("Movies")]
        Movies = 0,
        [Description("Parks")]
        Parks = 1,
        [Description("All Categories")]
        AllCategories = 2,
    }
}
