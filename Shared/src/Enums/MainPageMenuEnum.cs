/*
 * Pairs each hamburger and banner menu entry with the text shown for it through its Description
 * attribute, and lists the entries in alphabetical order of their names.
 */
using System.ComponentModel;

namespace Shared.Enums
{
    /// <summary>
    /// IDs of the hamburger and banner menu items. The member name is part of a stored key
    /// ("&lt;name&gt;AlreadyVisited"), so names must not change. The Description is the menu text.
    /// </summary>
    public enum MainPageMenuEnum
    {
        /// <summary>
        /// No member sets a value, so each is numbered by its place, from AddWidgetToHomeScreen 0
        /// to Weather 23. Inserting a member in the middle renumbers every member after it.
        /// </summary>
        [Description("Add Widget To Home Screen")]
        AddWidgetToHomeScreen,
        [Description("App Help")]
        AppHelp,
        [Description("Ask A Question")]
        AskAQuestion,
        [Description("Choose App Color")]
        ChooseAppColor,
        [Description("Disney News")]
        DisneyNews,
        [Description("Email Developer")]
        EmailDeveloper,
        [Description("Full Screen Slideshow")]
        FullScreenSlideshow,
        [Description("Packing List")]
        PackingList,
        [Description("Planning Resources")]
        PlanningResources,
        [Description("Report A Bug")]
        ReportABug,
        [Description("Request A Feature")]
        RequestAFeature,
        [Description("Rides")]
        Rides,
        [Description("Select Photos")]
        SelectPhotos,
        [Description("Settings")]
        Settings,
        [Description("Share")]
        Share,
        [Description("Share Mini Widget")]
        ShareMiniWidget,
        [Description("Trivia")]
        Trivia,
        [Description("Unlock Premium For Free (Beta)")]
        UnlockPremiumForFreeBeta,
        [Description("Unlock Premium For Free (Share)")]
        UnlockPremiumForFreeShare,
        [Description("Unlock Premium (Instagram Follow)")]
        UnlockPremiumInstagramFollow,
        [Description("Unlock Premium (YouTube Subscribe)")]
        UnlockPremiumYouTubeSubscribe,
        [Description("Videos")]
        Videos,
        [Description("Vote For Next Feature")]
        VoteForNextFeature,
        /// <summary>
        /// Because Weather is last, a member added after it leaves all existing numbers unchanged.
        /// </summary>
        [Description("Weather")]
        Weather,
    }
}
