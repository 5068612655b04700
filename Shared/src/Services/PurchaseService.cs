/*
 * Wraps the Plugin.InAppBilling store connection for the app's one-time premium unlock. The
 * constructor picks product IDs from the platform and app variant in AppSettings, then chooses the
 * one offered for sale from the configured price tier. PurchaseApplication runs the buy flow and
 * turns each outcome into a PurchaseResultsModel for the UI. WasItemPurchased and GetPurchaseId
 * look up an existing purchase matching any of the four tier IDs, and GetProductDetails caches the
 * localized price. Each of these methods connects before using the store and disconnects in a
 * finally block; the success paths record the unlock through SetAppToPurchased.
 */
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Plugin.InAppBilling;
using Shared.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Services
{
    public class PurchaseService
    {
        /// <summary>
        /// Store product IDs for the four price tiers. A purchase of any of them counts as
        /// ownership, but only one is sold; variants that leave a tier unset keep it null.
        /// </summary>
        private readonly string productId099;
        private readonly string productId199;
        private readonly string productId299;
        private readonly string productId399;
        /// <summary>
        /// The single ID used by PurchaseAsync and GetProductDetails; it is set once in the
        /// constructor.
        /// </summary>
        private string currentAppPriceProductId;

        /// <summary>
        /// The IDs depend on static AppSettings values read here, so those values must be set
        /// before the service is created.
        /// </summary>
        public PurchaseService()
        {
            // On iOS only productId199 and the sale ID are set; the early return skips both
            // switches and leaves the other tier fields null.
            if (Device.RuntimePlatform == Device.iOS)
            {
                currentAppPriceProductId = "cttm_premium_purchase_ios199";
                productId199 = "cttm_premium_purchase_ios199";
                return;
            }

            // Per-variant IDs. Some variants set only empty strings for some tiers and leave the
            // rest null, and a variant with no case leaves all four null.
            switch (AppSettings.CurrentAppNameEnum)
            {
                case Enums.AppNameEnum.CountdownToTheMouse:
                    productId099 = "udc_app_purchase";
                    productId199 = "cttm_app_purchase199";
                    productId299 = "cttm_app_purchase299";
                    productId399 = "cttm_wdw_app_purchase399";
                    break;
                case Enums.AppNameEnum.CountdownToTheBeach:
                    productId099 = "beach_app_purchase099";
                    productId199 = "beach_app_purchase199";
                    productId299 = "beach_app_purchase299";
                    productId399 = "beach_app_purchase399";
                    break;
                case Enums.AppNameEnum.UniversalStudiosCountdown:
                    productId099 = "usc_app_purchase099";
                    productId199 = "usc_app_purchase199";
                    productId299 = "usc_app_purchase299";
                    productId399 = "usc_app_purchase399";
                    break;
                case Enums.AppNameEnum.CountdownToTheMouseDisneyland:
                    productId099 = "cttmdl_app_purchase099";
                    productId199 = "cttmdl_app_purchase199";
                    productId299 = "cttmdl_app_purchase299";
                    productId399 = "cttmdl_app_purchase399";
                    break;
                case Enums.AppNameEnum.CountdownToTheCruise:
                    productId099 = "cruise_countdown_app_purchase099";
                    productId199 = "cruise_countdown_app_purchase199";
                    productId299 = "cruise_countdown_app_purchase299";
                    productId399 = "cruise_countdown_app_purchase399";
                    break;
                case Enums.AppNameEnum.CountItDown:
                    productId099 = "countdown_purchase099";
                    productId199 = "count_it_down_app_purchase199";
                    productId299 = "countdown_purchase299";
                    productId399 = "countdown_purchase399";
                    break;
                case Enums.AppNameEnum.CountdownToTheWedding:
                    productId099 = "wedding_countdown_app_purchase099";
                    productId199 = "wedding_countdown_app_purchase199";
                    productId299 = "wedding_countdown_app_purchase299";
                    productId399 = "wedding_countdown_app_purchase399";
                    break;
                case Enums.AppNameEnum.DisneyTrivia:
                    productId099 = "";
                    productId399 = "";
                    break;
                case Enums.AppNameEnum.BirthdayCountdown:
                    productId099 = "birthday_countdown_app_purchase099";
                    productId199 = "birthday_countdown_app_purchase199";
                    productId299 = "birthday_countdown_app_purchase299";
                    productId399 = "birthday_countdown_app_purchase399";
                    break;
                case Enums.AppNameEnum.CountdownWidgetAndMore:
                    productId099 = "";
                    productId399 = "";
                    break;
                case Enums.AppNameEnum.DisCruiseCountdown:
                    productId099 = "dis_cruise_countdown_app_purchase099";
                    productId199 = "dis_cruise_countdown_app_purchase199";
                    productId299 = "dis_cruise_countdown_app_purchase299";
                    productId399 = "dis_cruise_countdown_app_purchase399";
                    break;
                case Enums.AppNameEnum.HolidayCountdown:
                    productId099 = "holiday_countdown_app_purchase099";
                    productId199 = "holiday_countdown_app_purchase199";
                    productId299 = "holiday_countdown_app_purchase299";
                    productId399 = "holiday_countdown_app_purchase399";
                    break;
                case Enums.AppNameEnum.NewYearCountdown:
                    productId099 = "new_year_countdown_app_purchase099";
                    productId199 = "new_year_countdown_app_purchase199";
                    productId299 = "new_year_countdown_app_purchase299";
                    productId399 = "new_year_countdown_app_purchase399";
                    break;
                case Enums.AppNameEnum.RetirementCountdown:
                    productId399 = "";
                    break;
                case Enums.AppNameEnum.VacationCountdown:
                    productId099 = "vacation_countdown_app_app_purchase099";
                    productId199 = "vacation_countdown_app_app_purchase199";
                    productId299 = "vacation_countdown_app_app_purchase299";
                    productId399 = "vacation_countdown_app_app_purchase399";
                    break;
                case Enums.AppNameEnum.ChristmasCountdown:
                    productId099 = "christmas_countdown_app_purchase099";
                    productId199 = "christmas_countdown_app_purchase199";
                    productId299 = "christmas_countdown_app_purchase299";
                    productId399 = "christmas_countdown_app_purchase399";
                    break;
            }

            // Maps the configured price tier to its ID, and an unrecognised tier falls back to
            // productId299. For variants where that tier is not set, the chosen ID is null or
            // empty.
            switch (AppSettings.CurrentAppPriceEnum)
            {
                case FirebaseModels.AppPriceEnum.productId099:
                    currentAppPriceProductId = productId099;
                    break;
                case FirebaseModels.AppPriceEnum.productId199:
                    currentAppPriceProductId = productId199;
                    break;
                case FirebaseModels.AppPriceEnum.productId299:
                    currentAppPriceProductId = productId299;
                    break;
                case FirebaseModels.AppPriceEnum.productId399:
                    currentAppPriceProductId = productId399;
                    break;
                default:
                    currentAppPriceProductId = productId299;
                    break;
            }
        }

        /// <summary>
        /// Runs the buy flow and reports the outcome in the returned model; store and other errors
        /// are caught and turned into dialog text. The activity indicator is shown at the start and
        /// hidden by the finally block on every exit.
        /// </summary>
        public async Task<PurchaseResultsModel> PurchaseApplication(ActivityIndicator activityIndicator, string purchaseButtonClickedFrom = "Unknown")
        {
            Dictionary<string, string> purchaseButtonClickedFromDict =
                            new Dictionary<string, string>
                            {
                                { "purchaseButtonClickedFrom", purchaseButtonClickedFrom}
                            };

            // Logs which screen started the purchase; the default "Unknown" is sent when the
            // caller passes no source.
            Analytics.TrackEvent("purchaseButtonClickedFrom", purchaseButtonClickedFromDict);

            PurchaseResultsModel purchaseModel = new PurchaseResultsModel();
            IInAppBilling billing = CrossInAppBilling.Current;
            try
            {
                activityIndicator.IsRunning = true;
                activityIndicator.IsVisible = true;


                //Check if they already bought it
                if (Device.RuntimePlatform == Device.Android)
                {
                    // On Android, existing purchases are checked first so an owned item restores
                    // the unlock without starting a new purchase. This call opens and closes its
                    // own store connection before the one below.
                    var doesPurchaseExist = await WasItemPurchased();
                    if (doesPurchaseExist)
                    {
                        //They already have this app, resinstate their purchase
                        SetAppToPurchased("Already Owned");

                        purchaseModel.Purchased = true;
                        purchaseModel.ResponseDialogMessage = "You already own this app, your purchase has been reinstated";

                        // Hidden here as well; the finally block repeats this on return.
                        activityIndicator.IsRunning = false;
                        activityIndicator.IsVisible = false;

                        return purchaseModel;
                    }
                }


                // This connection is for the purchase itself; the finally block disconnects on
                // every path, including the Android early return above.
                var connected = await billing.ConnectAsync(true);
                if (!connected)
                {
                    //we are offline or can't connect, don't try to purchase
                    purchaseModel.Purchased = false;
                    // No dialog title is set on this path, so ResponseDialogTitle keeps its
                    // initial value.
                    purchaseModel.ResponseDialogMessage = "Couldn't connect to billing, please try again.";
                    return purchaseModel;
                }


                Device.BeginInvokeOnMainThread(() =>
                {
                    // Fades the indicator out over 1500 ms on the UI thread while the store dialog
                    // is showing; the call is not awaited.
                    activityIndicator.FadeTo(0, 1500);
                });

                // Waits until the store flow finishes. A null result is treated as not purchased,
                // while cancellation and ownership errors are handled as exceptions below.
                var purchase = await CrossInAppBilling.Current.PurchaseAsync(currentAppPriceProductId, Plugin.InAppBilling.ItemType.InAppPurchase);

                //Pipeline stops here until purchase in complete or fails
                if (purchase == null)
                {
                    //Not purchased
                    purchaseModel.Purchased = false;
                    purchaseModel.ResponseDialogMessage = "App not purchased, continuing Ad Supported version.";
                    return purchaseModel;
                }
                else
                {
                    //Purchased, save setting
                    SetAppToPurchased("Purchased");

                    purchaseModel.Purchased = true;
                    purchaseModel.ResponseDialogTitle = "Enjoy!";
                    purchaseModel.ResponseDialogMessage = "Thank you for purchasing the premium version of the app!";
                    if (Device.RuntimePlatform == Device.Android)
                    {
                        // On Android, the purchase token is finalized with the store after a
                        // successful buy; other platforms skip this step.
                        await CrossInAppBilling.Current.FinalizePurchaseAsync(purchase.PurchaseToken);
                    }

                    return purchaseModel;
                }

            }
            catch (InAppBillingPurchaseException purchaseEx)
            {
                // An already-owned error counts as success and restores the unlock, with the same
                // result as the Android pre-check.
                if (purchaseEx.PurchaseError == PurchaseError.AlreadyOwned)
                {
                    //"You already own this app, your purchase has been reinstated";
                    SetAppToPurchased("Already Owned");

                    purchaseModel.Purchased = true;
                    purchaseModel.ResponseDialogMessage = "You already own this app, your purchase has been reinstated";
                    return purchaseModel;
                }
                else
                {
                    // User cancellation returns at once with Purchased false.
                    if (purchaseEx.PurchaseError == PurchaseError.UserCancelled)
                    {
                        //Purchase Canceled!
                        purchaseModel.Purchased = false;
                        purchaseModel.ResponseDialogMessage = "Purchase Canceled!";
                        return purchaseModel;
                    }
                    else
                    {
                        // Other store errors reuse the cancel message but do not return here; the
                        // model is returned after the finally block runs.
                        purchaseModel.Purchased = false;
                        purchaseModel.ResponseDialogMessage = "Purchase Canceled!";
                    }
                }
            }
            catch (Exception ex)
            {
                // Any other failure is sent to App Center crash reporting and shown with a generic
                // retry dialog.
                Crashes.TrackError(ex);
                purchaseModel.Purchased = false;
                purchaseModel.ResponseDialogTitle = "Something went wrong";
                purchaseModel.ResponseDialogMessage = "Please try again!";
                return purchaseModel;
            }
            finally
            {
                // Runs after every return above: disconnects the store and hides the indicator.
                await CrossInAppBilling.Current.DisconnectAsync();
                activityIndicator.IsRunning = false;
                activityIndicator.IsVisible = false;
            }

            return purchaseModel;
        }

        /// <summary>
        /// Returns true only when the store lists an item in the Purchased state whose ID matches
        /// any of the four tier IDs, and records the unlock in that case. Being offline, finding no
        /// match, or hitting any error gives false; errors are logged, not thrown.
        /// </summary>
        public async Task<bool> WasItemPurchased()
        {
            IInAppBilling billing = CrossInAppBilling.Current;

            try
            {
                var connected = await billing.ConnectAsync(true);
                if (!connected)
                {
                    //we are offline or can't connect, don't try to purchase
                    return false;
                }

                var purchases = await billing.GetPurchasesAsync(ItemType.InAppPurchase);

                // The null-conditional gives null when the purchase list is null, which then
                // counts as no purchase. A purchase of any tier counts, not only the one currently
                // sold.
                var check = purchases?.Where(p => (p.ProductId == productId399 || p.ProductId == productId299 || p.ProductId == productId199 || p.ProductId == productId099) && p.State == PurchaseState.Purchased).FirstOrDefault();
                if (check != null)
                {
                    SetAppToPurchased("Verified Purchase");
                    return true;
                }

                return false;
            }
            catch (InAppBillingPurchaseException purchaseEx)
            {
                //If BAD_RESPONSE or RESULT_ERROR for older devices seems to fail but still works. Log as error for now.
                // the following error message is when they do not have any purchases. Leave as is.
                // Plugin.InAppBilling.InAppBillingPurchaseException: Unexpected RESPONSE_CODE. Expected BUY_INTENT, was: BAD_RESPONSE or RESULT_ERROR
                Crashes.TrackError(purchaseEx);
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            finally
            {
                // The disconnect runs even after the early offline return.
                await billing.DisconnectAsync();
            }

            return false;
        }

        /// <summary>
        /// Does the same lookup as WasItemPurchased but returns the matching purchase's Id and does
        /// not set the unlock. Being offline and errors both return "Couldn't connect", and no
        /// match returns "No Key Found", so callers cannot tell an error from being offline.
        /// </summary>
        public async Task<string> GetPurchaseId()
        {
            IInAppBilling billing = CrossInAppBilling.Current;

            try
            {
                var connected = await billing.ConnectAsync(true);
                if (!connected)
                {
                    //we are offline or can't connect, don't try to purchase
                    return $"Couldn't connect";
                }

                var purchases = await billing.GetPurchasesAsync(ItemType.InAppPurchase);

                var check = purchases?.Where(p => (p.ProductId == productId399 || p.ProductId == productId299 || p.ProductId == productId199 || p.ProductId == productId099) && p.State == PurchaseState.Purchased).FirstOrDefault();
                if (check != null)
                {
                    // Returns the store's purchase Id, not the product ID.
                    return check.Id;
                }

                return $"No Key Found";
            }
            catch (InAppBillingPurchaseException purchaseEx)
            {
                //If BAD_RESPONSE or RESULT_ERROR for older devices seems to fail but still works. Log as error for now.
                // the following error message is when they do not have any purchases. Leave as is.
                // Plugin.InAppBilling.InAppBillingPurchaseException: Unexpected RESPONSE_CODE. Expected BUY_INTENT, was: BAD_RESPONSE or RESULT_ERROR
                Crashes.TrackError(purchaseEx);
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            finally
            {
                await billing.DisconnectAsync();
            }

            return $"Couldn't connect";
        }

        /// <summary>
        /// Only sets AppSettings.FullApp to true; every success path in this class goes through
        /// here.
        /// </summary>
        public void SetAppToPurchased(string typeOfFullApp)
        {
            AppSettings.FullApp = true;
        }

        /// <summary>
        /// Caches the localized price of the product on sale in
        /// AppSettings.ProductIdLocalizedPrice. The returned string is always empty, so callers
        /// read the setting instead.
        /// </summary>
        public async Task<string> GetProductDetails()
        {
            IInAppBilling billing = CrossInAppBilling.Current;
            try
            {
                var productIds = new[] { currentAppPriceProductId };
                var connected = await billing.ConnectAsync(true);
                if (!connected)
                {
                    // Offline or failing lookups store the fixed fallback price string, so the UI
                    // still has a price to show.
                    Shared.Models.AppSettings.ProductIdLocalizedPrice = "$2.99";
                    return string.Empty;
                }

                var items = await billing.GetProductInfoAsync(ItemType.InAppPurchase, productIds);
                // With several results, the last one's price is kept; an empty result leaves the
                // stored price unchanged.
                foreach (var item in items)
                {
                    Shared.Models.AppSettings.ProductIdLocalizedPrice = item.LocalizedPrice;
                }

            }
            catch (InAppBillingPurchaseException)
            {
                Shared.Models.AppSettings.ProductIdLocalizedPrice = "$2.99";
            }
            catch (Exception)
            {
                Shared.Models.AppSettings.ProductIdLocalizedPrice = "$2.99";
            }
            finally
            {
                await billing.DisconnectAsync();
            }

            return string.Empty;
        }
    }
}
