using System;

namespace Shared.Models
{
    /// <summary>
    /// Progress of one voted feature. FeatureNameKey is a VoteForNewFeatureModel property name, and
    /// an empty FeatureImplementedVersion means it is not built yet. Once any feature has a version,
    /// the poll counts as closed and this list is shown instead.
    /// </summary>
    public class NewFeatureProgress
    {
        public string FeatureNameKey { get; set; }
        public string FeatureNameString { get; set; }
        public string FeatureImplementedVersion { get; set; } = "";
        public DateTime DateTimeImplemented { get; set; }
    }
}
