/*
 * Draws the countdown home-screen widgets. RedrawAll finds every placed horizontal and vertical
 * widget, and Redraw builds one RemoteViews from AppSettings (days and hours/minutes to departure,
 * the selected picture, the theme colour) and sends it to all widgets of that kind at once. The
 * app's three update calls and the providers' OnUpdate, which the launcher calls, all end in
 * Redraw, so every refresh is a full redraw. AddWidgetToHomeScreen asks the launcher to pin one of
 * the two providers.
 */
using System;
using System.IO;
using Android.App;
using Android.Appwidget;
using Android.Content;
using Android.Widget;
using Shared.Interfaces;
using Shared.Models;
using Xamarin.Forms;

[assembly: Dependency(typeof(SharedAndroid.UpdateWidget))]

namespace SharedAndroid
{
    /// <summary>
    /// The home-screen countdown widget (horizontal or vertical): days, hours and minutes left, the selected picture
    /// and the theme colour, all read from AppSettings. Each update redraws the whole widget.
    /// </summary>
    public class UpdateWidget : IUpdateWidget
    {
        /// <summary>
        /// AddWidgetToHomeScreen compares its argument with these texts exactly, so the choices
        /// offered to the user must be these same strings.
        /// </summary>
        public const string HorizontalChoice = "Horizontal Widget (fixed small)";
        public const string VerticalChoice = "Vertical Widget (resizable)";

        // View ids of the widget layouts (the layouts themselves are drawn by the launcher).
        internal const int LayoutHorizontal = 1;
        internal const int LayoutVertical = 2;
        internal const int DaysLeftText = 10;
        internal const int HoursMinutesText = 11;
        internal const int BackgroundImage = 12;
        internal const int ColorFrame = 13;

        /// <summary>
        /// All three updates redraw everything, because the RemoteViews sent by UpdateAppWidget
        /// replaces the widget's views as a whole.
        /// </summary>
        public void UpdateBackgroundPicture() => RedrawAll();

        public void UpdateDaysLeft() => RedrawAll();

        public void UpdateWidgetColor() => RedrawAll();

        /// <summary>Pins the chosen widget; "Cancel" (or anything else) places none.</summary>
        public void AddWidgetToHomeScreen(string choice)
        {
            Type provider;
            if (choice == HorizontalChoice)
            {
                provider = typeof(WidgetProviderHorizontal);
            }
            else if (choice == VerticalChoice)
            {
                provider = typeof(WidgetProviderVertical);
            }
            else
            {
                return;
            }
            var context = Android.App.Application.Context;
            var manager = AppWidgetManager.GetInstance(context);
            // On a launcher without pinning support nothing is placed, and nothing is reported.
            if (manager.IsRequestPinAppWidgetSupported)
            {
                manager.RequestPinAppWidget(new ComponentName(context, provider), null, null);
            }
        }

        public bool WidgetIsInUse()
        {
            var context = Android.App.Application.Context;
            var manager = AppWidgetManager.GetInstance(context);
            // True as soon as one widget of either kind is placed.
            return manager.GetAppWidgetIds(new ComponentName(context, typeof(WidgetProviderHorizontal))).Length > 0
                || manager.GetAppWidgetIds(new ComponentName(context, typeof(WidgetProviderVertical))).Length > 0;
        }

        static void RedrawAll()
        {
            var context = Android.App.Application.Context;
            var manager = AppWidgetManager.GetInstance(context);
            Redraw(context, manager, manager.GetAppWidgetIds(new ComponentName(context, typeof(WidgetProviderHorizontal))), true);
            Redraw(context, manager, manager.GetAppWidgetIds(new ComponentName(context, typeof(WidgetProviderVertical))), false);
        }

        internal static void Redraw(Context context, AppWidgetManager manager, int[] appWidgetIds, bool horizontal)
        {
            // With no placed widget of this kind, nothing is built or sent.
            if (appWidgetIds == null || appWidgetIds.Length == 0)
            {
                return;
            }
            var views = new RemoteViews(context.PackageName, horizontal ? LayoutHorizontal : LayoutVertical);

            int daysLeft = AppSettings.DaysLeft;
            // A count of 1 gives "1 day"; any other count, 0 included, gives "N days".
            views.SetTextViewText(DaysLeftText, daysLeft + (daysLeft == 1 ? " day" : " days"));
            // Hours and Minutes leave out whole days, which the days text shows: a departure 1 day
            // 3 h 20 min away prints "3 hrs 20 min".
            var left = AppSettings.DepartureDate.Date + AppSettings.DepartureTime - DateTime.Now;
            // Once departure has passed, the clamp shows "0 hrs 0 min" instead of negative
            // numbers.
            if (left < TimeSpan.Zero)
            {
                left = TimeSpan.Zero;
            }
            views.SetTextViewText(HoursMinutesText, left.Hours + " hrs " + left.Minutes + " min");

            string picture = AppSettings.SelectedImage;
            // With no picture selected, no image is set on the new views.
            if (!string.IsNullOrWhiteSpace(picture))
            {
                // A user photo is a file; the app's own pictures are drawables.
                var uri = Path.IsPathRooted(picture)
                    ? Android.Net.Uri.FromFile(new Java.IO.File(picture))
                    : Android.Net.Uri.Parse("android.resource://" + context.PackageName + "/drawable/" + picture);
                views.SetImageViewUri(BackgroundImage, uri);
            }

            // The theme's hex colour reaches the frame as an Android ARGB int.
            views.SetInt(ColorFrame, "setBackgroundColor", ToArgb(Color.FromHex(AppSettings.AppliedThemeCardHexNumber)));

            manager.UpdateAppWidget(appWidgetIds, views);
        }

        static int ToArgb(Color color)
        {
            // Forms colours hold channels from 0 to 1. #FF8000 gives A=1, R=1, G≈0.502 and B=0, so
            // 255, 255, 128 and 0, packed as 0xFFFF8000; any opaque colour packs to a negative
            // int.
            int a = (int)Math.Round(color.A * 255);
            int r = (int)Math.Round(color.R * 255);
            int g = (int)Math.Round(color.G * 255);
            int b = (int)Math.Round(color.B * 255);
            return (a << 24) | (r << 16) | (g << 8) | b;
        }
    }

    /// <summary>The fixed small horizontal widget.</summary>
    [BroadcastReceiver(Label = "Countdown (horizontal)", Exported = false)]
    public class WidgetProviderHorizontal : AppWidgetProvider
    {
        public override void OnUpdate(Context context, AppWidgetManager appWidgetManager, int[] appWidgetIds)
        {
            // The launcher passes only this provider's widget ids, so only they get the horizontal
            // layout.
            UpdateWidget.Redraw(context, appWidgetManager, appWidgetIds, true);
        }
    }

    /// <summary>The resizable vertical widget.</summary>
    [BroadcastReceiver(Label = "Countdown (vertical)", Exported = false)]
    public class WidgetProviderVertical : AppWidgetProvider
    {
        public override void OnUpdate(Context context, AppWidgetManager appWidgetManager, int[] appWidgetIds)
        {
            UpdateWidget.Redraw(context, appWidgetManager, appWidgetIds, false);
        }
    }
}
