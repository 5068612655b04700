// Stand-in for the Android Forms platform's page host (Xamarin.Forms.Platform.Android's Platform): the modal stack,
// page Appearing/Disappearing as pages come and go on screen, the back key, and the alert/action sheet/prompt dialogs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AndroidDevice.Host;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    /// <summary>An open DisplayAlert / DisplayActionSheet / DisplayPromptAsync dialog.</summary>
    public class DeviceDialog
    {
        internal Action<string> OnAnswer;

        /// <summary>"alert", "action sheet" or "prompt".</summary>
        public string Kind { get; internal set; }

        public string Title { get; internal set; }

        public string Message { get; internal set; }

        public string Placeholder { get; internal set; }

        public string InitialValue { get; internal set; }

        /// <summary>The buttons, in the order they are numbered (1-based) on the screen.</summary>
        public IReadOnlyList<string> Buttons { get; internal set; }

        public bool IsPrompt => Kind == "prompt";

        /// <summary>
        /// Answers the dialog: a button number (1-based) or a button's text; for a prompt, any other text is typed
        /// into it and accepted. Returns false when the answer names no button of an alert/action sheet.
        /// </summary>
        public bool Answer(string answer)
        {
            answer = answer ?? "";
            string button = null;
            if (int.TryParse(answer.Trim(), out int number) && number >= 1 && number <= Buttons.Count && !IsPrompt)
            {
                button = Buttons[number - 1];
            }
            button = button ?? Buttons.FirstOrDefault(b => string.Equals(b, answer.Trim(), StringComparison.Ordinal))
                ?? Buttons.FirstOrDefault(b => string.Equals(b, answer.Trim(), StringComparison.OrdinalIgnoreCase));
            if (button == null && !IsPrompt)
            {
                return false;
            }
            FormsHost.CloseDialog(this);
            OnAnswer(button ?? answer);
            return true;
        }

        /// <summary>The back key: the dialog is cancelled.</summary>
        public void Dismiss()
        {
            FormsHost.CloseDialog(this);
            OnAnswer(null);
        }
    }

    /// <summary>The device side of the Forms platform (public so the device program and tests can read it).</summary>
    public static class FormsHost
    {
        /// <summary>
        /// Open dialogs are only kept in this list and answered through DeviceDialog.Answer or
        /// Dismiss, whereas the real Android platform builds and shows a native dialog for each
        /// alert, action sheet and prompt.
        /// </summary>
        static readonly List<DeviceDialog> dialogs = new List<DeviceDialog>();
        static readonly object subscriber = new object();
        static readonly ModalNavigation navigation = new ModalNavigation();
        static List<Page> shownPages = new List<Page>();
        static bool initialized;

        public static Application Application { get; private set; }

        public static FormsAppCompatActivity Activity { get; private set; }

        /// <summary>Open dialogs, oldest first (the last one is on top).</summary>
        public static IReadOnlyList<DeviceDialog> Dialogs
        {
            get
            {
                lock (dialogs)
                {
                    return dialogs.ToList();
                }
            }
        }

        public static IReadOnlyList<Page> ModalStack => navigation.Stack;

        internal static void Initialize()
        {
            if (initialized) return;
            initialized = true;
            MessagingCenter.Subscribe<Page, AlertArguments>(subscriber, Page.AlertSignalName, (page, args) =>
            {
                var buttons = new List<string>();
                if (args.Cancel != null) buttons.Add(args.Cancel);
                if (args.Accept != null) buttons.Add(args.Accept);
                OpenDialog(new DeviceDialog
                {
                    Kind = "alert",
                    Title = args.Title,
                    Message = args.Message,
                    Buttons = buttons,
                    OnAnswer = answer => args.SetResult(answer != null && answer == args.Accept),
                });
            });
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(subscriber, Page.ActionSheetSignalName, (page, args) =>
            {
                var buttons = new List<string>();
                if (args.Buttons != null) buttons.AddRange(args.Buttons.Where(b => b != null));
                if (args.Destruction != null) buttons.Add(args.Destruction);
                if (args.Cancel != null) buttons.Add(args.Cancel);
                OpenDialog(new DeviceDialog
                {
                    Kind = "action sheet",
                    Title = args.Title,
                    Buttons = buttons,
                    OnAnswer = answer => args.SetResult(answer ?? args.Cancel),
                });
            });
            MessagingCenter.Subscribe<Page, PromptArguments>(subscriber, Page.PromptSignalName, (page, args) =>
            {
                var buttons = new List<string>();
                if (args.Cancel != null) buttons.Add(args.Cancel);
                if (args.Accept != null) buttons.Add(args.Accept);
                OpenDialog(new DeviceDialog
                {
                    Kind = "prompt",
                    Title = args.Title,
                    Message = args.Message,
                    Placeholder = args.Placeholder,
                    InitialValue = args.InitialValue,
                    Buttons = buttons,
                    OnAnswer = answer =>
                    {
                        if (answer == null || answer == args.Cancel)
                        {
                            args.SetResult(null);
                        }
                        else if (answer == args.Accept)
                        {
                            args.SetResult(args.InitialValue ?? "");
                        }
                        else
                        {
                            args.SetResult(args.MaxLength > 0 && answer.Length > args.MaxLength ? answer.Substring(0, args.MaxLength) : answer);
                        }
                    },
                });
            });
            // Appearing and Disappearing come from comparing the shown pages after the main loop's
            // work, instead of from renderers attaching and detaching native views as on Android.
            DeviceHost.MainLoop.AfterWork += UpdateShownPages;
        }

        static void OpenDialog(DeviceDialog dialog)
        {
            lock (dialogs)
            {
                dialogs.Add(dialog);
            }
        }

        internal static void CloseDialog(DeviceDialog dialog)
        {
            lock (dialogs)
            {
                dialogs.Remove(dialog);
            }
        }

        internal static void Attach(Application application, FormsAppCompatActivity activity)
        {
            if (Application != null && Application != application)
            {
                navigation.Clear();
            }
            Application = application;
            Activity = activity;
            DeviceHost.RunningApplication = application;
            application.NavigationProxy.Inner = navigation;
        }

        internal static void Detach(FormsAppCompatActivity activity)
        {
            if (Activity == activity)
            {
                Activity = null;
                SetShown(new List<Page>());
            }
        }

        /// <summary>Forgets the previous run's app (tests that start the app again in one process).</summary>
        public static void Reset()
        {
            lock (dialogs)
            {
                dialogs.Clear();
            }
            navigation.Clear();
            shownPages = new List<Page>();
            Application = null;
            Activity = null;
        }

        /// <summary>The back key inside the Forms activity: dialog, then modal page, then MainPage's own handling.</summary>
        public static bool SendBackButtonPressed()
        {
            DeviceDialog top;
            lock (dialogs)
            {
                top = dialogs.LastOrDefault();
            }
            if (top != null)
            {
                top.Dismiss();
                return true;
            }
            var modal = navigation.Stack.LastOrDefault();
            if (modal != null)
            {
                if (modal.SendBackButtonPressed())
                {
                    return true;
                }
                navigation.PopModalAsync(true);
                return true;
            }
            return Application?.MainPage?.SendBackButtonPressed() ?? false;
        }

        /// <summary>The page the user sees: the top modal page, else MainPage.</summary>
        public static Page RootPage => navigation.Stack.LastOrDefault() ?? Application?.MainPage;

        static void UpdateShownPages()
        {
            if (Application == null || Activity == null)
            {
                return;
            }
            var now = new List<Page>();
            Collect(RootPage, now);
            SetShown(now);
        }

        static void Collect(Page page, List<Page> into)
        {
            if (page == null || into.Contains(page)) return;
            into.Add(page);
            switch (page)
            {
                case FlyoutPage flyout:
                    Collect(flyout.Flyout, into);
                    Collect(flyout.Detail, into);
                    break;
                case NavigationPage nav:
                    Collect(nav.CurrentPage, into);
                    break;
                case TabbedPage tabbed:
                    Collect(tabbed.CurrentPage, into);
                    break;
                case CarouselPage carousel:
                    Collect(carousel.CurrentPage, into);
                    break;
            }
        }

        static void SetShown(List<Page> now)
        {
            var before = shownPages;
            if (before.SequenceEqual(now)) return;
            shownPages = now;
            foreach (var page in now)
            {
                EnablePlatform(page);
            }
            foreach (var gone in before.Where(p => !now.Contains(p)).Reverse())
            {
                gone.SendDisappearing();
            }
            foreach (var come in now.Where(p => !before.Contains(p)))
            {
                come.SendAppearing();
            }
        }

        /// <summary>
        /// Marks an element and its descendants as having a native view (what the renderers do on Android), so they
        /// measure, lay out and show their alerts.
        /// </summary>
        public static void EnablePlatform(Element element)
        {
            // IsPlatformEnabled is set directly here because this stub creates no renderers,
            // whereas on Android it is set when a renderer is attached to the element.
            if (element is VisualElement visual && !visual.IsPlatformEnabled)
            {
                visual.IsPlatformEnabled = true;
                if (visual is Picker picker)
                {
                    picker.FocusChangeRequested += OpenPickerDialog;
                }
            }
            foreach (var child in ((IElementController)element).LogicalChildren)
            {
                EnablePlatform(child);
            }
        }

        static readonly BindablePropertyKey IsFocusedKey =
            (BindablePropertyKey)typeof(VisualElement).GetField("IsFocusedPropertyKey", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public)?.GetValue(null);

        /// <summary>
        /// What the picker renderer does when code calls Focus() on a picker (shown or hidden): a dialog listing the
        /// items, and Cancel; the picker has the focus while it is open, and choosing an item selects it.
        /// </summary>
        static void OpenPickerDialog(object sender, VisualElement.FocusRequestArgs e)
        {
            var picker = (Picker)sender;
            if (!e.Focus || picker.IsFocused || !picker.IsEnabled) return;
            var items = picker.Items.ToList();
            picker.SetValueFromRenderer(IsFocusedKey, true);
            OpenDialog(new DeviceDialog
            {
                Kind = "picker",
                Title = picker.Title,
                Buttons = items.Concat(new[] { "Cancel" }).ToList(),
                OnAnswer = answer =>
                {
                    int index = answer == null ? -1 : items.IndexOf(answer);
                    if (index >= 0)
                    {
                        picker.SetValueFromRenderer(Picker.SelectedIndexProperty, index);
                    }
                    picker.SetValueFromRenderer(IsFocusedKey, false);
                },
            });
            e.Result = true;
        }

        /// <summary>The platform's navigation: modal pages (PushAsync needs a NavigationPage on Android).</summary>
        class ModalNavigation : INavigation
        {
            readonly List<Page> stack = new List<Page>();

            public IReadOnlyList<Page> Stack
            {
                get
                {
                    lock (stack)
                    {
                        return stack.ToList();
                    }
                }
            }

            public IReadOnlyList<Page> ModalStack => Stack;

            public IReadOnlyList<Page> NavigationStack => new List<Page>();

            public void Clear()
            {
                lock (stack)
                {
                    stack.Clear();
                }
            }

            public Task PushModalAsync(Page page) => PushModalAsync(page, true);

            /// <summary>
            /// The animated argument is ignored and the returned task is already complete, while
            /// the real platform can animate the push and completes the task after it.
            /// </summary>
            public Task PushModalAsync(Page page, bool animated)
            {
                page.Parent = FormsHost.Application;
                lock (stack)
                {
                    stack.Add(page);
                }
                return Task.CompletedTask;
            }

            public Task<Page> PopModalAsync() => PopModalAsync(true);

            public Task<Page> PopModalAsync(bool animated)
            {
                Page page;
                lock (stack)
                {
                    if (stack.Count == 0)
                    {
                        throw new InvalidOperationException("PopModalAsync failed because modal stack is currently empty.");
                    }
                    page = stack[stack.Count - 1];
                    stack.RemoveAt(stack.Count - 1);
                }
                page.Parent = null;
                return Task.FromResult(page);
            }

            static Exception NotSupported(string name)
                => new InvalidOperationException(name + " is not supported globally on Android, please use a NavigationPage.");

            public Task PushAsync(Page page) => throw NotSupported("PushAsync");

            public Task PushAsync(Page page, bool animated) => throw NotSupported("PushAsync");

            public Task<Page> PopAsync() => throw NotSupported("PopAsync");

            public Task<Page> PopAsync(bool animated) => throw NotSupported("PopAsync");

            public Task PopToRootAsync() => throw NotSupported("PopToRootAsync");

            public Task PopToRootAsync(bool animated) => throw NotSupported("PopToRootAsync");

            public void InsertPageBefore(Page page, Page before) => throw NotSupported("InsertPageBefore");

            public void RemovePage(Page page) => throw NotSupported("RemovePage");
        }
    }
}
