// Part of the Android device stand-in: what a finger does to a view (tap, type, toggle, pick), run on the main thread.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Input;
using Xamarin.Forms;

namespace AndroidDevice
{
    /// <summary>
    /// Turns device commands on a ScreenItem into Xamarin.Forms calls that act like a finger. Tap,
    /// Type, Toggle and Pick refuse a disabled target, then choose an action by control type; Swipe
    /// does no such check. For controls from other assemblies, each command falls back to
    /// reflection: tap methods, events and a Command; a writable Text, boolean or Value property.
    /// When nothing fits, each command throws DeviceCommandException instead of quietly doing
    /// nothing.
    /// </summary>
    public static class Gestures
    {
        static readonly BindablePropertyKey IsFocusedKey =
            (BindablePropertyKey)typeof(VisualElement).GetField("IsFocusedPropertyKey", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)?.GetValue(null);

        static void RequireEnabled(object target)
        {
            if (target is VisualElement visual && !visual.IsEnabled)
            {
                throw new DeviceCommandException("it is disabled");
            }
        }

        /// <summary>
        /// On a real device, tapping something that does not react has no effect, but here that
        /// case throws DeviceCommandException, so a test learns its tap missed.
        /// </summary>
        public static void Tap(ScreenItem item)
        {
            var target = item.Target;
            RequireEnabled(target);
            switch (target)
            {
                case ToolbarItem toolbarItem:
                    if (!toolbarItem.IsEnabled) throw new DeviceCommandException("it is disabled");
                    ((IMenuItemController)toolbarItem).Activate();
                    return;
                case Page tab when item.Kind == "tab":
                    if (tab.Parent is TabbedPage tabbed) tabbed.CurrentPage = tab;
                    return;
                case Cell cell when item.Owner is ListView listView:
                    if (item.GroupIndex >= 0)
                    {
                        listView.NotifyRowTapped(item.GroupIndex, item.Index, cell);
                    }
                    else
                    {
                        listView.NotifyRowTapped(item.Index, cell);
                    }
                    return;
            }
            if (item.Kind == "item" && item.Owner is ItemsView itemsView)
            {
                if (target is View itemRoot && ScreenPrinter.HasTap(itemRoot))
                {
                    FireTap(itemRoot, itemRoot);
                    return;
                }
                SelectItem(itemsView, item.Item);
                return;
            }
            if (target is View view)
            {
                TapView(view);
                return;
            }
            throw new DeviceCommandException("nothing happens when that is tapped");
        }

        static void TapView(View view)
        {
            switch (view)
            {
                case Button button:
                    button.SendPressed();
                    button.SendReleased();
                    button.SendClicked();
                    return;
                case ImageButton imageButton:
                    imageButton.SendPressed();
                    imageButton.SendReleased();
                    imageButton.SendClicked();
                    return;
                case RadioButton radio:
                    radio.IsChecked = true;
                    return;
                case CheckBox check:
                    check.IsChecked = !check.IsChecked;
                    return;
                case Switch toggle:
                    toggle.IsToggled = !toggle.IsToggled;
                    return;
                case InputView input:
                    Focus(input, true);
                    return;
            }
            if (TapCustom(view)) return;
            // The nearest view (this or an ancestor) with a tap recognizer gets it; a list item root selects its item.
            Element current = view;
            while (current != null)
            {
                if (current is View candidate)
                {
                    if (ScreenPrinter.HasTap(candidate))
                    {
                        FireTap(candidate, view);
                        return;
                    }
                    if (ScreenPrinter.TryGetItem(candidate, out var owner, out var itemValue))
                    {
                        SelectItem(owner, itemValue);
                        return;
                    }
                    if (candidate != view && TapCustom(candidate)) return;
                }
                if (current is ViewCell cell && cell.Parent is ListView listView)
                {
                    var location = listView.TemplatedItems.GetGroupAndIndexOfItem(cell.BindingContext);
                    if (listView.IsGroupingEnabled)
                    {
                        listView.NotifyRowTapped(location.Item1, location.Item2, cell);
                    }
                    else
                    {
                        listView.NotifyRowTapped(location.Item2, cell);
                    }
                    return;
                }
                if (current is Page) break;
                current = current.Parent;
            }
            throw new DeviceCommandException("nothing happens when that is tapped");
        }

        static void FireTap(View owner, View tapped)
        {
            foreach (var recognizer in owner.GestureRecognizers.OfType<TapGestureRecognizer>().ToList())
            {
                recognizer.SendTapped(owner);
            }
        }

