using Android.App;
using Android.Content;
using Shared.Interfaces;
using Shared.Models;
using Shared.Services;
using Xamarin.Forms;

[assembly: Dependency(typeof(SharedAndroid.AlarmService))]

namespace SharedAndroid
{
    /// <summary>
    /// The two widget alarms, kept by AlarmManager: the slideshow alarm moves AppSettings to the next selected
    /// picture every slideshow interval (which redraws the widget), and the minute alarm redraws the widget's days,
    /// hours and minutes.
    /// </summary>
    public class AlarmService : IAlarmService
    {
        const int SlideshowRequestCode = 2000;
        const int MinuteRequestCode = 2001;
        const long MinuteMillis = 60 * 1000;

        /// <summary>Sets (or, with the slideshow off, cancels) the picture alarm at the chosen interval.</summary>
        public void SetSlideshowAlarm()
        {
            var context = Android.App.Application.Context;
            var alarmManager = (AlarmManager)context.GetSystemService(Context.AlarmService);
            var pending = PendingIntent.GetBroadcast(context, SlideshowRequestCode, new Intent(context, typeof(SlideshowAlarmReceiver)), PendingIntentFlags.UpdateCurrent | PendingIntentFlags.Immutable);
            alarmManager.Cancel(pending);
            if (!AppSettings.SlideshowEnabled)
            {
                return;
            }
            long interval = AppSettings.SelectedSlideshowIntervalMinuteValue * MinuteMillis;
            alarmManager.SetRepeating(AlarmType.Rtc, Java.Lang.JavaSystem.CurrentTimeMillis() + interval, interval, pending);
        }

        /// <summary>Sets the alarm that redraws the widget at the start of every minute.</summary>
        public void SetDaysHoursMinuteAlarmForWidget()
        {
            var context = Android.App.Application.Context;
            var alarmManager = (AlarmManager)context.GetSystemService(Context.AlarmService);
            var pending = PendingIntent.GetBroadcast(context, MinuteRequestCode, new Intent(context, typeof(WidgetMinuteAlarmReceiver)), PendingIntentFlags.UpdateCurrent | PendingIntentFlags.Immutable);
            long now = Java.Lang.JavaSystem.CurrentTimeMillis();
            long nextMinute = now - now % MinuteMillis + MinuteMillis;
            alarmManager.SetRepeating(AlarmType.Rtc, nextMinute, MinuteMillis, pending);
        }
    }

    /// <summary>Woken by the slideshow alarm: the next selected picture becomes the widget's picture.</summary>
    [BroadcastReceiver(Enabled = true, Exported = false)]
    public class SlideshowAlarmReceiver : BroadcastReceiver
    {
        public override void OnReceive(Context context, Intent intent)
        {
            // Moves AppSettings.SelectedImage on (its setter redraws the widget's picture).
            AppSettingsService.GetNextPhotoForSlideshow();
        }
    }

    /// <summary>Woken every minute: the widget's days, hours and minutes are redrawn.</summary>
    [BroadcastReceiver(Enabled = true, Exported = false)]
    public class WidgetMinuteAlarmReceiver : BroadcastReceiver
    {
        public override void OnReceive(Context context, Intent intent)
        {
            new UpdateWidget().UpdateDaysLeft();
        }
    }
}
