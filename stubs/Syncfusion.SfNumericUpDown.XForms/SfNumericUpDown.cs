// Stand-in for the Syncfusion SfNumericUpDown control (Syncfusion.SfNumericUpDown.XForms), which the registry does not serve.
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Syncfusion.SfNumericUpDown.XForms
{
    /// <summary>
    /// A number spinner shown as a row of a "-" Button, an Entry with the value and a "+" Button.
    /// Value is two-way bindable (a bound int property works: the binding converts) and is kept
    /// within Minimum..Maximum and rounded to MaximumDecimalDigits. The buttons step by 1; a number
    /// typed into the Entry becomes the Value, and the Entry shows the kept value again when typing
    /// is completed or the Entry loses focus.
    /// </summary>
    public class SfNumericUpDown : ContentView
    {
        public static readonly BindableProperty ValueProperty =
            BindableProperty.Create(nameof(Value), typeof(double), typeof(SfNumericUpDown), 0d, BindingMode.TwoWay,
                coerceValue: (bindable, value) => ((SfNumericUpDown)bindable).Coerce((double)value),
                propertyChanged: (bindable, oldValue, newValue) => ((SfNumericUpDown)bindable).ShowValue(false));

        public static readonly BindableProperty MinimumProperty =
            BindableProperty.Create(nameof(Minimum), typeof(double), typeof(SfNumericUpDown), double.MinValue,
                propertyChanged: (bindable, oldValue, newValue) => ((SfNumericUpDown)bindable).Recoerce());

        public static readonly BindableProperty MaximumProperty =
            BindableProperty.Create(nameof(Maximum), typeof(double), typeof(SfNumericUpDown), double.MaxValue,
                propertyChanged: (bindable, oldValue, newValue) => ((SfNumericUpDown)bindable).Recoerce());

        public static readonly BindableProperty MaximumDecimalDigitsProperty =
            BindableProperty.Create(nameof(MaximumDecimalDigits), typeof(int), typeof(SfNumericUpDown), 2,
                propertyChanged: (bindable, oldValue, newValue) => ((SfNumericUpDown)bindable).Recoerce());

        public static readonly BindableProperty SpinButtonAlignmentProperty =
            BindableProperty.Create(nameof(SpinButtonAlignment), typeof(SpinButtonAlignment), typeof(SfNumericUpDown), SpinButtonAlignment.Both);

        readonly Entry _entry;

        public SfNumericUpDown()
        {
            var downButton = new Button { Text = "-" };
            downButton.Clicked += (sender, e) => Value -= 1;
            var upButton = new Button { Text = "+" };
            upButton.Clicked += (sender, e) => Value += 1;
            _entry = new Entry { Keyboard = Keyboard.Numeric, HorizontalOptions = LayoutOptions.FillAndExpand, HorizontalTextAlignment = TextAlignment.Center };
            _entry.TextChanged += OnEntryTextChanged;
            _entry.Completed += (sender, e) => ShowValue(true);
            _entry.Unfocused += (sender, e) => ShowValue(true);
            Content = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 0,
                Children = { downButton, _entry, upButton }
            };
            ShowValue(true);
        }

        public double Value
        {
            get { return (double)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public double Minimum
        {
            get { return (double)GetValue(MinimumProperty); }
            set { SetValue(MinimumProperty, value); }
        }

        public double Maximum
        {
            get { return (double)GetValue(MaximumProperty); }
            set { SetValue(MaximumProperty, value); }
        }

        public int MaximumDecimalDigits
        {
            get { return (int)GetValue(MaximumDecimalDigitsProperty); }
            set { SetValue(MaximumDecimalDigitsProperty, value); }
        }

        /// <summary>
        /// Where the spin buttons sit. Both (one on each side of the value) is the only layout here.
        /// </summary>
        public SpinButtonAlignment SpinButtonAlignment
        {
            get { return (SpinButtonAlignment)GetValue(SpinButtonAlignmentProperty); }
            set { SetValue(SpinButtonAlignmentProperty, value); }
        }

        double Coerce(double value)
        {
            if (double.IsNaN(value))
            {
                value = 0;
            }
            value = Math.Max(Minimum, Math.Min(Maximum, value));
            int digits = Math.Max(0, Math.Min(15, MaximumDecimalDigits));
            return Math.Round(value, digits, MidpointRounding.AwayFromZero);
        }

        void Recoerce()
        {
            Value = Coerce(Value);
            ShowValue(true);
        }

        void OnEntryTextChanged(object sender, TextChangedEventArgs e)
        {
            if (double.TryParse(e.NewTextValue, NumberStyles.Float, CultureInfo.CurrentCulture, out double typed))
            {
                Value = typed;
            }
        }

        void ShowValue(bool always)
        {
            // While the user types, the Entry keeps its text if it already reads as the value.
            if (!always && double.TryParse(_entry.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out double shown) && shown == Value)
            {
                return;
            }
            int digits = Math.Max(0, Math.Min(15, MaximumDecimalDigits));
            _entry.Text = Value.ToString("F" + digits, CultureInfo.CurrentCulture);
        }
    }

    /// <summary>
    /// Where the spin buttons of SfNumericUpDown sit.
    /// </summary>
    public enum SpinButtonAlignment
    {
        Both
    }
}
