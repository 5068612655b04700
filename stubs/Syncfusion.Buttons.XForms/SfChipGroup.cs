// Stand-in for the Syncfusion SfChipGroup control (Syncfusion.Buttons.XForms), which the registry does not serve.
using System;
using System.Collections;
using System.Collections.Specialized;
using Syncfusion.Buttons.XForms;
using Xamarin.Forms;

namespace Syncfusion.XForms.Buttons
{
    /// <summary>
    /// The kinds of chip group the callers use.
    /// </summary>
    public enum SfChipsType
    {
        /// <summary>
        /// The only kind declared here; Syncfusion's SfChipsType also has Input, Choice and Action.
        /// </summary>
        Filter
    }

    /// <summary>
    /// A group of chips, one plain Button per item of ItemsSource, placed in ChipLayout (a wrapping
    /// FlexLayout unless the caller gives one). A chip shows the item's DisplayMemberPath property.
    /// Tapping a chip makes its item the SelectedItem (tapping the selected chip keeps it), and
    /// every change of SelectedItem raises SelectionChanged after the two-way binding has updated
    /// its source.
    /// </summary>
    public class SfChipGroup : ContentView
    {
        public static readonly BindableProperty TypeProperty =
            BindableProperty.Create(nameof(Type), typeof(SfChipsType), typeof(SfChipGroup), SfChipsType.Filter);

        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(SfChipGroup), null,
                propertyChanged: (bindable, oldValue, newValue) => ((SfChipGroup)bindable).OnItemsSourceChanged((IEnumerable)oldValue, (IEnumerable)newValue));

