using System.Threading.Tasks;
using Shared.Enums;

namespace Shared.Interfaces
{
    /// <summary>
    /// Platform rewarded video ad, fetched with DependencyService.
    /// </summary>
    public interface IRewardedAd
    {
        /// <summary>
        /// Starts loading the ad for the ad unit AdIdService gives for this type.
        /// </summary>
        void InitializeRewardVideo(AdRewardedTypeEnum adRewardedType);

        /// <summary>
        /// True once the ad has loaded; callers poll it until a timeout.
        /// </summary>
        bool IsLoaded { get; }

        /// <summary>
        /// Shows the ad. True when it was watched to the end and the reward is earned.
        /// </summary>
        Task<bool> StartRewardedVideoAd();
    }
}
