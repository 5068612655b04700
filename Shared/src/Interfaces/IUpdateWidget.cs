namespace Shared.Interfaces
{
    /// <summary>
    /// Platform home-screen widget, fetched with DependencyService.
    /// </summary>
    public interface IUpdateWidget
    {
        void UpdateBackgroundPicture();

        void UpdateDaysLeft();

        void UpdateWidgetColor();

        /// <summary>
        /// Pins a widget. The choice is the action-sheet text the user picked.
        /// </summary>
        void AddWidgetToHomeScreen(string choice);

        /// <summary>
        /// Whether a widget is placed on the home screen.
        /// </summary>
        bool WidgetIsInUse();
    }
}
