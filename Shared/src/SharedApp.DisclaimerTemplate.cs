/*
 * Builds a control template that wraps whatever page content it is applied to and places a small
 * grey disclaimer bar beneath it. The disclaimer is one label whose formatted text joins a plain
 * sentence with an underlined, tappable span. Tapping that span passes a web address to the
 * class's TapGestureRecognizer_Tapped handler.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SharedApp : Application
    {
        ControlTemplate CreateDisclaimerTemplate()
        {
            // The factory delegate runs each time the template is applied, so every page gets its
            // own span, gesture recognizer and layout objects instead of sharing one set.
            return new ControlTemplate(() =>
            {
                var websiteLink = new Span
                {
                    Text = "Official Disney Website.",
                    TextColor = Color.Blue,
                    TextDecorations = TextDecorations.Underline
                };
                // The address is carried as CommandParameter on the recognizer, not on the span
                // itself.
                var websiteTap = new TapGestureRecognizer
                {
                    CommandParameter = "https://disneyworld.disney.go.com"
                };
                websiteTap.Tapped += TapGestureRecognizer_Tapped;
                websiteLink.GestureRecognizers.Add(websiteTap);

                var disclaimerText = new FormattedString();
                disclaimerText.Spans.Add(new Span
                {
                    Text = "Countdown To The Mouse App is not affiliated with, endorsed by, or in any other way associated with The Walt Disney Company. For Official Disney information, please visit the "
                });
                disclaimerText.Spans.Add(websiteLink);

                return new StackLayout
                {
                    Children =
                    {
                        new ContentPresenter
                        {
                            // FillAndExpand gives the page content all the spare height, which
                            // keeps the disclaimer bar pinned to the bottom of the screen.
                            VerticalOptions = LayoutOptions.FillAndExpand
                        },
                        new StackLayout
                        {
                            Padding = new Thickness(2),
                            BackgroundColor = Color.LightGray,
                            Children =
                            {
                                new Label
                                {
                                    FontSize = 8,
                                    FormattedText = disclaimerText
                                }
                            }
                        }
                    }
                };
            });
        }
    }
}
