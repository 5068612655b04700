using System.Linq;
using Shared.Enums;

namespace Shared.Models
{
    /// <summary>
    /// Vote tallies, one int property per candidate feature. The property names equal the VotingEnum
    /// member names, because the voting page matches them by reflection, and the record is stored
    /// under this class name by BaseFirebaseService.
    /// </summary>
    public class VoteForNewFeatureModel
    {
        public int Weather { get; set; }

        /// <summary>
        /// The feature's share of all votes as a fraction from 0 to 1; 0 when nobody has voted.
        /// </summary>
        public double GetFeaturePercent(VotingEnum votingEnum)
        {
            var voteCounts = GetType().GetProperties()
                .Where(w => w.PropertyType == typeof(int))
                .ToDictionary(d => d.Name, d => (int)d.GetValue(this));

            double totalVotes = voteCounts.Values.Sum();
            if (totalVotes <= 0 || !voteCounts.TryGetValue(votingEnum.ToString(), out int featureVotes))
            {
                return 0;
            }

            return featureVotes / totalVotes;
        }
    }
}
