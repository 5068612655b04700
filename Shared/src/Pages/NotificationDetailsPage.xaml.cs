/*
 * Shows one notification's details, either as a live web page or as offline HTML built on the
 * device. The constructor settles which notification model to show and binds it to the page. Each
 * time the page appears, OnAppearing chooses between the online resource URL and the offline HTML,
 * based on connectivity and, on cellular, the user's answer to a pop-up. When the page was opened
 * from a push notification, it also inserts parent pages beneath itself once, so that back
 * navigation has somewhere to go. Web view navigations are filtered so that outside links open in
 * the system browser.
 */
using Shared.CustomControls;
using Shared.Enums;
using Shared.FrameworkOverrides;
using Shared.Interfaces;
using Shared.Models;
using Shared.Pages.MainPage;
using Shared.PopUpServiceFolder;
using Shared.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Plugin.FirebasePushNotification;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace Shared.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NotificationDetailsPage : ContentPage
    {
        public string _indent = "     ";
        public NotificationDetailsModel _notificationDetail;

        /// <summary>
        /// Set by the constructor and read in OnAppearing, which clears it after building the back
        /// stack so that later appearances don't insert the parent pages again.
        /// </summary>
        public bool _cameFromNotification = false;

        public NotificationDetailsPage(NotificationDetailsModel notificationDetail, string renderNotificationName = null,bool comingFromNotification = false, bool showContentIfNotPaid = true)
        {
            InitializeComponent();

            // An explicit model takes priority. Otherwise the model is looked up by render name,
            // and if that finds nothing, the first result of the unnamed lookup is used and the
            // missed name is logged to analytics.
            if (notificationDetail != null)
            {
                _notificationDetail = notificationDetail;
            }
            else
            {
                _notificationDetail = NotificationAppService.GetNotificationDetails(renderNotificationName, false).FirstOrDefault();
                if (_notificationDetail == null)
                {
                    _notificationDetail = NotificationAppService.GetNotificationDetails(null, true).FirstOrDefault();
                    var diags = new Dictionary<string, string>{{"_cameFromNotification", _cameFromNotification.ToString()}, {"renderNotificationName", renderNotificationName}};
                    Analytics.TrackEvent("NotificationDetailsPage NULL 49", diags);
                }
            }
            _cameFromNotification = comingFromNotification;

            // XAML bindings on the page read from the chosen model.
            BindingContext = _notificationDetail;

        }

        

        protected override async void OnAppearing()
        {
            // An empty URL means the offline HTML is shown. The URL is only filled when a resource
            // URL exists, internet is reachable, and either Wi-Fi is available or the user accepts
            // the data-charge prompt.
            string notificationUrl = string.Empty;
            if (!string.IsNullOrWhiteSpace(_notificationDetail.PlanningResourceUrl) && Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                // Any Wi-Fi profile skips the prompt, even if cellular is also active.
                if (Connectivity.ConnectionProfiles.Contains(ConnectionProfile.WiFi))
                {
                    notificationUrl = _notificationDetail.PlanningResourceUrl;
                }
                else if(await PopUpService.OkCancelRemember((AbsoluteLayout) Content, PopUpTypeEnum.OkCancelRememberDataCharges, "Cellular Data", "When using a cellular data connection data charges may apply through your data service provider.\n\nContinue with...", "Enhanced Online Content\ndata charges may apply", "Offline Content", StackOrientation.Vertical))
                {

                    // The pop-up returning true means the user picked online content. False leaves
                    // the URL empty, so the offline path below runs.
                    notificationUrl = _notificationDetail.PlanningResourceUrl;
                }
                    
            }
            
            if (string.IsNullOrWhiteSpace(notificationUrl))
            {
                // A resource URL exists but was not used, because there was no internet or the
                // user declined, so the not-connected label is shown above the offline content.
                if (!string.IsNullOrWhiteSpace(_notificationDetail.PlanningResourceUrl))
                {
                    lblNotConnected.IsVisible = true;
                }
                NotificationDetailWebView.VerticalOptions = LayoutOptions.FillAndExpand;
                NotificationDetailWebView.HorizontalOptions = LayoutOptions.FillAndExpand;
                NotificationDetailWebView.Source = GenerateHtmlSource(_notificationDetail.NotificationDetailsHtml);
            }
            else
            {
                // On iOS the resource is opened outside the app, and the web view keeps whatever
                // source it already had.
                if (Device.RuntimePlatform == Device.iOS)
                {
                    await Launcher.OpenAsync(new Uri(_notificationDetail.PlanningResourceUrl));
                }
                else
                {
                    string currentUrl = "";
                    if (NotificationDetailWebView.Source != null)
                    {
                        // When the current source is offline HTML, the as-cast yields null, which
                        // never equals the URL, so the remote page is loaded.
                        currentUrl = (NotificationDetailWebView.Source as UrlWebViewSource)?.Url;
                    }

                    // This skips reloading when the web view's source already points at this URL,
                    // for example when the page appears again.
                    if (currentUrl != notificationUrl)
                    {
                        // Padding and margin are cleared so that the remote page fills the screen
                        // edge to edge.
                        Padding = 0;
                        NotificationDetailWebView.Margin = 0;
                        NotificationDetailWebView.Source = new UrlWebViewSource
                            {Url = notificationUrl};
                    }
                }
            }
            headerLabel.Text = _notificationDetail.Name;
            Title = _notificationDetail.Name;

            if (_cameFromNotification)
            {
                // The unlock notification gets the photo grid as its parent page. Every other
                // notification gets the tabbed details page.
                if (_notificationDetail.NameId == "UnlockSlideshowAndPhotos")
                {
                    new NavigationDispatcher(Navigation).InsertPageBefore(
                        new PhotoGridPage(""), this);
                }
                else
                {
                    new NavigationDispatcher(Navigation).InsertPageBefore(
                        new DetailsListTabbedPage(2, ""), this);
                }

                // If the bottom of the stack is not the flyout detail page, a MainPageFlyout is
                // inserted beneath it so the main page becomes the root. An empty stack is only
                // logged.
                if (Navigation.NavigationStack.FirstOrDefault() != null)
                {
                    if (Navigation.NavigationStack.First().GetType() != typeof(MainPageFlyoutDetail))
                        new NavigationDispatcher(Navigation).InsertPageBefore(new MainPageFlyout(""), Navigation.NavigationStack.First());
                }
                else
                {
                    var diags = new Dictionary<string, string>{{"_cameFromNotification", _cameFromNotification.ToString()}, {"_notificationDetail.NameId", _notificationDetail.NameId}};
                    Analytics.TrackEvent("NotificationDetailsPage NULL 143", diags);
                }

                _cameFromNotification = false;
            }


            // Product details are fetched on every appearance, after the content has already been
            // set up.
            PurchaseService purchaseService = new PurchaseService();
            await purchaseService.GetProductDetails();

        }


        public void Help_Tapped(object sender, EventArgs e)
        {
            var btn = (ImageButton)sender;
            // The button's CommandParameter is the help key. If no help entry is found, no alert
            // is shown.
            var helpDetail = HelpModel.GetHelpDetails(btn.CommandParameter.ToString());
            if (helpDetail != null)
            {
                DisplayAlert(helpDetail.Title, helpDetail.Message, helpDetail.Cancel);
            }
        }

        private void NotificationDetailWebView_Navigating(object sender, WebNavigatingEventArgs e)
        {
            // The page's own site, the app bundle and the blog host keep loading inside the web
            // view. Every other URL is intercepted.
            if (!e.Url.StartsWith("https://www.reminder-site.example") &&
                !e.Url.Contains("DisneyCountdown.iOS.app") && !e.Url.Contains("social-blog.wix.com"))
            {
                try
                {
                    // Blank pages and ad or tracking hosts are cancelled silently. Other URLs are
                    // handed to the system browser and cancelled in the web view. A malformed URL
                    // makes the Uri constructor throw, and that error is reported.
                    if (e.Url.StartsWith("about:blank") || e.Url.StartsWith("https://ding.wix.com") || e.Url.Contains("google") || e.Url.Contains("adsense"))
                    {
                        e.Cancel = true;
                    }
                    else
                    {
                        Launcher.OpenAsync(new Uri(e.Url));
                        e.Cancel = true;
                    }
                }
                catch (Exception ex)
                {
                    Crashes.TrackError(ex);
                }

            }

        }

        protected override bool OnBackButtonPressed()
        {
            // The hardware back button first walks back through the web view's history, and only
            // leaves the page when no history remains.
            if (NotificationDetailWebView.CanGoBack)
            {
                NotificationDetailWebView.GoBack();
                return true;
            }

            return base.OnBackButtonPressed();
        }




        public HtmlWebViewSource GenerateHtmlSource(string notificationDetailsHtml)
        {
            // Empty or whitespace HTML is replaced with a fallback message.
            if (string.IsNullOrWhiteSpace(notificationDetailsHtml))
            {
                notificationDetailsHtml = "<h3>Sorry, there is no offline content for this notification.";
            }

            var htmlSource = new HtmlWebViewSource();
            // The platform-supplied base URL lets the relative default.css and default.js links
            // resolve.
            htmlSource.BaseUrl = DependencyService.Get<IBaseUrl>().Get();

            // The header shows the last-updated stamp and text-size buttons that call resizeText
            // from default.js. The notification HTML is then inserted as raw markup, followed by
            // the scroll hint and the disclaimer, which is empty when suppressed.
            htmlSource.Html = $@"
<!DOCTYPE HTML PUBLIC '-//W3C//DTD HTML 4.0 Transitional//EN'>
<html>
<head>
<link rel=""stylesheet"" href=""default.css"">
<script src='default.js'></script>
</head>
<body id='body' onload='init()' onscroll ='fadeOutScrollDownForMore()'>

<div id='notificationDetailsHeader'>

    <div id='lastAccurate'>Last Updated {_notificationDetail.NotificationDetailsLastUpdated}
    </div>

    <div id='resizeTextButtons'>
    <button id='plustext' alt='Increase text size' onclick='resizeText(1)'>+</button>
    <button id='minustext' alt='Decrease text size' onclick='resizeText(-1)'>-</button>
    </div>
<div id='spaceBelowHeader'></div>
</div>
{notificationDetailsHtml}<div id='scrollDownForMore'>Scroll down for more!</div>{GetDisclamer()}</body></html>";

            return htmlSource;
        }

        public HtmlWebViewSource GenerateOffLineHtmlSource()
        {
            // This builds the same page shell as GenerateHtmlSource but with an empty header, and
            // it always shows the fallback message.
            var notificationDetailsHtml = "<h3>Sorry, there is no offline content for this notification.";





            var htmlSource = new HtmlWebViewSource();
            htmlSource.BaseUrl = DependencyService.Get<IBaseUrl>().Get();

            htmlSource.Html = $@"
<!DOCTYPE HTML PUBLIC '-//W3C//DTD HTML 4.0 Transitional//EN'>
<html>
<head>
<link rel=""stylesheet"" href=""default.css"">
<script src='default.js'></script>
</head>
<body id='body' onload='init()' onscroll ='fadeOutScrollDownForMore()'>

<div id='notificationDetailsHeader'>

</div>
{notificationDetailsHtml}<div id='scrollDownForMore'>Scroll down for more!</div>{GetDisclamer()}</body></html>";

            return htmlSource;
        }

        public string GetDisclamer()
        {
            // These two notification ids suppress the disclaimer. So does any app other than
            // CountdownToTheMouse.
            var disclamerList = new List<string> {"ExciteYourGoingToDisney", "ExciteOnlyOneDayLeft" };

            if (disclamerList.Contains(_notificationDetail.NameId) || AppSettings.CurrentAppNameEnum != AppNameEnum.CountdownToTheMouse)
            {
                return string.Empty;
            }

            return @"
<p id='disclamer'>
Countdown To The Mouse App is not affiliated with, endorsed by, or in any other way associated with The Walt Disney Company. 
For Official Disney information, please visit the <a href='https://disneyworld.disney.go.com'>Official Disney Website</a>.
</p>";
        }

        private void myBackButton_Clicked(object sender, EventArgs e)
        {
            // This calls the base back handler rather than the override, so web view history is
            // bypassed and the page is popped with animation.
            Device.BeginInvokeOnMainThread(async () =>
            {
                base.OnBackButtonPressed();
                await new NavigationDispatcher(Navigation).PopAsync(true);
            });
        }
    }
}
