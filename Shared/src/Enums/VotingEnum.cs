using System.ComponentModel;

namespace Shared.Enums
{
    /// <summary>
    /// Features to vote for. Member names equal the property names of VoteForNewFeatureModel, which
    /// are matched by reflection. The Description is the button and result text.
    /// </summary>
    public enum VotingEnum
    {
        [Description("Weather")]
        Weather,
    }
}
