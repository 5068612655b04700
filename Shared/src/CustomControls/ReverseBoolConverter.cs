using System;
using System.Globalization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.CustomControls
{
    /// <summary>
    /// Turns true into false and false into true, both ways. It is also a markup extension, so XAML
    /// can use it inline as {customcontrols:ReverseBoolConverter}. A value that is not a bool gives
    /// false's opposite, true.
    /// </summary>
    public class ReverseBoolConverter : IValueConverter, IMarkupExtension
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(value is bool boolValue && boolValue);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(value is bool boolValue && boolValue);
        }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
