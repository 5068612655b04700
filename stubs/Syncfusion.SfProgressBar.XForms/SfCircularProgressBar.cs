// Stand-in for the Syncfusion SfCircularProgressBar control (Syncfusion.SfProgressBar.XForms), which the registry does not serve.
using System;
using Xamarin.Forms;

namespace Syncfusion.XForms.ProgressBar
{
    /// <summary>
    /// A progress ring shown as its Content (a host ContentView) and, while ShowProgressValue is
    /// true, a plain Label with the progress as a whole percentage of Maximum (clamped to 0-100).
    /// No ring is drawn; ProgressColor is kept and given to the percentage Label.
    /// </summary>
    [ContentProperty(nameof(Content))]
    public class SfCircularProgressBar : Grid
    {
        public static readonly BindableProperty ProgressProperty =
            BindableProperty.Create(nameof(Progress), typeof(double), typeof(SfCircularProgressBar), 0d,
                propertyChanged: (bindable, oldValue, newValue) => ((SfCircularProgressBar)bindable).UpdateProgressLabel());

        public static readonly BindableProperty MaximumProperty =
            BindableProperty.Create(nameof(Maximum), typeof(double), typeof(SfCircularProgressBar), 100d,
                propertyChanged: (bindable, oldValue, newValue) => ((SfCircularProgressBar)bindable).UpdateProgressLabel());

        public static readonly BindableProperty AnimationDurationProperty =
            BindableProperty.Create(nameof(AnimationDuration), typeof(double), typeof(SfCircularProgressBar), 1500d);

        public static readonly BindableProperty ShowProgressValueProperty =
            BindableProperty.Create(nameof(ShowProgressValue), typeof(bool), typeof(SfCircularProgressBar), true,
                propertyChanged: (bindable, oldValue, newValue) => ((SfCircularProgressBar)bindable).UpdateProgressLabel());

        public static readonly BindableProperty ProgressColorProperty =
            BindableProperty.Create(nameof(ProgressColor), typeof(Color), typeof(SfCircularProgressBar), Color.Default,
                propertyChanged: (bindable, oldValue, newValue) => ((SfCircularProgressBar)bindable).UpdateProgressLabel());

        public static readonly BindableProperty ContentProperty =
            BindableProperty.Create(nameof(Content), typeof(View), typeof(SfCircularProgressBar), null,
                propertyChanged: (bindable, oldValue, newValue) => ((SfCircularProgressBar)bindable)._contentHost.Content = (View)newValue);

        readonly ContentView _contentHost;
        readonly Label _progressLabel;

        public SfCircularProgressBar()
        {
            _contentHost = new ContentView();
            _progressLabel = new Label
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            Children.Add(_contentHost);
            Children.Add(_progressLabel);
            UpdateProgressLabel();
        }

        public double Progress
        {
            get { return (double)GetValue(ProgressProperty); }
            set { SetValue(ProgressProperty, value); }
        }

        public double Maximum
        {
            get { return (double)GetValue(MaximumProperty); }
            set { SetValue(MaximumProperty, value); }
        }

        /// <summary>
        /// The length of the progress animation in milliseconds. Nothing is animated here.
        /// </summary>
        public double AnimationDuration
        {
            get { return (double)GetValue(AnimationDurationProperty); }
            set { SetValue(AnimationDurationProperty, value); }
        }

        public bool ShowProgressValue
        {
            get { return (bool)GetValue(ShowProgressValueProperty); }
            set { SetValue(ShowProgressValueProperty, value); }
        }

        public Color ProgressColor
        {
            get { return (Color)GetValue(ProgressColorProperty); }
            set { SetValue(ProgressColorProperty, value); }
        }

        public View Content
        {
            get { return (View)GetValue(ContentProperty); }
            set { SetValue(ContentProperty, value); }
        }

        void UpdateProgressLabel()
        {
            // This stub has no Minimum, so the percentage is Progress over Maximum counted from
            // zero, unlike the Syncfusion progress bars, which also take a Minimum.
            double percent = Maximum > 0 ? Progress / Maximum * 100 : 0;
            percent = Math.Max(0, Math.Min(100, percent));
            _progressLabel.Text = Math.Round(percent).ToString("0") + "%";
            _progressLabel.TextColor = ProgressColor;
            _progressLabel.IsVisible = ShowProgressValue;
        }
    }
}
