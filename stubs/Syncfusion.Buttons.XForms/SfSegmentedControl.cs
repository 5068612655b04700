// Stand-in for the Syncfusion SfSegmentedControl (Syncfusion.Buttons.XForms), which the registry does not serve.
using System;
using System.Collections;
using System.Collections.Specialized;
using Xamarin.Forms;

namespace Syncfusion.XForms.Buttons
{
    /// <summary>
    /// A row of segments, one plain Button per item of ItemsSource. Tapping a segment selects it;
    /// every change of SelectedIndex (by a tap or by code) raises SelectionChanged.
    /// </summary>
    public class SfSegmentedControl : ContentView
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(SfSegmentedControl), null,
                propertyChanged: (bindable, oldValue, newValue) => ((SfSegmentedControl)bindable).OnItemsSourceChanged((IEnumerable)oldValue, (IEnumerable)newValue));

        public static readonly BindableProperty SelectedIndexProperty =
            BindableProperty.Create(nameof(SelectedIndex), typeof(int), typeof(SfSegmentedControl), -1, BindingMode.TwoWay);

        /// <summary>
        /// Stored but never read: all segments are laid out at once, while Syncfusion shows this
        /// many and scrolls the rest.
        /// </summary>
        public static readonly BindableProperty VisibleSegmentsCountProperty =
            BindableProperty.Create(nameof(VisibleSegmentsCount), typeof(int), typeof(SfSegmentedControl), 0);

        public static readonly BindableProperty FontSizeProperty =
            BindableProperty.Create(nameof(FontSize), typeof(double), typeof(SfSegmentedControl), 14d,
                propertyChanged: (bindable, oldValue, newValue) => ((SfSegmentedControl)bindable).UpdateSegments());

        public static readonly BindableProperty SelectionIndicatorSettingsProperty =
            BindableProperty.Create(nameof(SelectionIndicatorSettings), typeof(SelectionIndicatorSettings), typeof(SfSegmentedControl), null,
                propertyChanged: (bindable, oldValue, newValue) => ((SfSegmentedControl)bindable).OnSelectionIndicatorSettingsChanged((SelectionIndicatorSettings)oldValue, (SelectionIndicatorSettings)newValue));

        readonly StackLayout _segments;

        public SfSegmentedControl()
        {
            _segments = new StackLayout { Orientation = StackOrientation.Horizontal, Spacing = 0 };
            Content = _segments;
        }

        public event EventHandler<SelectionChangedEventArgs> SelectionChanged;

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public int SelectedIndex
        {
            get { return (int)GetValue(SelectedIndexProperty); }
            set { SetValue(SelectedIndexProperty, value); }
        }

        public int VisibleSegmentsCount
        {
            get { return (int)GetValue(VisibleSegmentsCountProperty); }
            set { SetValue(VisibleSegmentsCountProperty, value); }
        }

        [TypeConverter(typeof(FontSizeConverter))]
        public double FontSize
        {
            get { return (double)GetValue(FontSizeProperty); }
            set { SetValue(FontSizeProperty, value); }
        }

        public SelectionIndicatorSettings SelectionIndicatorSettings
        {
            get { return (SelectionIndicatorSettings)GetValue(SelectionIndicatorSettingsProperty); }
            set { SetValue(SelectionIndicatorSettingsProperty, value); }
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            // The base call runs first so that a two-way binding has pushed the new index to its
            // source before the handlers of SelectionChanged read it.
            base.OnPropertyChanged(propertyName);
            if (propertyName == SelectedIndexProperty.PropertyName)
            {
                UpdateSegments();
                // The arguments are always empty here, unlike Syncfusion's, which carry the
                // selected index.
                SelectionChanged?.Invoke(this, new SelectionChangedEventArgs());
            }
        }

        void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
        {
            if (oldValue is INotifyCollectionChanged oldCollection)
            {
                oldCollection.CollectionChanged -= OnItemsCollectionChanged;
            }
            if (newValue is INotifyCollectionChanged newCollection)
            {
                newCollection.CollectionChanged += OnItemsCollectionChanged;
            }
            RebuildSegments();
        }

        void OnItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            RebuildSegments();
        }

        void OnSelectionIndicatorSettingsChanged(SelectionIndicatorSettings oldValue, SelectionIndicatorSettings newValue)
        {
            if (oldValue != null)
            {
                oldValue.PropertyChanged -= OnSelectionIndicatorSettingsPropertyChanged;
            }
            if (newValue != null)
            {
                newValue.PropertyChanged += OnSelectionIndicatorSettingsPropertyChanged;
            }
            UpdateSegments();
        }

        void OnSelectionIndicatorSettingsPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            UpdateSegments();
        }

        void RebuildSegments()
        {
            _segments.Children.Clear();
            if (ItemsSource != null)
            {
                int index = 0;
                foreach (object item in ItemsSource)
                {
                    int segmentIndex = index;
                    // Each segment is a plain Button with the item's ToString as text; Syncfusion
                    // also takes SfSegmentItem items with text and icons.
                    var segment = new Button
                    {
                        Text = item?.ToString() ?? string.Empty,
                        HorizontalOptions = LayoutOptions.FillAndExpand
                    };
                    segment.Clicked += (sender, e) => SelectedIndex = segmentIndex;
                    _segments.Children.Add(segment);
                    index++;
                }
            }
            UpdateSegments();
        }

        void UpdateSegments()
        {
            // Only Color is used, as the selected segment's background; Syncfusion's settings also
            // set the indicator's position and stroke thickness.
            Color indicatorColor = SelectionIndicatorSettings?.Color ?? Color.Default;
            for (int i = 0; i < _segments.Children.Count; i++)
            {
                var segment = (Button)_segments.Children[i];
                bool selected = i == SelectedIndex;
                segment.FontSize = FontSize;
                segment.FontAttributes = selected ? FontAttributes.Bold : FontAttributes.None;
                segment.BackgroundColor = selected ? indicatorColor : Color.Default;
            }
        }
    }

    /// <summary>
    /// Arguments of SfSegmentedControl.SelectionChanged. The callers read the sender's
    /// SelectedIndex, not these arguments.
    /// </summary>
    public class SelectionChangedEventArgs : EventArgs
    {
    }

    /// <summary>
    /// The look of the selected segment: its background colour here.
    /// </summary>
    public class SelectionIndicatorSettings : BindableObject
    {
        public static readonly BindableProperty ColorProperty =
            BindableProperty.Create(nameof(Color), typeof(Color), typeof(SelectionIndicatorSettings), Color.Default);

        public Color Color
        {
            get { return (Color)GetValue(ColorProperty); }
            set { SetValue(ColorProperty, value); }
        }
    }
}