        /// <summary>Controls from other libraries: a SendClicked/SendTapped method, a Clicked/Tapped event, a Command.</summary>
        static bool TapCustom(View view)
        {
            var type = view.GetType();
            if (type.Assembly == typeof(View).Assembly) return false;
            foreach (var name in new[] { "SendClicked", "SendTapped", "OnClicked", "OnTapped" })
            {
                var method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
                if (method != null)
                {
                    method.Invoke(view, null);
                    return true;
                }
            }
            bool fired = false;
            foreach (var name in new[] { "Clicked", "Tapped" })
            {
                for (var t = type; t != null && t.Assembly != typeof(View).Assembly; t = t.BaseType)
                {
                    var field = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
                    if (field != null && field.GetValue(view) is Delegate handler)
                    {
                        var parameters = handler.Method.GetParameters();
                        object args = parameters.Length == 2 ? CreateArgs(parameters[1].ParameterType) : null;
                        handler.DynamicInvoke(parameters.Length == 2 ? new[] { view, args } : new object[0]);
                        fired = true;
                        break;
                    }
                }
                if (fired) break;
            }
            var commandProperty = type.GetProperty("Command", BindingFlags.Instance | BindingFlags.Public);
            if (commandProperty != null && commandProperty.GetValue(view) is ICommand command)
            {
                var parameter = type.GetProperty("CommandParameter", BindingFlags.Instance | BindingFlags.Public)?.GetValue(view);
                if (command.CanExecute(parameter))
                {
                    command.Execute(parameter);
                }
                fired = true;
            }
            return fired;
        }

        static object CreateArgs(System.Type type)
        {
            if (type == typeof(EventArgs)) return EventArgs.Empty;
            try
            {
                return Activator.CreateInstance(type, true);
            }
            catch (Exception)
            {
                return null;
            }
        }

        static void SelectItem(ItemsView itemsView, object item)
        {
            switch (itemsView)
            {
                case CarouselView carousel:
                    carousel.CurrentItem = item;
                    return;
                case SelectableItemsView selectable:
                    if (selectable.SelectionMode == SelectionMode.Single)
                    {
                        selectable.SelectedItem = item;
                        return;
                    }
                    if (selectable.SelectionMode == SelectionMode.Multiple)
                    {
                        if (selectable.SelectedItems.Contains(item))
                        {
                            selectable.SelectedItems.Remove(item);
                        }
                        else
                        {
                            selectable.SelectedItems.Add(item);
                        }
                        return;
                    }
                    throw new DeviceCommandException("the list does not select (SelectionMode None) and the item has no tap action");
            }
            throw new DeviceCommandException("nothing happens when that is tapped");
        }

        static void Focus(VisualElement element, bool focused)
        {
            if (IsFocusedKey != null && element.IsFocused != focused)
            {
                element.SetValueFromRenderer(IsFocusedKey, focused);
            }
        }

        /// <summary>
        /// The whole value replaces any existing text in one assignment, not key by key as a device
        /// keyboard would, so TextChanged is raised once rather than per character. Completed, or
        /// the search action for a SearchBar, is then raised every time, as if return were pressed,
        /// which on a device happens only when the user presses that key. An EntryCell gets no
        /// length limit, and its focus is not changed.
        /// </summary>
        public static void Type(ScreenItem item, string value)
        {
            RequireEnabled(item.Target);
            switch (item.Target)
            {
                case InputView input:
                    if (input.IsReadOnly) throw new DeviceCommandException("it is read-only");
                    Focus(input, true);
                    if (input.MaxLength >= 0 && value.Length > input.MaxLength)
                    {
                        value = value.Substring(0, input.MaxLength);
                    }
                    input.Text = value;
                    if (input is Entry entry)
                    {
                        entry.SendCompleted();
                    }
                    if (input is SearchBar searchBar)
                    {
                        searchBar.OnSearchButtonPressed();
                    }
                    Focus(input, false);
                    return;
                case EntryCell entryCell:
                    entryCell.Text = value;
                    entryCell.SendCompleted();
                    return;
                case View view when SetProperty(view, "Text", value):
                    return;
            }
            throw new DeviceCommandException("you can't type into that");
        }

        /// <summary>
        /// A swipe across the item (or, with no item, across the screen): the nearest view (the item's, or else the
        /// top-most on the page) with a swipe recognizer for that direction gets it.
        /// </summary>
        public static void Swipe(Page page, ScreenItem item, SwipeDirection direction)
        {
            bool Takes(Element e) => e is View v && v.GestureRecognizers.OfType<SwipeGestureRecognizer>().Any(r => r.Direction.HasFlag(direction));
            Element current = item?.Target as Element;
            while (current != null && !Takes(current))
            {
                current = current.Parent;
            }
            if (item == null)
            {
                // Later children are drawn on top, so the last visible taker in the tree is the top-most.
                current = Descendants(page).LastOrDefault(Takes);
            }
            if (!(current is View view)) throw new DeviceCommandException("nothing there takes a swipe " + direction.ToString().ToLowerInvariant());
            foreach (var recognizer in view.GestureRecognizers.OfType<SwipeGestureRecognizer>().Where(r => r.Direction.HasFlag(direction)).ToList())
            {
                recognizer.SendSwiped(view, direction);
            }
        }

