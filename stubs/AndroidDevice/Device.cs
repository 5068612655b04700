// Part of the Android device stand-in: launches the app head the way the Android launcher does and carries out the
// typed commands (tap, type, toggle, pick, back, flyout, answer, notifications, open, wait, screen, quit).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Android.App;
using Android.OS;
using AndroidDevice.Host;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace AndroidDevice
{
    /// <summary>
    /// The phone. One per process at a time (the Android and Forms state is static, as on a device): tests run
    /// sequentially and call <see cref="Start(string[])"/> for each run.
    /// </summary>
    public class Device
    {
        IReadOnlyList<ScreenItem> lastItems = new List<ScreenItem>();
        int shownOpenings;
        int shownCrashes;

        /// <param name="dataDir">The app's data folder; sets DEVICE_DATA_DIR for this process when given.</param>
        /// <param name="headAssembly">The app head; found by its [Activity(MainLauncher = true)] when null.</param>
        public Device(string dataDir = null, Assembly headAssembly = null)
        {
            if (!string.IsNullOrEmpty(dataDir))
            {
                Environment.SetEnvironmentVariable("DEVICE_DATA_DIR", Path.GetFullPath(dataDir));
            }
            MainLauncher = headAssembly != null ? FindMainLauncher(new[] { headAssembly }) : FindMainLauncher(CandidateAssemblies());
            if (MainLauncher == null)
            {
                throw new InvalidOperationException("No [Activity(MainLauncher = true)] activity found in the app head.");
            }
            HeadAssembly = MainLauncher.Assembly;
        }

        public Assembly HeadAssembly { get; }

        public Type MainLauncher { get; }

        /// <summary>Wait settings for each command: the loop must stay idle this long, up to the maximum.</summary>
        public int SettleMilliseconds { get; set; } = 150;

        public int MaxWaitMilliseconds { get; set; } = 5000;

        public MainLoop Loop => DeviceHost.MainLoop;

        public Xamarin.Forms.Application Application => FormsHost.Application;

        /// <summary>The items of the last printed screen (numbers as printed).</summary>
        public IReadOnlyList<ScreenItem> Items => lastItems;

        public IReadOnlyList<OutsideOpening> OutsideOpenings
        {
            get
            {
                lock (DeviceHost.OutsideOpenings) return DeviceHost.OutsideOpenings.ToList();
            }
        }

        public IReadOnlyList<PostedNotification> Notifications
        {
            get
            {
                lock (DeviceHost.Notifications) return DeviceHost.Notifications.ToList();
            }
        }

        public IReadOnlyList<ScheduledAlarm> Alarms
        {
            get
            {
                lock (DeviceHost.Alarms) return DeviceHost.Alarms.OrderBy(a => a.DueUtc).ToList();
            }
        }

        public IReadOnlyList<DeviceDialog> Dialogs => FormsHost.Dialogs;

        public IReadOnlyList<Exception> Crashes
        {
            get
            {
                lock (DeviceHost.Crashes) return DeviceHost.Crashes.ToList();
            }
        }

        /// <summary>True when no activity is left (back from the first screen, Finish, Quit).</summary>
        public bool IsClosed => Loop.Invoke(() => DeviceHost.BackStack.Count == 0);

        /// <summary>The page the user sees (leaf of the visible chain), or null.</summary>
        public Page CurrentPage => Loop.Invoke(() =>
        {
            var page = FormsHost.RootPage;
            while (page != null)
            {
                Page next = null;
                switch (page)
                {
                    case FlyoutPage flyout:
                        next = flyout.IsPresented ? flyout.Flyout : flyout.Detail;
                        break;
                    case NavigationPage nav:
                        next = nav.CurrentPage;
                        break;
                    case TabbedPage tabbed:
                        next = tabbed.CurrentPage;
                        break;
                    case CarouselPage carousel:
                        next = carousel.CurrentPage;
                        break;
                }
                if (next == null) return page;
                page = next;
            }
            return null;
        });

        /// <summary>Starts the app as the launcher does; extras ("key=value") as a notification tap passes them. Returns the screen.</summary>
        public string Start(params string[] extras)
        {
            var bundle = new Dictionary<string, string>();
            foreach (var extra in extras ?? new string[0])
            {
                int eq = extra.IndexOf('=');
                if (eq <= 0) throw new ArgumentException("Extra must be key=value: " + extra);
                bundle[extra.Substring(0, eq)] = extra.Substring(eq + 1);
            }
            return Start(bundle);
        }

        public string Start(IDictionary<string, string> extras)
        {
            DeviceHost.Reset();
            Loop.Invoke(FormsHost.Reset);
            DeviceHost.HeadAssembly = HeadAssembly;
            DeviceHost.LoadHeadReferences();
            shownOpenings = 0;
            shownCrashes = 0;
            Bundle bundle = null;
            if (extras != null && extras.Count > 0)
            {
                bundle = new Bundle();
                foreach (var pair in extras)
                {
                    bundle.PutString(pair.Key, pair.Value);
                }
            }
            ActivityLauncher.Start(ActivityLauncher.LaunchIntent(MainLauncher, bundle));
            WaitForIdle();
            return Screen();
        }

        public bool WaitForIdle() => Loop.WaitForIdle(SettleMilliseconds, MaxWaitMilliseconds);

        /// <summary>Lets the main loop, timers and alarms run for the given seconds, then until idle.</summary>
        public void WaitSeconds(double seconds)
        {
            if (seconds > 0)
            {
                Thread.Sleep(TimeSpan.FromSeconds(seconds));
            }
            Loop.Invoke(AlarmManager.FireDueAlarms);
            WaitForIdle();
        }

        /// <summary>Runs code on the main thread (to read or change views the way the app would).</summary>
        public T OnMain<T>(Func<T> work) => Loop.Invoke(work);

        public void OnMain(Action work) => Loop.Invoke(work);

        /// <summary>Prints the current screen (and renumbers the items).</summary>
        public string Screen()
        {
            var printer = Loop.Invoke(() =>
            {
                var p = new ScreenPrinter();
                try
                {
                    p.PrintApp();
                }
                catch (Exception e)
                {
                    p.AppendLine("[screen error] " + e.GetType().Name + ": " + e.Message);
                }
                p.PrintOverlays(FormsHost.Dialogs);
                p.PrintWidgets();
                return p;
            });
            lastItems = printer.Items;
            var text = new StringBuilder(printer.Text);
            var notifications = Notifications;
            if (notifications.Count > 0)
            {
                text.AppendLine("[notifications] " + notifications.Count + " posted");
            }
            var openings = OutsideOpenings;
            for (int i = Math.Min(shownOpenings, openings.Count); i < openings.Count; i++)
            {
                text.AppendLine("[opened in another app] " + openings[i]);
            }
            shownOpenings = openings.Count;
            var crashes = Crashes;
            for (int i = Math.Min(shownCrashes, crashes.Count); i < crashes.Count; i++)
            {
                text.AppendLine("[crash] " + crashes[i].GetType().Name + ": " + crashes[i].Message.Replace("\n", " "));
            }
            shownCrashes = crashes.Count;
            return text.ToString();
        }

        /// <summary>Carries out one command line and returns what the device shows after it (error lines start with "error:").</summary>
        public string Execute(string commandLine)
        {
            commandLine = (commandLine ?? "").Trim();
            if (commandLine.Length == 0 || commandLine.StartsWith("#", StringComparison.Ordinal))
            {
                return "";
            }
            string verb = commandLine.Split(' ')[0].ToLowerInvariant();
            string rest = commandLine.Length > verb.Length ? commandLine.Substring(verb.Length + 1).Trim() : "";
            string message = null;
            bool printScreen = true;
            try
            {
                switch (verb)
                {
                    case "screen":
                        break;
                    case "tap":
                        Tap(Find(rest, null));
                        break;
                    case "type":
                        {
                            SplitTarget(rest, out string target, out string value);
                            Type(Find(target, null), value);
                            break;
                        }
                    case "toggle":
                        Toggle(Find(rest, null));
                        break;
                    case "swipe":
                        {
                            SplitTarget(rest, out string direction, out string target);
                            if (!Enum.TryParse(direction, true, out SwipeDirection swipeDirection))
                            {
                                throw new DeviceCommandException("swipe needs a direction: left, right, up or down");
                            }
                            var page = CurrentPage;
                            var item = target.Length == 0 ? null : Find(target, null);
                            Loop.Invoke(() => Gestures.Swipe(page, item, swipeDirection));
                            break;
                        }
                    case "pick":
                        {
                            SplitTarget(rest, out string target, out string value);
                            Pick(Find(target, null), value);
                            break;
                        }
                    case "back":
                        Back();
                        break;
                    case "flyout":
                        ToggleFlyout();
                        break;
                    case "answer":
                        Answer(rest);
                        break;
                    case "notifications":
                        message = ListNotifications();
                        printScreen = false;
                        break;
                    case "open":
                        OpenNotification(rest);
                        break;
                    case "alarms":
                        message = ListAlarms();
                        printScreen = false;
                        break;
                    case "opened":
                        message = OutsideOpenings.Count == 0 ? "(nothing opened in another app)" : string.Join(Environment.NewLine, OutsideOpenings.Select((o, i) => (i + 1) + ". " + o));
                        printScreen = false;
                        break;
                    case "wait":
                        {
                            if (!double.TryParse(rest.Length == 0 ? "1" : rest, NumberStyles.Float, CultureInfo.InvariantCulture, out double seconds))
                            {
                                throw new DeviceCommandException("wait needs seconds, e.g. wait 2");
                            }
                            WaitSeconds(seconds);
                            return Screen();
                        }
                    case "home":
                        Loop.Invoke(() => DeviceHost.TopActivity?.MoveTaskToBack(true));
                        break;
                    case "resume":
                        Loop.Invoke(ActivityLauncher.BringToFront);
                        break;
                    case "help":
                        return Help;
                    case "quit":
                    case "exit":
                        Loop.Invoke(() =>
                        {
                            foreach (var activity in DeviceHost.BackStack.ToArray().Reverse())
                            {
                                ActivityLauncher.FinishActivity(activity);
                            }
                        });
                        WaitForIdle();
                        return "";
                    default:
                        throw new DeviceCommandException("unknown command: " + verb + " (try help)");
                }
            }
            catch (DeviceCommandException e)
            {
                message = "error: " + e.Message;
            }
            if (!printScreen)
            {
                return message + Environment.NewLine;
            }
            WaitForIdle();
            var screen = Screen();
            return message == null ? screen : message + Environment.NewLine + screen;
        }

        public const string Help =
            "commands:\n" +
            "  screen                 print the screen\n" +
            "  tap N|TEXT             tap item N (or the first item showing TEXT)\n" +
            "  type N TEXT            type TEXT into entry N (replaces its text; Completed fires)\n" +
            "  toggle N               flip switch/checkbox N\n" +
            "  swipe DIR [N|TEXT]     swipe left/right/up/down across item N (or the screen)\n" +
            "  pick N VALUE|INDEX     choose in picker N (item text or 1-based number), date yyyy-MM-dd, time HH:mm, slider/stepper value\n" +
            "  back                   the back key\n" +
            "  flyout                 open/close the flyout menu\n" +
            "  answer TEXT|N          answer the open alert/action sheet (button text or number) or prompt (text)\n" +
            "  notifications          list posted notifications\n" +
            "  open N                 tap posted notification N\n" +
            "  alarms                 list set alarms\n" +
            "  opened                 list everything opened in another app\n" +
            "  wait S                 let the app run S seconds\n" +
            "  home / resume          send the app to the background / bring it back\n" +
            "  quit                   stop\n";

        static void SplitTarget(string rest, out string target, out string value)
        {
            // "N value" or "\"text\" value"
            rest = rest ?? "";
            if (rest.StartsWith("\"", StringComparison.Ordinal))
            {
                int close = rest.IndexOf('"', 1);
                if (close > 0)
                {
                    target = rest.Substring(1, close - 1);
                    value = rest.Substring(close + 1).TrimStart();
                    return;
                }
            }
            int space = rest.IndexOf(' ');
            target = space < 0 ? rest : rest.Substring(0, space);
            value = space < 0 ? "" : rest.Substring(space + 1);
        }

        /// <summary>Finds a screen item by number or text (exact, then contained; case-insensitive).</summary>
        public ScreenItem Find(string numberOrText, string kind)
        {
            numberOrText = (numberOrText ?? "").Trim();
            if (numberOrText.Length > 1 && numberOrText.StartsWith("\"", StringComparison.Ordinal) && numberOrText.EndsWith("\"", StringComparison.Ordinal))
            {
                numberOrText = numberOrText.Substring(1, numberOrText.Length - 2);
            }
            if (numberOrText.Length == 0) throw new DeviceCommandException("which one? give a number or a text");
            if (lastItems.Count == 0) Screen();
            var items = lastItems;
            if (int.TryParse(numberOrText, NumberStyles.Integer, CultureInfo.InvariantCulture, out int number) && number >= 1 && number <= items.Count)
            {
                return items[number - 1];
            }
            var match = items.FirstOrDefault(i => string.Equals(i.Text, numberOrText, StringComparison.OrdinalIgnoreCase))
                ?? items.FirstOrDefault(i => i.Line.IndexOf(numberOrText, StringComparison.OrdinalIgnoreCase) >= 0);
            if (match == null) throw new DeviceCommandException("nothing on the screen shows \"" + numberOrText + "\"");
            return match;
        }

        public void Tap(ScreenItem item)
        {
            Loop.Invoke(() => Gestures.Tap(item));
        }

        public void Type(ScreenItem item, string value)
        {
            Loop.Invoke(() => Gestures.Type(item, value));
        }

        public void Toggle(ScreenItem item)
        {
            Loop.Invoke(() => Gestures.Toggle(item));
        }

        public void Pick(ScreenItem item, string value)
        {
            Loop.Invoke(() => Gestures.Pick(item, value));
        }

        /// <summary>The back key: closes an open dialog, else goes to the top activity's OnBackPressed.</summary>
        public void Back()
        {
            Loop.Invoke(() =>
            {
                var dialog = FormsHost.Dialogs.LastOrDefault();
                if (dialog != null)
                {
                    dialog.Dismiss();
                    return;
                }
                ActivityLauncher.BackPressed();
            });
        }

        public void ToggleFlyout()
        {
            Loop.Invoke(() =>
            {
                var page = FormsHost.RootPage;
                while (page != null && !(page is FlyoutPage))
                {
                    page = page is NavigationPage nav ? nav.CurrentPage : page is TabbedPage tabbed ? tabbed.CurrentPage : null;
                }
                if (!(page is FlyoutPage flyout)) throw new DeviceCommandException("this screen has no flyout menu");
                flyout.IsPresented = !flyout.IsPresented;
            });
        }

        public void Answer(string answer)
        {
            Loop.Invoke(() =>
            {
                var dialog = FormsHost.Dialogs.LastOrDefault();
                if (dialog == null) throw new DeviceCommandException("no alert is open");
                if (!dialog.Answer(answer))
                {
                    throw new DeviceCommandException("the " + dialog.Kind + " has no button \"" + answer + "\"");
                }
            });
        }

        string ListNotifications()
        {
            var list = Notifications;
            if (list.Count == 0) return "(no notifications)";
            return string.Join(Environment.NewLine, list.Select((n, i) => (i + 1) + ". " + n));
        }

        string ListAlarms()
        {
            var list = Alarms;
            if (list.Count == 0) return "(no alarms)";
            return string.Join(Environment.NewLine, list.Select((a, i) => (i + 1) + ". " + a));
        }

        /// <summary>Taps posted notification N (1-based, as listed): sends its content intent; auto-cancel removes it.</summary>
        public void OpenNotification(string numberText)
        {
            var list = Notifications;
            if (!int.TryParse(numberText, out int number) || number < 1 || number > list.Count)
            {
                throw new DeviceCommandException("no notification " + numberText + " (there are " + list.Count + ")");
            }
            var posted = list[number - 1];
            if (posted.Notification.AutoCancel)
            {
                lock (DeviceHost.Notifications)
                {
                    DeviceHost.Notifications.Remove(posted);
                }
            }
            if (posted.Notification.ContentIntent == null)
            {
                return;
            }
            Loop.Invoke(() =>
            {
                // The notification shade closes and the app comes to the front first.
                ActivityLauncher.BringToFront();
                posted.Notification.ContentIntent.Send();
            });
        }

        static IEnumerable<Assembly> CandidateAssemblies()
        {
            var seen = new HashSet<string>();
            var entry = Assembly.GetEntryAssembly();
            if (entry != null)
            {
                foreach (var reference in entry.GetReferencedAssemblies())
                {
                    if (IsFramework(reference.Name) || !seen.Add(reference.Name)) continue;
                    Assembly loaded = null;
                    try
                    {
                        loaded = Assembly.Load(reference);
                    }
                    catch (Exception)
                    {
                    }
                    if (loaded != null) yield return loaded;
                }
            }
            foreach (var file in Directory.GetFiles(AppContext.BaseDirectory, "*.dll"))
            {
                var name = Path.GetFileNameWithoutExtension(file);
                if (IsFramework(name) || !seen.Add(name)) continue;
                Assembly loaded = null;
                try
                {
                    loaded = Assembly.Load(AssemblyName.GetAssemblyName(file));
                }
                catch (Exception)
                {
                }
                if (loaded != null) yield return loaded;
            }
        }

        static bool IsFramework(string name) =>
            name.StartsWith("System", StringComparison.Ordinal) || name.StartsWith("Microsoft.", StringComparison.Ordinal)
            || name.StartsWith("Xamarin.", StringComparison.Ordinal) || name.StartsWith("xunit", StringComparison.OrdinalIgnoreCase)
            || name == "Mono.Android" || name == "AndroidDevice" || name == "netstandard" || name == "mscorlib"
            || name.StartsWith("testhost", StringComparison.OrdinalIgnoreCase) || name.StartsWith("Newtonsoft", StringComparison.Ordinal);

        static Type FindMainLauncher(IEnumerable<Assembly> assemblies)
        {
            foreach (var assembly in assemblies)
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types.Where(t => t != null).ToArray();
                }
                catch (Exception)
                {
                    continue;
                }
                var launcher = types.FirstOrDefault(t => typeof(Activity).IsAssignableFrom(t) && t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
                if (launcher != null) return launcher;
            }
            return null;
        }
    }

    public class DeviceCommandException : Exception
    {
        public DeviceCommandException(string message)
            : base(message)
        {
        }
    }
}
