// Stand-in for the Syncfusion SfBadgeView control (Syncfusion.SfBadgeView.XForms), which the registry does not serve.
using Xamarin.Forms;

namespace Syncfusion.XForms.BadgeView
{
    /// <summary>
    /// A ContentView that shows BadgeText in a plain Label over its Content, at the corner that
    /// BadgeSettings.BadgePosition names, moved by BadgeSettings.Offset. The Label is hidden while
    /// BadgeText is empty. The Content and the badge Label are laid out by the view's
    /// ControlTemplate: a Grid holding a ContentPresenter and the Label.
    /// </summary>
    public class SfBadgeView : ContentView
    {
        public static readonly BindableProperty BadgeTextProperty =
            BindableProperty.Create(nameof(BadgeText), typeof(string), typeof(SfBadgeView), string.Empty,
                propertyChanged: (bindable, oldValue, newValue) => ((SfBadgeView)bindable).UpdateBadge());

        public static readonly BindableProperty BadgeSettingsProperty =
            BindableProperty.Create(nameof(BadgeSettings), typeof(BadgeSetting), typeof(SfBadgeView), null,
                propertyChanged: (bindable, oldValue, newValue) => ((SfBadgeView)bindable).OnBadgeSettingsChanged((BadgeSetting)oldValue, (BadgeSetting)newValue));

        readonly Label _badgeLabel;

        public SfBadgeView()
        {
            _badgeLabel = new Label
            {
                FontSize = 10,
                TextColor = Color.White,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                InputTransparent = true
            };
            ControlTemplate = new ControlTemplate(() => new Grid { Children = { new ContentPresenter(), _badgeLabel } });
            UpdateBadge();
        }

        public string BadgeText
        {
            get { return (string)GetValue(BadgeTextProperty); }
            set { SetValue(BadgeTextProperty, value); }
        }

        public BadgeSetting BadgeSettings
        {
            get { return (BadgeSetting)GetValue(BadgeSettingsProperty); }
            set { SetValue(BadgeSettingsProperty, value); }
        }

        void OnBadgeSettingsChanged(BadgeSetting oldValue, BadgeSetting newValue)
        {
            if (oldValue != null)
            {
                oldValue.PropertyChanged -= OnBadgeSettingPropertyChanged;
            }
            if (newValue != null)
            {
                newValue.PropertyChanged += OnBadgeSettingPropertyChanged;
            }
            UpdateBadge();
        }

        void OnBadgeSettingPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            UpdateBadge();
        }

        void UpdateBadge()
        {
            BadgeSetting settings = BadgeSettings;
            BadgePosition position = settings?.BadgePosition ?? BadgePosition.TopRight;
            Point offset = settings?.Offset ?? Point.Zero;

            _badgeLabel.Text = BadgeText;
            _badgeLabel.IsVisible = !string.IsNullOrEmpty(BadgeText);
            _badgeLabel.BackgroundColor = BadgeColor(settings?.BadgeType ?? BadgeType.None);
            bool left = position == BadgePosition.TopLeft || position == BadgePosition.BottomLeft;
            bool top = position == BadgePosition.TopLeft || position == BadgePosition.TopRight;
            _badgeLabel.HorizontalOptions = left ? LayoutOptions.Start : LayoutOptions.End;
            _badgeLabel.VerticalOptions = top ? LayoutOptions.Start : LayoutOptions.End;
            _badgeLabel.TranslationX = offset.X;
            _badgeLabel.TranslationY = offset.Y;
        }

        static Color BadgeColor(BadgeType badgeType)
        {
            switch (badgeType)
            {
                case BadgeType.Warning:
                    return Color.Orange;
                default:
                    return Color.Transparent;
            }
        }
    }

    /// <summary>
    /// The look and place of a badge.
    /// </summary>
    public class BadgeSetting : BindableObject
    {
        public static readonly BindableProperty BadgeTypeProperty =
            BindableProperty.Create(nameof(BadgeType), typeof(BadgeType), typeof(BadgeSetting), BadgeType.None);

        public static readonly BindableProperty BadgePositionProperty =
            BindableProperty.Create(nameof(BadgePosition), typeof(BadgePosition), typeof(BadgeSetting), BadgePosition.TopRight);

        public static readonly BindableProperty OffsetProperty =
            BindableProperty.Create(nameof(Offset), typeof(Point), typeof(BadgeSetting), Point.Zero);

        public BadgeType BadgeType
        {
            get { return (BadgeType)GetValue(BadgeTypeProperty); }
            set { SetValue(BadgeTypeProperty, value); }
        }

        public BadgePosition BadgePosition
        {
            get { return (BadgePosition)GetValue(BadgePositionProperty); }
            set { SetValue(BadgePositionProperty, value); }
        }

        public Point Offset
        {
            get { return (Point)GetValue(OffsetProperty); }
            set { SetValue(OffsetProperty, value); }
        }
    }

    /// <summary>
    /// The badge's colour scheme: None has no background of its own, Warning is orange.
    /// </summary>
    public enum BadgeType
    {
        None,
        Warning
    }

    /// <summary>
    /// The corner of the content at which the badge sits.
    /// </summary>
    public enum BadgePosition
    {
        TopLeft,
        TopRight,
        BottomLeft
    }
}
