// Stand-in for the Syncfusion SfNavigationDrawer control (Syncfusion.SfNavigationDrawer.XForms), which the registry does not serve.
using Xamarin.Forms;

namespace Syncfusion.SfNavigationDrawer.XForms
{
    /// <summary>
    /// A side drawer over the main view. The main view (ContentView) is always shown; the drawer,
    /// a StackLayout of DrawerWidth holding DrawerHeaderView above DrawerContentView, is shown over
    /// it at the left edge only while IsOpen is true. ToggleDrawer flips IsOpen. All the views stay
    /// children so that they inherit the BindingContext.
    /// </summary>
    [ContentProperty(nameof(ContentView))]
    public class SfNavigationDrawer : Grid
    {
        public static readonly BindableProperty ContentViewProperty =
            BindableProperty.Create(nameof(ContentView), typeof(View), typeof(SfNavigationDrawer), null,
                propertyChanged: (bindable, oldValue, newValue) => ((SfNavigationDrawer)bindable)._mainHost.Content = (View)newValue);

        public static readonly BindableProperty DrawerHeaderViewProperty =
            BindableProperty.Create(nameof(DrawerHeaderView), typeof(View), typeof(SfNavigationDrawer), null,
                propertyChanged: (bindable, oldValue, newValue) => ((SfNavigationDrawer)bindable)._headerHost.Content = (View)newValue);

        public static readonly BindableProperty DrawerContentViewProperty =
            BindableProperty.Create(nameof(DrawerContentView), typeof(View), typeof(SfNavigationDrawer), null,
                propertyChanged: (bindable, oldValue, newValue) => ((SfNavigationDrawer)bindable)._drawerContentHost.Content = (View)newValue);

        public static readonly BindableProperty DrawerWidthProperty =
            BindableProperty.Create(nameof(DrawerWidth), typeof(double), typeof(SfNavigationDrawer), 200d,
                propertyChanged: (bindable, oldValue, newValue) => ((SfNavigationDrawer)bindable)._drawer.WidthRequest = (double)newValue);

        public static readonly BindableProperty IsOpenProperty =
            BindableProperty.Create(nameof(IsOpen), typeof(bool), typeof(SfNavigationDrawer), false, BindingMode.TwoWay,
                propertyChanged: (bindable, oldValue, newValue) => ((SfNavigationDrawer)bindable)._drawer.IsVisible = (bool)newValue);

        readonly Xamarin.Forms.ContentView _mainHost;
        readonly Xamarin.Forms.ContentView _headerHost;
        readonly Xamarin.Forms.ContentView _drawerContentHost;
        readonly StackLayout _drawer;

        public SfNavigationDrawer()
        {
            _mainHost = new Xamarin.Forms.ContentView();
            _headerHost = new Xamarin.Forms.ContentView();
            _drawerContentHost = new Xamarin.Forms.ContentView { VerticalOptions = LayoutOptions.FillAndExpand };
            _drawer = new StackLayout
            {
                Spacing = 0,
                HorizontalOptions = LayoutOptions.Start,
                BackgroundColor = Color.White,
                WidthRequest = DrawerWidth,
                IsVisible = IsOpen,
                Children = { _headerHost, _drawerContentHost }
            };
            Children.Add(_mainHost);
            Children.Add(_drawer);
        }

        public View ContentView
        {
            get { return (View)GetValue(ContentViewProperty); }
            set { SetValue(ContentViewProperty, value); }
        }

        public View DrawerHeaderView
        {
            get { return (View)GetValue(DrawerHeaderViewProperty); }
            set { SetValue(DrawerHeaderViewProperty, value); }
        }

        public View DrawerContentView
        {
            get { return (View)GetValue(DrawerContentViewProperty); }
            set { SetValue(DrawerContentViewProperty, value); }
        }

        public double DrawerWidth
        {
            get { return (double)GetValue(DrawerWidthProperty); }
            set { SetValue(DrawerWidthProperty, value); }
        }

        public bool IsOpen
        {
            get { return (bool)GetValue(IsOpenProperty); }
            set { SetValue(IsOpenProperty, value); }
        }

        /// <summary>
        /// Opens the drawer when it is closed and closes it when it is open.
        /// </summary>
        public void ToggleDrawer()
        {
            IsOpen = !IsOpen;
        }
    }
}
