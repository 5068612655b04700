// Stand-in for Xamarin.CommunityToolkit.UI.Views.Expander (Xamarin.CommunityToolkit), which the registry does not serve.
using System;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.UI.Views
{
    public enum ExpandState
    {
        Expanding,
        Expanded,
        Collapsing,
        Collapsed,
    }

    /// <summary>
    /// A header that is always shown and a content shown only while IsExpanded. Tapping the header
    /// (a TapGestureRecognizer is added to it) toggles IsExpanded and then raises Tapped. Header and
    /// content are direct children of the expander, so their Parent is the expander. A content made
    /// from ContentTemplate is created on the first expand. There is no animation: State goes
    /// straight to Expanded or Collapsed.
    /// </summary>
    [ContentProperty(nameof(Content))]
    public class Expander : StackLayout
    {
        public static readonly BindableProperty HeaderProperty =
            BindableProperty.Create(nameof(Header), typeof(View), typeof(Expander), null,
                propertyChanged: (b, o, n) => ((Expander)b).OnHeaderChanged((View)o, (View)n));

        public static readonly BindableProperty ContentProperty =
            BindableProperty.Create(nameof(Content), typeof(View), typeof(Expander), null,
                propertyChanged: (b, o, n) => ((Expander)b).OnContentChanged((View)o));

        public static readonly BindableProperty ContentTemplateProperty =
            BindableProperty.Create(nameof(ContentTemplate), typeof(DataTemplate), typeof(Expander), null,
                propertyChanged: (b, o, n) => ((Expander)b).ShowOrHideContent());

        public static readonly BindableProperty IsExpandedProperty =
            BindableProperty.Create(nameof(IsExpanded), typeof(bool), typeof(Expander), false, BindingMode.TwoWay,
                propertyChanged: (b, o, n) => ((Expander)b).OnIsExpandedChanged());

        private readonly TapGestureRecognizer headerTap = new TapGestureRecognizer();
        private ExpandState state = ExpandState.Collapsed;

        public Expander()
        {
            Spacing = 0;
            headerTap.Tapped += OnHeaderTapped;
        }

        public event EventHandler Tapped;

        public View Header
        {
            get => (View)GetValue(HeaderProperty);
            set => SetValue(HeaderProperty, value);
        }

        public View Content
        {
            get => (View)GetValue(ContentProperty);
            set => SetValue(ContentProperty, value);
        }

        public DataTemplate ContentTemplate
        {
            get => (DataTemplate)GetValue(ContentTemplateProperty);
            set => SetValue(ContentTemplateProperty, value);
        }

        public bool IsExpanded
        {
            get => (bool)GetValue(IsExpandedProperty);
            set => SetValue(IsExpandedProperty, value);
        }

        public ExpandState State
        {
            get => state;
            private set
            {
                if (state != value)
                {
                    state = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>Measures and lays out the expander again after its content changed size.</summary>
        public void ForceUpdateSize()
        {
            InvalidateLayout();
        }

        private void OnHeaderTapped(object sender, EventArgs e)
        {
            if (!IsEnabled)
            {
                return;
            }

            IsExpanded = !IsExpanded;
            Tapped?.Invoke(this, EventArgs.Empty);
        }

        private void OnHeaderChanged(View oldHeader, View newHeader)
        {
            if (oldHeader != null)
            {
                oldHeader.GestureRecognizers.Remove(headerTap);
                Children.Remove(oldHeader);
            }

            if (newHeader != null)
            {
                newHeader.GestureRecognizers.Add(headerTap);
                Children.Insert(0, newHeader);
            }
        }

        private void OnContentChanged(View oldContent)
        {
            if (oldContent != null)
            {
                Children.Remove(oldContent);
            }
            ShowOrHideContent();
        }

        private void OnIsExpandedChanged()
        {
            State = IsExpanded ? ExpandState.Expanding : ExpandState.Collapsing;
            ShowOrHideContent();
            State = IsExpanded ? ExpandState.Expanded : ExpandState.Collapsed;
        }

        private void ShowOrHideContent()
        {
            if (IsExpanded && Content == null && ContentTemplate != null)
            {
                // Setting Content comes back here through OnContentChanged.
                Content = ContentTemplate.CreateContent() as View;
                return;
            }

            var content = Content;
            if (content == null)
            {
                return;
            }

            if (IsExpanded && !Children.Contains(content))
            {
                Children.Add(content);
            }
            else if (!IsExpanded && Children.Contains(content))
            {
                Children.Remove(content);
            }
        }
    }
}
