/*
 * Carries four settable string values, all null until assigned, with no validation or behavior of
 * its own.
 */
using Newtonsoft.Json;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace Shared.PopUpServiceFolder.PopUpServiceViews
{
    public class FontEnumModel
    {
        public string EnumTextValue { get; set; }
        public string DisplayValue { get; set; }
        public string ChosenTextColor { get; set; }
        public string DaysLeft { get; set; }
    }
}
