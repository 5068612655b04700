// Stand-in for the Syncfusion SfSwitch control (Syncfusion.Buttons.XForms), which the registry does not serve.
using System;
using Xamarin.Forms;

namespace Syncfusion.XForms.Buttons
{
    /// <summary>
    /// An on/off switch shown as a plain Xamarin.Forms Switch. IsOn is two-way bindable; every
    /// change of IsOn (by a toggle or by code) raises StateChanged.
    /// </summary>
    public class SfSwitch : ContentView
    {
        public static readonly BindableProperty IsOnProperty =
            BindableProperty.Create(nameof(IsOn), typeof(bool), typeof(SfSwitch), false, BindingMode.TwoWay);

        readonly Switch _switch;

        public SfSwitch()
        {
            _switch = new Switch();
            _switch.Toggled += (sender, e) => IsOn = e.Value;
            Content = _switch;
        }

        public event EventHandler<SwitchStateChangedEventArgs> StateChanged;

        public bool IsOn
        {
            get { return (bool)GetValue(IsOnProperty); }
            set { SetValue(IsOnProperty, value); }
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            // The base call runs first so that a two-way binding has updated its source before
            // the handlers of StateChanged run.
            base.OnPropertyChanged(propertyName);
            if (propertyName == IsOnProperty.PropertyName)
            {
                _switch.IsToggled = IsOn;
                StateChanged?.Invoke(this, new SwitchStateChangedEventArgs());
            }
        }
    }

    /// <summary>
    /// Arguments of SfSwitch.StateChanged. The handler reads nothing from them.
    /// </summary>
    public class SwitchStateChangedEventArgs : EventArgs
    {
    }
}
