namespace Shared.Interfaces
{
    /// <summary>
    /// Platform alarms, fetched with DependencyService.
    /// </summary>
    public interface IAlarmService
    {
        /// <summary>
        /// Schedules the alarm that changes the widget and slideshow picture.
        /// </summary>
        void SetSlideshowAlarm();

        /// <summary>
        /// Schedules the per-minute refresh of the widget's countdown.
        /// </summary>
        void SetDaysHoursMinuteAlarmForWidget();
    }
}
