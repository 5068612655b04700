using System.ComponentModel;

namespace Shared.Enums
{
    /// <summary>
    /// Mini widget styles. The value is saved in the widget JSON presets, so the numbers are fixed.
    /// </summary>
    public enum WSWidgetTypeEnum
    {
        [Description("Frame")]
        Frame = 0,
        [Description("Circle Image")]
        CircleImage = 1,
        [Description("Circle Solid")]
        CircleSolid = 2,
    }
}
