// Stand-in for Plugin.InAppBilling.CrossInAppBilling (Plugin.InAppBilling), which the registry does not serve.
using System;
using System.Collections.Generic;

namespace Plugin.InAppBilling
{
    public static class CrossInAppBilling
    {
        private static readonly Lazy<IInAppBilling> Implementation = new Lazy<IInAppBilling>(() => new InAppBillingImplementation());

        public static IInAppBilling Current => Implementation.Value;

        /// <summary>
        /// FOR TESTS ONLY (not part of the plugin). Product ids the store reports as owned:
        /// GetPurchasesAsync returns a purchased item for each, and PurchaseAsync of one of them
        /// fails with PurchaseError.AlreadyOwned. Empty unless a test fills it, so the app runs unpaid.
        /// </summary>
        public static ISet<string> TestOwnedProducts { get; } = new HashSet<string>(StringComparer.Ordinal);
    }
}
