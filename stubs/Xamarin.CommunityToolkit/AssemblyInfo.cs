// Stand-in for the XAML namespace mapping of Xamarin.CommunityToolkit, which the registry does not serve.
using Xamarin.Forms;

[assembly: XmlnsDefinition("http://xamarin.com/schemas/2020/toolkit", "Xamarin.CommunityToolkit.UI.Views")]