        static System.Collections.Generic.IEnumerable<Element> Descendants(Element element)
        {
            if (element is VisualElement visual && !visual.IsVisible) yield break;
            yield return element;
            foreach (var child in ((IElementController)element).LogicalChildren)
            {
                foreach (var descendant in Descendants(child))
                {
                    yield return descendant;
                }
            }
        }

        /// <summary>
        /// Any of these toggles flips the current state, except that a RadioButton here can also be
        /// cleared by a second toggle, which a finger on a real radio button cannot do.
        /// </summary>
        public static void Toggle(ScreenItem item)
        {
            RequireEnabled(item.Target);
            switch (item.Target)
            {
                case Switch toggle:
                    toggle.IsToggled = !toggle.IsToggled;
                    return;
                case CheckBox check:
                    check.IsChecked = !check.IsChecked;
                    return;
                case RadioButton radio:
                    radio.IsChecked = !radio.IsChecked;
                    return;
                case SwitchCell cell:
                    cell.On = !cell.On;
                    return;
                case View view:
                    foreach (var name in new[] { "IsChecked", "IsToggled", "IsOn" })
                    {
                        var property = view.GetType().GetProperty(name, BindingFlags.Instance | BindingFlags.Public);
                        if (property != null && property.CanWrite && (property.PropertyType == typeof(bool) || property.PropertyType == typeof(bool?)))
                        {
                            property.SetValue(view, !(property.GetValue(view) is true));
                            return;
                        }
                    }
                    break;
            }
            throw new DeviceCommandException("that is not a switch or a check box");
        }

        /// <summary>
        /// The value jumps straight to the target without opening a dialog or dragging. A picker
        /// item is matched first exactly, then ignoring case, then by a 1-based position, so "2"
        /// selects the second entry unless an entry is itself named "2".
        /// </summary>
        public static void Pick(ScreenItem item, string value)
        {
            RequireEnabled(item.Target);
            value = (value ?? "").Trim();
            switch (item.Target)
            {
                case Picker picker:
                    {
                        var names = ScreenPrinter.PickerItems(picker);
                        int index = names.FindIndex(n => string.Equals(n, value, StringComparison.Ordinal));
                        if (index < 0) index = names.FindIndex(n => string.Equals(n, value, StringComparison.OrdinalIgnoreCase));
                        if (index < 0 && int.TryParse(value, out int number) && number >= 1 && number <= names.Count) index = number - 1;
                        if (index < 0) throw new DeviceCommandException("the picker has no item \"" + value + "\"");
                        // The picker dialog takes the focus while it is open, as on Android.
                        Focus(picker, true);
                        picker.SelectedIndex = index;
                        Focus(picker, false);
                        return;
                    }
                case DatePicker datePicker:
                    if (!DateTime.TryParseExact(value, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var date))
                    {
                        throw new DeviceCommandException("give the date as yyyy-MM-dd");
                    }
                    Focus(datePicker, true);
                    datePicker.Date = date;
                    Focus(datePicker, false);
                    return;
                case TimePicker timePicker:
                    if (!TimeSpan.TryParseExact(value, @"h\:mm", CultureInfo.InvariantCulture, out var time))
                    {
                        throw new DeviceCommandException("give the time as HH:mm");
                    }
                    Focus(timePicker, true);
                    timePicker.Time = time;
                    Focus(timePicker, false);
                    return;
                case Slider slider:
                    slider.Value = ParseNumber(value);
                    return;
                case Stepper stepper:
                    stepper.Value = ParseNumber(value);
                    return;
                case View view:
                    {
                        var property = view.GetType().GetProperty("Value", BindingFlags.Instance | BindingFlags.Public);
                        if (property != null && property.CanWrite)
                        {
                            var type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                            object converted = type == typeof(object) ? ParseNumber(value) : Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
                            property.SetValue(view, converted);
                            return;
                        }
                        break;
                    }
            }
            throw new DeviceCommandException("there is nothing to pick there");
        }

        static double ParseNumber(string value)
        {
            if (!double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out double number))
            {
                throw new DeviceCommandException("give a number");
            }
            return number;
        }

        static bool SetProperty(object target, string name, string value)
        {
            var property = target.GetType().GetProperty(name, BindingFlags.Instance | BindingFlags.Public);
            if (property == null || !property.CanWrite || property.PropertyType != typeof(string)) return false;
            property.SetValue(target, value);
            return true;
        }
    }
}