        public static readonly BindableProperty SelectedItemProperty =
            BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(SfChipGroup), null, BindingMode.TwoWay);

        public static readonly BindableProperty DisplayMemberPathProperty =
            BindableProperty.Create(nameof(DisplayMemberPath), typeof(string), typeof(SfChipGroup), null,
                propertyChanged: (bindable, oldValue, newValue) => ((SfChipGroup)bindable).RebuildChips());

        public static readonly BindableProperty SelectedChipBackgroundColorProperty =
            BindableProperty.Create(nameof(SelectedChipBackgroundColor), typeof(Color), typeof(SfChipGroup), Color.Default,
                propertyChanged: (bindable, oldValue, newValue) => ((SfChipGroup)bindable).UpdateChips());

        public static readonly BindableProperty SelectedChipTextColorProperty =
            BindableProperty.Create(nameof(SelectedChipTextColor), typeof(Color), typeof(SfChipGroup), Color.Default,
                propertyChanged: (bindable, oldValue, newValue) => ((SfChipGroup)bindable).UpdateChips());

        /// <summary>
        /// Stored but never read here, so no chip shows a selection indicator; Syncfusion uses it
        /// for the check mark of a selected filter chip.
        /// </summary>
        public static readonly BindableProperty SelectionIndicatorColorProperty =
            BindableProperty.Create(nameof(SelectionIndicatorColor), typeof(Color), typeof(SfChipGroup), Color.Default);

        public static readonly BindableProperty ChipPaddingProperty =
            BindableProperty.Create(nameof(ChipPadding), typeof(Thickness), typeof(SfChipGroup), default(Thickness),
                propertyChanged: (bindable, oldValue, newValue) => ((SfChipGroup)bindable).UpdateChips());

        public static readonly BindableProperty ChipTextSizeProperty =
            BindableProperty.Create(nameof(ChipTextSize), typeof(double), typeof(SfChipGroup), 14d,
                propertyChanged: (bindable, oldValue, newValue) => ((SfChipGroup)bindable).UpdateChips());

        public static readonly BindableProperty ChipLayoutProperty =
            BindableProperty.Create(nameof(ChipLayout), typeof(Layout<View>), typeof(SfChipGroup), null,
                propertyChanged: (bindable, oldValue, newValue) => ((SfChipGroup)bindable).OnChipLayoutChanged((Layout<View>)oldValue, (Layout<View>)newValue));

        public SfChipGroup()
        {
            ChipLayout = new FlexLayout { Direction = FlexDirection.Row, Wrap = FlexWrap.Wrap };
        }

        public event EventHandler<SfChip.SelectionChangedEventArgs> SelectionChanged;

        public SfChipsType Type
        {
            get { return (SfChipsType)GetValue(TypeProperty); }
            set { SetValue(TypeProperty, value); }
        }

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public object SelectedItem
        {
            get { return GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }

        public string DisplayMemberPath
        {
            get { return (string)GetValue(DisplayMemberPathProperty); }
            set { SetValue(DisplayMemberPathProperty, value); }
        }

        public Color SelectedChipBackgroundColor
        {
            get { return (Color)GetValue(SelectedChipBackgroundColorProperty); }
            set { SetValue(SelectedChipBackgroundColorProperty, value); }
        }

        public Color SelectedChipTextColor
        {
            get { return (Color)GetValue(SelectedChipTextColorProperty); }
            set { SetValue(SelectedChipTextColorProperty, value); }
        }

        public Color SelectionIndicatorColor
        {
            get { return (Color)GetValue(SelectionIndicatorColorProperty); }
            set { SetValue(SelectionIndicatorColorProperty, value); }
        }

        public Thickness ChipPadding
        {
            get { return (Thickness)GetValue(ChipPaddingProperty); }
            set { SetValue(ChipPaddingProperty, value); }
        }

        [TypeConverter(typeof(FontSizeConverter))]
        public double ChipTextSize
        {
            get { return (double)GetValue(ChipTextSizeProperty); }
            set { SetValue(ChipTextSizeProperty, value); }
        }

        public Layout<View> ChipLayout
        {
            get { return (Layout<View>)GetValue(ChipLayoutProperty); }
            set { SetValue(ChipLayoutProperty, value); }
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            // The base call runs first so that a two-way binding has pushed the new item to its
            // source before the handlers of SelectionChanged read it.
            base.OnPropertyChanged(propertyName);
            if (propertyName == SelectedItemProperty.PropertyName)
            {
                UpdateChips();
                // The arguments are always empty here, unlike Syncfusion's, which report the added
                // and removed item.
                SelectionChanged?.Invoke(this, new SfChip.SelectionChangedEventArgs());
            }
        }

        void OnChipLayoutChanged(Layout<View> oldValue, Layout<View> newValue)
        {
            oldValue?.Children.Clear();
            Content = newValue;
            RebuildChips();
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
            RebuildChips();
        }

        void OnItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            RebuildChips();
        }

        void RebuildChips()
        {
            Layout<View> layout = ChipLayout;
            if (layout == null)
            {
                return;
            }
            layout.Children.Clear();
            if (ItemsSource == null)
            {
                return;
            }
            foreach (object item in ItemsSource)
            {
                object chipItem = item;
                // Each chip is a plain Button, not an SfChip, so it has no icon, close button or
                // check mark.
                var chip = new Button { BindingContext = chipItem };
                if (string.IsNullOrEmpty(DisplayMemberPath))
                {
                    chip.Text = chipItem?.ToString() ?? string.Empty;
                }
                else
                {
                    chip.SetBinding(Button.TextProperty, DisplayMemberPath);
                }
                // A Syncfusion Filter group lets several chips be selected at once; here a tap
                // replaces SelectedItem with this one item, so SelectedItem holds a single item
                // and tapping the selected chip keeps it selected.
                chip.Clicked += (sender, e) => SelectedItem = chipItem;
                layout.Children.Add(chip);
            }
            UpdateChips();
        }

        void UpdateChips()
        {
            Layout<View> layout = ChipLayout;
            if (layout == null)
            {
                return;
            }
            foreach (View child in layout.Children)
            {
                var chip = (Button)child;
                bool selected = Equals(chip.BindingContext, SelectedItem);
                chip.Padding = ChipPadding;
                chip.FontSize = ChipTextSize;
                chip.BackgroundColor = selected ? SelectedChipBackgroundColor : Color.Default;
                chip.TextColor = selected ? SelectedChipTextColor : Color.Default;
            }
        }
    }
}
