// Stand-in for the store side of Plugin.InAppBilling (Plugin.InAppBilling), which the registry does not serve: it answers unpaid.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace Plugin.InAppBilling
{
    /// <summary>
    /// The store as this device sees it: always reachable, nothing owned, every purchase
    /// cancelled by the user, unless a test has set CrossInAppBilling.TestOwnedProducts.
    /// </summary>
    internal sealed class InAppBillingImplementation : IInAppBilling
    {
        private static readonly object Gate = new object();

        public Task<bool> ConnectAsync(bool enablePendingPurchases = true)
        {
            return Task.FromResult(true);
        }

        public Task DisconnectAsync()
        {
            return Task.CompletedTask;
        }

        public Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType)
        {
            lock (Gate)
            {
                if (!string.IsNullOrEmpty(productId) && CrossInAppBilling.TestOwnedProducts.Contains(productId))
                {
                    return Task.FromException<InAppBillingPurchase>(new InAppBillingPurchaseException(PurchaseError.AlreadyOwned));
                }

                return Task.FromException<InAppBillingPurchase>(new InAppBillingPurchaseException(PurchaseError.UserCancelled));
            }
        }

        public Task<IEnumerable<(string Id, bool Success)>> FinalizePurchaseAsync(params string[] transactionIdentifier)
        {
            IEnumerable<(string Id, bool Success)> results = (transactionIdentifier ?? new string[0])
                .Select(id => (id, !string.IsNullOrEmpty(id)))
                .ToList();
            return Task.FromResult(results);
        }

        public Task<IEnumerable<InAppBillingPurchase>> GetPurchasesAsync(ItemType itemType)
        {
            lock (Gate)
            {
                IEnumerable<InAppBillingPurchase> purchases = itemType == ItemType.InAppPurchase
                    ? CrossInAppBilling.TestOwnedProducts.Select(CreatePurchase).ToList()
                    : new List<InAppBillingPurchase>();
                return Task.FromResult(purchases);
            }
        }

        public Task<IEnumerable<InAppBillingProduct>> GetProductInfoAsync(ItemType itemType, params string[] productIds)
        {
            IEnumerable<InAppBillingProduct> products = (productIds ?? new string[0])
                .Where(id => !string.IsNullOrWhiteSpace(id))
                .Select(id => new InAppBillingProduct { LocalizedPrice = PriceFor(id) })
                .ToList();
            return Task.FromResult(products);
        }

        private static InAppBillingPurchase CreatePurchase(string productId)
        {
            return new InAppBillingPurchase
            {
                Id = "GPA.STANDIN-" + productId,
                ProductId = productId,
                PurchaseToken = "token-" + productId,
                State = PurchaseState.Purchased,
            };
        }

        /// <summary>
        /// A plain US price read off the id's last three digits, as the project's ids name their
        /// price tier ("..._purchase299" costs "$2.99"); any other id costs "$2.99".
        /// </summary>
        private static string PriceFor(string productId)
        {
            var match = Regex.Match(productId, "(\\d)(\\d\\d)$");
            return match.Success ? "$" + match.Groups[1].Value + "." + match.Groups[2].Value : "$2.99";
        }
    }
}
