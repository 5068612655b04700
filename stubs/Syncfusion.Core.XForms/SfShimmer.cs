// Stand-in for the Syncfusion SfShimmer control (Syncfusion.Core.XForms), which the registry does not serve.
using Xamarin.Forms;

namespace Syncfusion.XForms.Shimmer
{
    /// <summary>
    /// Shows CustomView (the loading placeholder) while IsActive is true, and Content otherwise.
    /// Both views stay children, each in a host ContentView of its own, so both inherit the
    /// BindingContext; only the host of the view being shown is visible.
    /// </summary>
    [ContentProperty(nameof(Content))]
    public class SfShimmer : Grid
    {
        public static readonly BindableProperty IsActiveProperty =
            BindableProperty.Create(nameof(IsActive), typeof(bool), typeof(SfShimmer), true,
                propertyChanged: (bindable, oldValue, newValue) => ((SfShimmer)bindable).UpdateVisibleView());

        public static readonly BindableProperty AnimationDurationProperty =
            BindableProperty.Create(nameof(AnimationDuration), typeof(double), typeof(SfShimmer), 1000d);

        public static readonly BindableProperty ContentProperty =
            BindableProperty.Create(nameof(Content), typeof(View), typeof(SfShimmer), null,
                propertyChanged: (bindable, oldValue, newValue) => ((SfShimmer)bindable)._contentHost.Content = (View)newValue);

        public static readonly BindableProperty CustomViewProperty =
            BindableProperty.Create(nameof(CustomView), typeof(View), typeof(SfShimmer), null,
                propertyChanged: (bindable, oldValue, newValue) => ((SfShimmer)bindable)._customViewHost.Content = (View)newValue);

        readonly ContentView _contentHost;
        readonly ContentView _customViewHost;

        public SfShimmer()
        {
            _contentHost = new ContentView();
            _customViewHost = new ContentView();
            Children.Add(_contentHost);
            Children.Add(_customViewHost);
            UpdateVisibleView();
        }

        public bool IsActive
        {
            get { return (bool)GetValue(IsActiveProperty); }
            set { SetValue(IsActiveProperty, value); }
        }

        /// <summary>
        /// The length of one shimmer sweep in milliseconds. Nothing is animated here.
        /// </summary>
        public double AnimationDuration
        {
            get { return (double)GetValue(AnimationDurationProperty); }
            set { SetValue(AnimationDurationProperty, value); }
        }

        public View Content
        {
            get { return (View)GetValue(ContentProperty); }
            set { SetValue(ContentProperty, value); }
        }

        public View CustomView
        {
            get { return (View)GetValue(CustomViewProperty); }
            set { SetValue(CustomViewProperty, value); }
        }

        void UpdateVisibleView()
        {
            _customViewHost.IsVisible = IsActive;
            _contentHost.IsVisible = !IsActive;
        }
    }

    /// <summary>
    /// One grey placeholder bar of a shimmer's CustomView.
    /// </summary>
    public class ShimmerView : BoxView
    {
        public ShimmerView()
        {
            Color = Color.LightGray;
        }
    }
}
