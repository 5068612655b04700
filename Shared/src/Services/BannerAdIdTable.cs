/*
 * Plain record that pairs an app and a banner ad type with an ad identifier string.
 */
using Shared.Enums;

namespace Shared.Services
{
    public class BannerAdIdTable
    {
        public AppNameEnum AppName { get; set; }
        public AdBannerTypesEnum AdBannerType { get; set; }
        public string AdId { get; set; }
    }
}
