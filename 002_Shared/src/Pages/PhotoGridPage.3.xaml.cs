using Shared.CustomControls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PhotoGridPage : BackOverrideContentPage
    {
        public PhotoGridPage()
        {
            InitializeComponent();

            this.SetValue(TitleProperty, "Select Image");
            this.SetValue(EnableBackButtonOverrideProperty, true);
            // The navigation bar is hidden because the XAML draws its own header and back button.
            this.SetValue(NavigationPage.HasNavigationBarProperty, false);
        }
    }
}
