/*
 * Exposes a feature's vote share as a percent string and as a bar width scaled to the screen
 * width.
 */
using Shared.Pages;

namespace Shared.Pages {
    public class VotingResultsViewModel {
        public string FeatureDescription { get; set; }
        public double PercentVoted { get; set; }
        public string PercentVotedString {
            get {
                // The "P" format multiplies by 100, so PercentVoted is a fraction, such as 0.5 for
                // 50%.
                return PercentVoted.ToString("P");
            }
        }
        public double BarWidth {
            get {
                var maxBarWidth = Models.AppSettings.ScreenWidth - 40;
                var minBarWidth = maxBarWidth * 0.25;
                // With ScreenWidth 440: max 400, min 100, and 0.5 gives 100 + 300 * 0.5 = 250.
                var variableBarWidth = (maxBarWidth - minBarWidth) * PercentVoted;
                return minBarWidth + variableBarWidth;
            }
        }
    }
}
