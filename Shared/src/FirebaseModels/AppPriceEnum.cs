namespace Shared.FirebaseModels
{
    /// <summary>
    /// Store price tiers, cheapest first. Stored as an int (AppSettings.CurrentAppPriceEnum) and
    /// listed by name in declaration order, so names and values are fixed.
    /// </summary>
    public enum AppPriceEnum
    {
        productId099 = 0,
        productId199 = 1,
        productId299 = 2,
        productId399 = 3,
    }
}
