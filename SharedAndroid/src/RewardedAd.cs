using System.Threading.Tasks;
using AdNetwork;
using Shared.Enums;
using Shared.Interfaces;
using Shared.Services;
using Xamarin.Forms;

[assembly: Dependency(typeof(SharedAndroid.RewardedAd))]

namespace SharedAndroid
{
    /// <summary>
    /// The rewarded video ad: loads the ad for the unit AdIdService names for the placement; the callers poll
    /// IsLoaded and then await StartRewardedVideoAd, which is true when the ad was watched to the end.
    /// </summary>
    public class RewardedAd : IRewardedAd
    {
        readonly RewardedVideoAd ad = new RewardedVideoAd();

        public void InitializeRewardVideo(AdRewardedTypeEnum adRewardedType)
        {
            ad.LoadAd(AdIdService.GetRewardedAdId(adRewardedType));
        }

        public bool IsLoaded => ad.IsLoaded;

        public async Task<bool> StartRewardedVideoAd()
        {
            bool rewarded = await ad.ShowAsync();
            // As the platform ad does once it closes, the next ad of the same unit loads, for callers that show several.
            ad.LoadAd(ad.UnitId);
            return rewarded;
        }
    }
}
