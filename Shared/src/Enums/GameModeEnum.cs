using System.ComponentModel;

namespace Shared.Enums
{
    /// <summary>
    /// Trivia game modes. StagingPage and ScoreboardPage cast a segment index to this enum, and the
    /// value is saved with each score, so the order is fixed: Speed 0, HowMany 1, JustForFun 2.
    /// </summary>
    public enum GameModeEnum
    {
        [Description("Speed")]
        Speed = 0,
        [Description("How Many")]
        HowMany = 1,
        [Description("Just For Fun")]
        JustForFun = 2,
    }
}
