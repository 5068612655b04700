using System.ComponentModel;

namespace Shared.Enums
{
    /// <summary>
    /// Packing list options. The Description is the option text and is parsed back with
    /// TryParseEnumFromDescription, so each text must be unique.
    /// </summary>
    public enum ListOptionsEnum
    {
        [Description("Expand all")]
        ExpandAllGroups,
        [Description("Collapse all")]
        CollapseAllGroups,
        [Description("Add Group")]
        AddGroup,
        [Description("Add Item")]
        AddItem,
        [Description("Print Current List To PDF")]
        PrintCurrentListToPdf,
        [Description("Reset List To Predefined")]
        ResetListToPredefined,
        [Description("Reset All Lists To Predefined")]
        ResetAllListsToPredefined,
    }
}
