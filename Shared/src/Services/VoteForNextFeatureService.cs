using System.Collections.Generic;
using System.Threading.Tasks;
using Shared.Enums;
using Shared.Models;

namespace Shared.Services
{
    /// <summary>
    /// Reads and writes the feature votes and the feature progress in the database, through
    /// BaseFirebaseService, under the model class names. A null result means the request failed.
    /// </summary>
    public class VoteForNextFeatureService : BaseFirebaseService
    {
        public async Task<List<NewFeatureProgress>> GetCurrentNewFeatureProgress()
        {
            return await GetDatabaseRecords<NewFeatureProgress>();
        }

        public async Task<VoteForNewFeatureModel> GetCurrentVotingResults()
        {
            return await GetDatabaseRecord<VoteForNewFeatureModel>();
        }

        /// <summary>
        /// Adds one vote for the feature and returns the tallies read back after the write.
        /// </summary>
        public async Task<VoteForNewFeatureModel> CastVoteForFeature(VotingEnum vote)
        {
            var currentResults = await GetCurrentVotingResults();
            var featureProperty = typeof(VoteForNewFeatureModel).GetProperty(vote.ToString());
            if (currentResults == null || featureProperty == null)
            {
                return null;
            }

            featureProperty.SetValue(currentResults, (int)featureProperty.GetValue(currentResults) + 1);

            try
            {
                await UpdateDatabaseRecord(currentResults);
            }
            catch (System.Exception)
            {
                return null;
            }
            return await GetCurrentVotingResults();
        }
    }
}
