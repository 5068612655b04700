/*
 * Plain record that pairs an app and a rewarded ad type with an ad identifier string.
 */
using Shared.Enums;

namespace Shared.Services
{
    public class RewardedAdIdTable
    {
        public AppNameEnum AppName { get; set; }
        public AdRewardedTypeEnum AdRewardedType { get; set; }
        public string AdId { get; set; }
    }
}
