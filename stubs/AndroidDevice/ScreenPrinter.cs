// Part of the Android device stand-in: prints the screen of the running Xamarin.Forms app as numbered plain text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using AndroidDevice.Host;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace AndroidDevice
{
    /// <summary>One numbered line of the screen.</summary>
    public class ScreenItem
    {
        public int Number { get; internal set; }

        /// <summary>What the line shows: a view, a cell, a toolbar item, a tab's page, or a list item's root view.</summary>
        public object Target { get; internal set; }

        /// <summary>"Label", "Button", "item", "toolbar", "tab", ... (the view type name for views).</summary>
        public string Kind { get; internal set; }

        /// <summary>The text the line shows (used to find it by text).</summary>
        public string Text { get; internal set; }

        /// <summary>The printed line, without its number.</summary>
        public string Line { get; internal set; }

        public int Depth { get; internal set; }

        /// <summary>For list items: the ListView/CollectionView/CarouselView, the item, and its position.</summary>
        public View Owner { get; internal set; }

        public object Item { get; internal set; }

        public int GroupIndex { get; internal set; } = -1;

        public int Index { get; internal set; } = -1;

        public override string ToString() => Number + ". " + Line;
    }

    /// <summary>Builds the text of the screen (run on the main thread).</summary>
    public class ScreenPrinter
    {
        static readonly ConditionalWeakTable<ItemsView, Dictionary<object, View>> ItemViews = new ConditionalWeakTable<ItemsView, Dictionary<object, View>>();
        static readonly ConditionalWeakTable<View, ItemInfo> ItemRoots = new ConditionalWeakTable<View, ItemInfo>();

        readonly StringBuilder text = new StringBuilder();
        readonly List<ScreenItem> items = new List<ScreenItem>();

        public IReadOnlyList<ScreenItem> Items => items;

        public string Text => text.ToString();

        internal class ItemInfo
        {
            public ItemsView Owner;
            public object Item;
            public int Index;
        }

        /// <summary>The list item that a view is the template root of, or null.</summary>
        internal static bool TryGetItem(View view, out ItemsView owner, out object item)
        {
            if (view != null && ItemRoots.TryGetValue(view, out var info))
            {
                owner = info.Owner;
                item = info.Item;
                return true;
            }
            owner = null;
            item = null;
            return false;
        }

        public void PrintApp()
        {
            var activity = DeviceHost.TopActivity;
            if (activity == null)
            {
                text.AppendLine("== (app closed) ==");
                return;
            }
            if (!ActivityLauncher.IsInForeground)
            {
                text.AppendLine("== (home screen: the app is in the background; 'resume' brings it back) ==");
                return;
            }
            if (!(activity is FormsAppCompatActivity) || FormsHost.Application == null || FormsHost.Activity != activity)
            {
                text.AppendLine("== " + activity.GetType().Name + " ==");
                text.AppendLine("(no Xamarin.Forms content)");
                return;
            }
            var root = FormsHost.RootPage;
            if (root == null)
            {
                text.AppendLine("== (no MainPage) ==");
                return;
            }
            FormsHost.EnablePlatform(root);
            LayOut(root);
            var chain = new List<Page>();
            CollectVisible(root, chain);
            var leaf = chain.Last();
            string title = chain.AsEnumerable().Reverse().Select(p => p.Title).FirstOrDefault(t => !string.IsNullOrEmpty(t));
            text.AppendLine("== " + (title ?? "(no title)") + " ==");
            text.AppendLine("page: " + string.Join(" > ", chain.Select(DescribePage)));

            foreach (var page in chain)
            {
                if (page is TabbedPage tabbed)
                {
                    foreach (var child in tabbed.Children)
                    {
                        Add(0, child, "tab", child.Title, "tab \"" + child.Title + "\"" + (child == tabbed.CurrentPage ? " (selected)" : ""));
                    }
                }
            }
            var toolbarItems = chain.SelectMany(p => p.ToolbarItems).Distinct().ToList();
            foreach (var toolbarItem in toolbarItems)
            {
                Add(0, toolbarItem, "toolbar", toolbarItem.Text,
                    "toolbar \"" + toolbarItem.Text + "\"" + (toolbarItem.IconImageSource != null ? " icon=" + Source(toolbarItem.IconImageSource) : "") + (toolbarItem.IsEnabled ? "" : " (disabled)"));
            }
            WalkPage(leaf, 0);
        }

        public void PrintOverlays(IReadOnlyList<DeviceDialog> dialogs)
        {
            foreach (var dialog in dialogs)
            {
                var line = new StringBuilder("[" + dialog.Kind + "]");
                if (!string.IsNullOrEmpty(dialog.Title)) line.Append(" \"" + dialog.Title + "\"");
                if (!string.IsNullOrEmpty(dialog.Message)) line.Append(" " + Quote(dialog.Message));
                if (dialog.IsPrompt)
                {
                    if (!string.IsNullOrEmpty(dialog.Placeholder)) line.Append(" placeholder=" + Quote(dialog.Placeholder));
                    if (!string.IsNullOrEmpty(dialog.InitialValue)) line.Append(" value=" + Quote(dialog.InitialValue));
                }
                text.AppendLine(line.ToString());
                text.AppendLine("  buttons: " + string.Join("  ", dialog.Buttons.Select((b, i) => (i + 1) + ") " + b)));
            }
        }

        /// <summary>The widgets placed on the home screen, one line each.</summary>
        public void PrintWidgets()
        {
            lock (DeviceHost.Widgets)
            {
                foreach (var widget in DeviceHost.Widgets)
                {
                    text.AppendLine("[widget] " + widget);
                }
            }
        }

        public void AppendLine(string line) => text.AppendLine(line);

        static void LayOut(Page root)
        {
            var size = Xamarin.Forms.Device.Info.ScaledScreenSize;
            var bounds = new Rectangle(0, 0, size.Width, size.Height);
            if (root.Bounds != bounds)
            {
                root.Layout(bounds);
            }
            LayOutFlyouts(root);
        }

        /// <summary>
        /// Android's flyout renderer gives a FlyoutPage's detail the page's whole area and its drawer the height and
        /// at most 320 wide (FlyoutPage lays its two pages out to these bounds only).
        /// </summary>
        static void LayOutFlyouts(Page page)
        {
            if (page is FlyoutPage flyout && page.Width > 0 && page.Height > 0)
            {
                var controller = (IFlyoutPageController)flyout;
                var detail = new Rectangle(0, 0, page.Width, page.Height);
                var drawer = new Rectangle(0, 0, Math.Min(page.Width, 320), page.Height);
                if (controller.DetailBounds != detail || controller.FlyoutBounds != drawer)
                {
                    controller.DetailBounds = detail;
                    controller.FlyoutBounds = drawer;
                    flyout.ForceLayout();
                }
            }
            foreach (var child in ((IElementController)page).LogicalChildren.OfType<Page>())
            {
                LayOutFlyouts(child);
            }
        }

        static void CollectVisible(Page page, List<Page> into)
        {
            into.Add(page);
            switch (page)
            {
                case FlyoutPage flyout:
                    var shown = flyout.IsPresented ? flyout.Flyout : flyout.Detail;
                    if (shown != null) CollectVisible(shown, into);
                    break;
                case NavigationPage nav:
                    if (nav.CurrentPage != null) CollectVisible(nav.CurrentPage, into);
                    break;
                case TabbedPage tabbed:
                    if (tabbed.CurrentPage != null) CollectVisible(tabbed.CurrentPage, into);
                    break;
                case CarouselPage carousel:
                    if (carousel.CurrentPage != null) CollectVisible(carousel.CurrentPage, into);
                    break;
            }
        }

        static string DescribePage(Page page)
        {
            string name = page.GetType().Name;
            if (page is NavigationPage nav)
            {
                name += "(" + nav.Navigation.NavigationStack.Count + ")";
            }
            if (page is FlyoutPage flyout)
            {
                name += flyout.IsPresented ? "(flyout open)" : "";
            }
            if (!(page is NavigationPage) && !(page is FlyoutPage) && !string.IsNullOrEmpty(page.Title))
            {
                name += " \"" + page.Title + "\"";
            }
            return name;
        }

        void WalkPage(Page page, int depth)
        {
            switch (page)
            {
                case ContentPage content:
                    if (content.Content != null) Walk(content.Content, depth);
                    break;
                case TemplatedPage templated:
                    foreach (var child in ((IElementController)templated).LogicalChildren.OfType<View>()) Walk(child, depth);
                    break;
            }
        }

        ScreenItem Add(int depth, object target, string kind, string textValue, string line)
        {
            var item = new ScreenItem { Number = items.Count + 1, Target = target, Kind = kind, Text = textValue ?? "", Line = line, Depth = depth };
            items.Add(item);
            text.Append(item.Number.ToString(CultureInfo.InvariantCulture).PadLeft(3)).Append(". ").Append(new string(' ', depth * 2)).AppendLine(line);
            return item;
        }

        void Walk(Element element, int depth)
        {
            if (element is VisualElement visual && !visual.IsVisible) return;
            if (!(element is View view)) return;

            switch (view)
            {
                case ListView listView:
                    WalkListView(listView, depth);
                    return;
                case ItemsView itemsView:
                    WalkItemsView(itemsView, depth);
                    return;
            }

            var described = Describe(view);
            int childDepth = depth;
            if (described != null)
            {
                Add(depth, view, described.Value.Kind, described.Value.Text, described.Value.Line + Flags(view));
                childDepth = depth + 1;
            }
            else if (HasTap(view))
            {
                string summary = Summary(view);
                Add(depth, view, view.GetType().Name, summary, view.GetType().Name + " (tappable)" + (summary.Length > 0 ? ": " + summary : Swatch(view)) + Flags(view));
                childDepth = depth + 1;
            }
            if (IsLeaf(view)) return;
            foreach (var child in Children(view))
            {
                Walk(child, childDepth);
            }
        }

        static string Flags(View view) => (view.IsEnabled ? "" : " (disabled)") + (view.Opacity < 1 ? " opacity=" + Num(view.Opacity) : "");

        static bool IsLeaf(View view) =>
            view is Label || view is Button || view is InputView || view is Switch || view is CheckBox || view is Picker
            || view is DatePicker || view is TimePicker || view is Slider || view is Stepper || view is Image || view is ImageButton
            || view is ActivityIndicator || view is ProgressBar || view is WebView || view is BoxView;

        static IEnumerable<Element> Children(Element element)
        {
            if (element is ScrollView scroll) return scroll.Content == null ? Enumerable.Empty<Element>() : new Element[] { scroll.Content };
            return ((IElementController)element).LogicalChildren.ToList();
        }

        internal static bool HasTap(View view) => view.GestureRecognizers.OfType<TapGestureRecognizer>().Any();

        /// <summary>The texts a view and its visible children show, joined (list item summaries, tappable frames).</summary>
        static string Summary(View view)
        {
            var parts = new List<string>();
            Collect(view, parts);
            return string.Join(" · ", parts.Where(p => !string.IsNullOrWhiteSpace(p)));
        }

        static void Collect(Element element, List<string> parts)
        {
            if (element is VisualElement visual && !visual.IsVisible) return;
            if (element is View view)
            {
                var described = Describe(view);
                if (described != null)
                {
                    parts.Add(view is Label ? described.Value.Text : described.Value.Line);
                }
                if (IsLeaf(view) || view is ItemsView || view is ListView) return;
            }
            foreach (var child in Children(element))
            {
                Collect(child, parts);
            }
        }

        internal struct Description
        {
            public string Kind;
            public string Text;
            public string Line;
        }

        static Description? D(View view, string textValue, string details)
        {
            string kind = view.GetType().Name;
            return new Description { Kind = kind, Text = textValue, Line = kind + (string.IsNullOrEmpty(details) ? "" : " " + details) };
        }

        internal static string Quote(string s) => s == null ? "\"\"" : "\"" + s.Replace("\r", "").Replace("\n", "\\n") + "\"";

        internal static Description? Describe(View view)
        {
            switch (view)
            {
                case Label label:
                    {
                        string t = label.FormattedText != null ? string.Concat(label.FormattedText.Spans.Select(s => s.Text)) : label.Text;
                        if (string.IsNullOrEmpty(t)) return null;
                        return D(view, t, Quote(t));
                    }
                case Button button:
                    return D(view, button.Text, Quote(button.Text) + (button.ImageSource != null ? " image=" + Source(button.ImageSource) : string.IsNullOrEmpty(button.Text) ? Swatch(view) : ""));
                case ImageButton imageButton:
                    return D(view, Source(imageButton.Source), "source=" + Source(imageButton.Source));
                case SearchBar searchBar:
                    return D(view, searchBar.Text, Quote(searchBar.Text) + Placeholder(searchBar.Placeholder));
                case Entry entry:
                    // A password Entry's text is printed in full and only marked "(password)",
                    // unlike an Android password field, which shows its characters masked.
                    return D(view, entry.Text, Quote(entry.Text) + Placeholder(entry.Placeholder) + (entry.IsPassword ? " (password)" : ""));
                case Editor editor:
                    return D(view, editor.Text, Quote(editor.Text) + Placeholder(editor.Placeholder));
                case Switch toggle:
                    return D(view, toggle.IsToggled ? "on" : "off", toggle.IsToggled ? "on" : "off");
                case CheckBox check:
                    return D(view, check.IsChecked ? "checked" : "unchecked", check.IsChecked ? "checked" : "unchecked");
                case RadioButton radio:
                    return D(view, radio.Content?.ToString(), Quote(radio.Content?.ToString()) + (radio.IsChecked ? " checked" : " unchecked"));
                case Picker picker:
                    {
                        var names = PickerItems(picker);
                        string selected = picker.SelectedIndex >= 0 && picker.SelectedIndex < names.Count ? names[picker.SelectedIndex] : null;
                        return D(view, selected ?? picker.Title, Quote(selected) + (string.IsNullOrEmpty(picker.Title) ? "" : " title=" + Quote(picker.Title))
                            + " items=[" + string.Join(" | ", names) + "]");
                    }
                case DatePicker date:
                    // The date is always printed as yyyy-MM-dd and the DatePicker's Format is
                    // ignored, unlike the Xamarin.Forms Android renderer, which shows the date
                    // using Format ("d" by default).
                    return D(view, date.Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture), date.Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
                case TimePicker time:
                    // The time is always printed as 24-hour hh:mm and the TimePicker's Format is
                    // ignored, unlike the Android renderer, which shows the time using Format ("t"
                    // by default).
                    return D(view, time.Time.ToString(@"hh\:mm", CultureInfo.InvariantCulture), time.Time.ToString(@"hh\:mm", CultureInfo.InvariantCulture));
                case Slider slider:
                    return D(view, Num(slider.Value), Num(slider.Value) + " (" + Num(slider.Minimum) + ".." + Num(slider.Maximum) + ")");
                case Stepper stepper:
                    return D(view, Num(stepper.Value), Num(stepper.Value) + " (" + Num(stepper.Minimum) + ".." + Num(stepper.Maximum) + ")");
                case Image image:
                    return image.Source == null ? null : D(view, Source(image.Source), "source=" + Source(image.Source));
                case ActivityIndicator indicator:
                    return indicator.IsRunning ? D(view, "running", "running") : null;
                case ProgressBar progress:
                    return D(view, Num(progress.Progress), Num(progress.Progress));
                case WebView web:
                    return D(view, WebSource(web.Source), "source=" + WebSource(web.Source));
                case BoxView _:
                case Layout _:
                    return null;
            }
            if (view.GetType().Assembly == typeof(View).Assembly)
            {
                return null;
            }
            return DescribeCustom(view);
        }

        /// <summary>Views from other libraries (stand-in controls): their Text/Title, IsChecked/IsToggled or Value, if any.</summary>
        static Description? DescribeCustom(View view)
        {
            var type = view.GetType();
            var parts = new List<string>();
            string main = null;
            foreach (var name in new[] { "Text", "Title" })
            {
                var property = type.GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
                if (property != null && property.PropertyType == typeof(string) && property.GetIndexParameters().Length == 0)
                {
                    var value = property.GetValue(view) as string;
                    if (!string.IsNullOrEmpty(value))
                    {
                        main = main ?? value;
                        parts.Add(name == "Text" ? Quote(value) : "title=" + Quote(value));
                    }
                }
            }
            foreach (var name in new[] { "IsChecked", "IsToggled", "IsOn" })
            {
                var property = type.GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
                if (property != null && (property.PropertyType == typeof(bool) || property.PropertyType == typeof(bool?)))
                {
                    var value = property.GetValue(view);
                    parts.Add(value is true ? "checked" : value is false ? "unchecked" : "indeterminate");
                    break;
                }
            }
            var valueProperty = type.GetProperty("Value", BindingFlags.Public | BindingFlags.Instance);
            if (valueProperty != null && valueProperty.GetIndexParameters().Length == 0)
            {
                var value = valueProperty.GetValue(view);
                if (value != null)
                {
                    parts.Add("value=" + Convert.ToString(value, CultureInfo.InvariantCulture));
                    main = main ?? Convert.ToString(value, CultureInfo.InvariantCulture);
                }
            }
            if (parts.Count == 0) return null;
            return D(view, main ?? "", string.Join(" ", parts));
        }

        /// <summary>What a view with no text or image shows: its colour (a colour swatch), as "#rrggbb".</summary>
        static string Swatch(View view)
        {
            var c = view.BackgroundColor;
            if (c.IsDefault || c.A == 0) return "";
            return string.Format(CultureInfo.InvariantCulture, " color=#{0:x2}{1:x2}{2:x2}", (int)Math.Round(c.R * 255), (int)Math.Round(c.G * 255), (int)Math.Round(c.B * 255));
        }

        static string Placeholder(string placeholder) => string.IsNullOrEmpty(placeholder) ? "" : " placeholder=" + Quote(placeholder);

        static string Num(double value) => value.ToString("0.##", CultureInfo.InvariantCulture);

        internal static List<string> PickerItems(Picker picker)
        {
            if (picker.ItemsSource != null)
            {
                var result = new List<string>();
                foreach (var item in picker.ItemsSource)
                {
                    result.Add(picker.ItemDisplayBinding != null ? DisplayOf(picker, item) : item?.ToString() ?? "");
                }
                return result;
            }
            return picker.Items.ToList();
        }

        static string DisplayOf(Picker picker, object item)
        {
            // Evaluate the display binding on a scratch object.
            var probe = new Label { BindingContext = item };
            if (picker.ItemDisplayBinding is Binding binding)
            {
                probe.SetBinding(Label.TextProperty, new Binding(binding.Path, binding.Mode, binding.Converter, binding.ConverterParameter, binding.StringFormat));
                return probe.Text ?? "";
            }
            return item?.ToString() ?? "";
        }

        internal static string Source(ImageSource source)
        {
            switch (source)
            {
                case null:
                    return "(none)";
                case FileImageSource file:
                    return file.File;
                case UriImageSource uri:
                    return uri.Uri?.ToString();
                case FontImageSource font:
                    return "font:" + font.Glyph;
                case StreamImageSource stream:
                    {
                        // ImageSource.FromResource keeps the resource name in its stream delegate's closure
                        // (FromStream wraps that delegate in another one).
                        string name = ClosureString(stream.Stream, 3);
                        return name != null ? "resource:" + name : "stream";
                    }
                default:
                    return source.GetType().Name;
            }
        }

        static string ClosureString(Delegate action, int depth)
        {
            var target = action?.Target;
            if (target == null || depth == 0) return null;
            foreach (var field in target.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                var value = field.GetValue(target);
                if (value is string name && name.Length > 0) return name;
                if (value is Delegate inner && ClosureString(inner, depth - 1) is string found) return found;
            }
            return null;
        }

        static string WebSource(WebViewSource source)
        {
            switch (source)
            {
                case UrlWebViewSource url:
                    return url.Url;
                case HtmlWebViewSource html:
                    return "html(" + (html.Html?.Length ?? 0) + " chars)";
                default:
                    return "(none)";
            }
        }

        void WalkListView(ListView listView, int depth)
        {
            var templated = (ITemplatedItemsList<Cell>)listView.TemplatedItems;
            if (listView.Header is View header) Walk(header, depth);
            else if (listView.Header != null) Add(depth, listView, "header", listView.Header.ToString(), "header " + Quote(listView.Header.ToString()));
            int count = 0;
            if (listView.IsGroupingEnabled)
            {
                for (int g = 0; g < templated.Count; g++)
                {
                    var headerCell = templated[g];
                    var group = templated.GetGroup(g);
                    text.AppendLine("     " + new string(' ', depth * 2) + "group " + Quote(CellSummary(headerCell)));
                    // A group header's buttons take taps as a row's do.
                    if (headerCell is ViewCell headerViewCell && headerViewCell.View != null)
                    {
                        FormsHost.EnablePlatform(headerViewCell.View);
                        WalkInteractive(headerViewCell.View, depth + 1);
                    }
                    for (int i = 0; i < group.Count; i++)
                    {
                        AddCell(listView, group[i], g, i, depth);
                        count++;
                    }
                }
            }
            else
            {
                for (int i = 0; i < templated.Count; i++)
                {
                    AddCell(listView, templated[i], -1, i, depth);
                    count++;
                }
            }
            if (count == 0)
            {
                text.AppendLine("     " + new string(' ', depth * 2) + "ListView (no items)");
            }
            if (listView.Footer is View footer) Walk(footer, depth);
        }

        static string CellSummary(Cell cell)
        {
            switch (cell)
            {
                case null:
                    return "";
                case ImageCell image:
                    return string.Join(" · ", new[] { image.Text, image.Detail, image.ImageSource != null ? "image=" + Source(image.ImageSource) : null }.Where(s => !string.IsNullOrEmpty(s)));
                case TextCell textCell:
                    return string.Join(" · ", new[] { textCell.Text, textCell.Detail }.Where(s => !string.IsNullOrEmpty(s)));
                case SwitchCell switchCell:
                    return switchCell.Text + " " + (switchCell.On ? "on" : "off");
                case EntryCell entryCell:
                    return entryCell.Label + " " + Quote(entryCell.Text);
                case ViewCell viewCell:
                    return viewCell.View == null ? "" : Summary(viewCell.View);
                default:
                    return cell.GetType().Name;
            }
        }

        void AddCell(ListView listView, Cell cell, int groupIndex, int index, int depth)
        {
            string summary = CellSummary(cell);
            var item = Add(depth, cell, "item", summary, "item " + (index + 1) + ": " + summary);
            item.Owner = listView;
            item.Item = cell.BindingContext;
            item.GroupIndex = groupIndex;
            item.Index = index;
            if (cell is ViewCell viewCell && viewCell.View != null)
            {
                FormsHost.EnablePlatform(viewCell.View);
                WalkInteractive(viewCell.View, depth + 1);
            }
        }

        /// <summary>Inside list items, only what can be acted on gets its own line (the item line has the texts).</summary>
        void WalkInteractive(Element element, int depth)
        {
            if (element is VisualElement visual && !visual.IsVisible) return;
            if (element is View view)
            {
                if (view is ListView || view is ItemsView)
                {
                    Walk(view, depth);
                    return;
                }
                bool interactive = view is Button || view is ImageButton || view is InputView || view is Switch || view is CheckBox
                    || view is Picker || view is DatePicker || view is TimePicker || view is Slider || view is Stepper || view is RadioButton
                    || HasTap(view) || (view.GetType().Assembly != typeof(View).Assembly && !(view is Layout) && Describe(view) != null);
                if (interactive)
                {
                    Walk(view, depth);
                    return;
                }
                if (IsLeaf(view)) return;
            }
            foreach (var child in Children(element))
            {
                WalkInteractive(child, depth);
            }
        }

        void WalkItemsView(ItemsView itemsView, int depth)
        {
            if (itemsView is StructuredItemsView structured && structured.Header is View header) Walk(header, depth);
            var source = itemsView.ItemsSource;
            var list = source == null ? new List<object>() : source.Cast<object>().ToList();
            var views = ItemViews.GetOrCreateValue(itemsView);
            var used = new HashSet<object>();
            bool grouped = itemsView is GroupableItemsView groupable && groupable.IsGrouped;
            int count = 0;
            if (grouped)
            {
                int g = 0;
                foreach (var group in list)
                {
                    text.AppendLine("     " + new string(' ', depth * 2) + "group " + Quote(GroupTitle(itemsView, group)));
                    int i = 0;
                    if (group is IEnumerable members)
                    {
                        foreach (var member in members)
                        {
                            AddItem(itemsView, views, used, member, g, i++, depth);
                            count++;
                        }
                    }
                    g++;
                }
            }
            else
            {
                for (int i = 0; i < list.Count; i++)
                {
                    AddItem(itemsView, views, used, list[i], -1, i, depth);
                    count++;
                }
            }
            foreach (var stale in views.Keys.Where(k => !used.Contains(k)).ToList())
            {
                views[stale].Parent = null;
                views.Remove(stale);
            }
            if (count == 0)
            {
                if (itemsView.EmptyView is View emptyView)
                {
                    Walk(emptyView, depth);
                }
                else
                {
                    text.AppendLine("     " + new string(' ', depth * 2) + itemsView.GetType().Name + " (no items)"
                        + (itemsView.EmptyView != null ? " " + Quote(itemsView.EmptyView.ToString()) : ""));
                }
            }
            if (itemsView is StructuredItemsView structuredFooter && structuredFooter.Footer is View footer) Walk(footer, depth);
        }

        static string GroupTitle(ItemsView itemsView, object group)
        {
            if (itemsView is GroupableItemsView groupable && groupable.GroupHeaderTemplate != null)
            {
                var content = Select(groupable.GroupHeaderTemplate, group, itemsView).CreateContent() as View;
                if (content != null)
                {
                    content.BindingContext = group;
                    return Summary(content);
                }
            }
            return group?.ToString() ?? "";
        }

        void AddItem(ItemsView itemsView, Dictionary<object, View> views, HashSet<object> used, object member, int groupIndex, int index, int depth)
        {
            object key = member ?? "(null)";
            used.Add(key);
            if (!views.TryGetValue(key, out var view))
            {
                view = CreateItemView(itemsView, member);
                if (view != null)
                {
                    views[key] = view;
                }
            }
            string summary = view != null ? Summary(view) : member?.ToString() ?? "";
            bool selected = itemsView is SelectableItemsView selectable
                && (Equals(selectable.SelectedItem, member) || (selectable.SelectedItems?.Contains(member) ?? false));
            if (itemsView is CarouselView carousel)
            {
                selected = Equals(carousel.CurrentItem, member);
            }
            var item = Add(depth, (object)view ?? member, "item", summary, "item " + (index + 1) + ": " + summary + (selected ? " (selected)" : ""));
            item.Owner = itemsView;
            item.Item = member;
            item.GroupIndex = groupIndex;
            item.Index = index;
            if (view != null)
            {
                if (HasTap(view))
                {
                    item.Line += " (tappable)";
                }
                foreach (var child in Children(view))
                {
                    WalkInteractive(child, depth + 1);
                }
            }
        }

        static DataTemplate Select(DataTemplate template, object item, BindableObject container)
        {
            return template is DataTemplateSelector selector ? selector.SelectTemplate(item, container) : template;
        }

        static View CreateItemView(ItemsView itemsView, object member)
        {
            var template = itemsView.ItemTemplate;
            if (template == null) return null;
            var content = Select(template, member, itemsView).CreateContent();
            var view = content as View ?? (content as ViewCell)?.View;
            if (view == null) return null;
            view.BindingContext = member;
            view.Parent = itemsView;
            FormsHost.EnablePlatform(view);
            ItemRoots.AddOrUpdate(view, new ItemInfo { Owner = itemsView, Item = member });
            return view;
        }
    }
}
