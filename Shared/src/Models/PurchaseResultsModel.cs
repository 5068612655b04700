/*
 * Carries a purchase outcome flag plus a response dialog's title and message.
 */
namespace Shared.Models
{
    public class PurchaseResultsModel
    {
        public bool Purchased { get; set; }
        public string? ResponseDialogMessage { get; set; }
        public string? ResponseDialogTitle { get; set; }
    }
}
