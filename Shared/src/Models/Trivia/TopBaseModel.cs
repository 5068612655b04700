/*
 * Records one score entry: player name, score, game category and mode, the time as UTC ticks, and
 * time played.
 */
using Shared.Enums;

namespace Shared.Models.Trivia
{
    public class TopBaseModel
    {
        public string? Name { get; set; }
        public double Score { get; set; }
        public long DateTicksUtc { get; set; }
        public GameCategoryEnum GameCategory { get; set; }
        public GameModeEnum GameMode { get; set; }
        public double TimePlayed { get; set; } //seconds
    }
}
