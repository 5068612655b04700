// Stand-in for Xamarin.CommunityToolkit.UI.Views.TabView and its companion types (Xamarin.CommunityToolkit), which the registry does not serve.
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.UI.Views
{
    public enum TabStripPlacement
    {
        Top,
        Bottom,
    }

    public class TabSelectionChangedEventArgs : EventArgs
    {
        public TabSelectionChangedEventArgs(int newPosition, int oldPosition)
        {
            NewPosition = newPosition;
            OldPosition = oldPosition;
        }

        public int NewPosition { get; }

        public int OldPosition { get; }
    }

    /// <summary>One tab: the strip shows its Text; its Content is shown while it is selected.</summary>
    public class TabViewItem : ContentView
    {
        /// <summary>
        /// Each tab here has only its text and the selected styling below. The toolkit's
        /// TabViewItem also has icons, badge text, and unselected text color and font size, none of
        /// which exist in this stub.
        /// </summary>
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(TabViewItem), null);

        public static readonly BindableProperty IsSelectedProperty =
            BindableProperty.Create(nameof(IsSelected), typeof(bool), typeof(TabViewItem), false, BindingMode.TwoWay);

        public static readonly BindableProperty FontAttributesSelectedProperty =
            BindableProperty.Create(nameof(FontAttributesSelected), typeof(FontAttributes), typeof(TabViewItem), FontAttributes.None);

        public static readonly BindableProperty TextColorSelectedProperty =
            BindableProperty.Create(nameof(TextColorSelected), typeof(Color), typeof(TabViewItem), Color.Default);

        public static readonly BindableProperty FontSizeSelectedProperty =
            BindableProperty.Create(nameof(FontSizeSelected), typeof(double), typeof(TabViewItem), -1d);

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public bool IsSelected
        {
            get => (bool)GetValue(IsSelectedProperty);
            set => SetValue(IsSelectedProperty, value);
        }

        public FontAttributes FontAttributesSelected
        {
            get => (FontAttributes)GetValue(FontAttributesSelectedProperty);
            set => SetValue(FontAttributesSelectedProperty, value);
        }

        public Color TextColorSelected
        {
            get => (Color)GetValue(TextColorSelectedProperty);
            set => SetValue(TextColorSelectedProperty, value);
        }

        /// <summary>The strip text's size while selected; a value below zero keeps the button's own size.</summary>
        public double FontSizeSelected
        {
            get => (double)GetValue(FontSizeSelectedProperty);
            set => SetValue(FontSizeSelectedProperty, value);
        }
    }

    /// <summary>
    /// A strip of Buttons, one per tab with the tab's Text (tapping one selects that tab), and
    /// below it (above it for TabStripPlacement.Bottom) the selected tab. SelectedIndex is −1
    /// while no tab is selected. SelectionChanged is raised whenever SelectedIndex changes, except
    /// when a tab that is already marked IsSelected is added while none is selected (the initial
    /// tab of the XAML).
    /// </summary>
    [ContentProperty(nameof(TabItems))]
    public class TabView : ContentView
    {
        public static readonly BindableProperty SelectedIndexProperty =
            BindableProperty.Create(nameof(SelectedIndex), typeof(int), typeof(TabView), -1, BindingMode.TwoWay,
                coerceValue: (b, v) => ((TabView)b).CoerceIndex((int)v),
                propertyChanged: (b, o, n) => ((TabView)b).OnSelectedIndexChanged((int)o, (int)n));

        public static readonly BindableProperty IsTabStripVisibleProperty =
            BindableProperty.Create(nameof(IsTabStripVisible), typeof(bool), typeof(TabView), true,
                propertyChanged: (b, o, n) => ((TabView)b).strip.IsVisible = (bool)n);

        public static readonly BindableProperty TabStripPlacementProperty =
            BindableProperty.Create(nameof(TabStripPlacement), typeof(TabStripPlacement), typeof(TabView), TabStripPlacement.Top,
                propertyChanged: (b, o, n) => ((TabView)b).PlaceStrip());

        private readonly StackLayout root = new StackLayout { Spacing = 0 };
        private readonly StackLayout strip = new StackLayout { Orientation = StackOrientation.Horizontal, Spacing = 0 };
        /// <summary>
        /// Every tab page goes into this one Grid, and only the selected page is visible. The
        /// toolkit's TabView puts its content in a swipeable carousel, but this stub has no swiping
        /// between tabs and no transition.
        /// </summary>
        private readonly Grid pages = new Grid();
        private bool raiseSelectionChanged = true;
        private bool showingSelection;
        private TabViewItem selectedItem;

        public TabView()
        {
            TabItems.CollectionChanged += OnTabItemsChanged;
            PlaceStrip();
            Content = root;
        }

        public event EventHandler<TabSelectionChangedEventArgs> SelectionChanged;

        public ObservableCollection<TabViewItem> TabItems { get; } = new ObservableCollection<TabViewItem>();

        public int SelectedIndex
        {
            get => (int)GetValue(SelectedIndexProperty);
            set => SetValue(SelectedIndexProperty, value);
        }

        public bool IsTabStripVisible
        {
            get => (bool)GetValue(IsTabStripVisibleProperty);
            set => SetValue(IsTabStripVisibleProperty, value);
        }

        public TabStripPlacement TabStripPlacement
        {
            get => (TabStripPlacement)GetValue(TabStripPlacementProperty);
            set => SetValue(TabStripPlacementProperty, value);
        }

        private int CoerceIndex(int index)
        {
            return index < 0 || index >= TabItems.Count ? -1 : index;
        }

        private void PlaceStrip()
        {
            root.Children.Clear();
            if (TabStripPlacement == TabStripPlacement.Bottom)
            {
                root.Children.Add(pages);
                root.Children.Add(strip);
            }
            else
            {
                root.Children.Add(strip);
                root.Children.Add(pages);
            }
        }

        private void OnTabItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            foreach (var item in e.OldItems?.OfType<TabViewItem>() ?? Enumerable.Empty<TabViewItem>())
            {
                item.PropertyChanged -= OnTabItemPropertyChanged;
            }

            foreach (var item in e.NewItems?.OfType<TabViewItem>() ?? Enumerable.Empty<TabViewItem>())
            {
                item.PropertyChanged -= OnTabItemPropertyChanged;
                item.PropertyChanged += OnTabItemPropertyChanged;
            }

            // The selected tab stays selected wherever it moved. While none is selected, a tab
            // that arrives already marked IsSelected becomes the selection, as the initial state
            // rather than a change.
            var selected = selectedItem != null ? TabItems.IndexOf(selectedItem) : TabItems.ToList().FindIndex(i => i.IsSelected);
            raiseSelectionChanged = selectedItem != null;

            showingSelection = true;
            try
            {
                strip.Children.Clear();
                pages.Children.Clear();
                foreach (var item in TabItems)
                {
                    // Each strip entry is a plain Button showing the tab's Text. The toolkit draws
                    // its own tab headers, which can show icons and badges under a selection
                    // indicator; this stub shows neither.
                    var button = new Button { Text = item.Text };
                    button.Clicked += (s, a) => SelectedIndex = TabItems.IndexOf(item);
                    strip.Children.Add(button);
                    pages.Children.Add(item);
                }
            }
            finally
            {
                showingSelection = false;
            }

            SelectedIndex = selected;
            raiseSelectionChanged = true;
            ShowSelection();
        }

        private void OnTabItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var item = (TabViewItem)sender;
            var index = TabItems.IndexOf(item);
            if (index < 0 || showingSelection)
            {
                return;
            }

            if (e.PropertyName == TabViewItem.IsSelectedProperty.PropertyName)
            {
                if (item.IsSelected)
                {
                    SelectedIndex = index;
                }
                else if (SelectedIndex == index)
                {
                    SelectedIndex = -1;
                }
            }
            ShowSelection();
        }

        private void OnSelectedIndexChanged(int oldIndex, int newIndex)
        {
            selectedItem = newIndex >= 0 && newIndex < TabItems.Count ? TabItems[newIndex] : null;
            ShowSelection();
            if (raiseSelectionChanged)
            {
                SelectionChanged?.Invoke(this, new TabSelectionChangedEventArgs(newIndex, oldIndex));
            }
        }

        private void ShowSelection()
        {
            showingSelection = true;
            try
            {
                ShowSelectionCore();
            }
            finally
            {
                showingSelection = false;
            }
        }

        private void ShowSelectionCore()
        {
            var selectedIndex = SelectedIndex;
            for (var i = 0; i < TabItems.Count && i < strip.Children.Count; i++)
            {
                var item = TabItems[i];
                var selected = i == selectedIndex;
                if (item.IsSelected != selected)
                {
                    item.IsSelected = selected;
                }
                item.IsVisible = selected;

                var button = (Button)strip.Children[i];
                button.Text = item.Text;
                if (selected)
                {
                    button.FontAttributes = item.FontAttributesSelected;
                    button.TextColor = item.TextColorSelected;
                    if (item.FontSizeSelected >= 0)
                    {
                        button.FontSize = item.FontSizeSelected;
                    }
                    else
                    {
                        button.ClearValue(Button.FontSizeProperty);
                    }
                }
                else
                {
                    button.ClearValue(Button.FontAttributesProperty);
                    button.ClearValue(Button.TextColorProperty);
                    button.ClearValue(Button.FontSizeProperty);
                }
            }
        }
    }
}
