// Stand-in for the Syncfusion chip types in namespace Syncfusion.Buttons.XForms (Syncfusion.Buttons.XForms), which the registry does not serve.
using System;

namespace Syncfusion.Buttons.XForms
{
    /// <summary>
    /// Holds the arguments type of SfChipGroup.SelectionChanged, which the callers name
    /// SfChip.SelectionChangedEventArgs (with a using of Syncfusion.Buttons.XForms, or fully
    /// qualified).
    /// </summary>
    public static class SfChip
    {
        /// <summary>
        /// Arguments of SfChipGroup.SelectionChanged. The callers read the bound SelectedItem,
        /// not these arguments.
        /// </summary>
        public class SelectionChangedEventArgs : EventArgs
        {
        }
    }
}
