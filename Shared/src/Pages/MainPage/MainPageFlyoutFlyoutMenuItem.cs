/*
 * Holds a flyout menu entry's id, title and target page type, which defaults to this class itself.
 */
using System;

namespace Shared.Pages.MainPage
{
    public class MainPageFlyoutFlyoutMenuItem
    {
        public MainPageFlyoutFlyoutMenuItem()
        {
            TargetType = typeof(MainPageFlyoutFlyoutMenuItem);
        }
        public int Id { get; set; }
        public string Title { get; set; }
        public Type TargetType { get; set; }
    }
}
