using System.ComponentModel;

namespace Shared.Enums
{
    /// <summary>
    /// Leaderboard time frames. ScoreboardPage casts the picker index, so the order is fixed.
    /// </summary>
    public enum TimeFrameEnum
    {
        [Description("Week")]
        Week = 0,
        [Description("Month")]
        Month = 1,
        [Description("All Time")]
        AllTime = 2,
    }
}
