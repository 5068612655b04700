// Stand-in for the namespaces Xamarin.CommunityToolkit and Xamarin.CommunityToolkit.Extensions (Xamarin.CommunityToolkit), which the registry does not serve; the project only imports them.
namespace Xamarin.CommunityToolkit
{
    /// <summary>Not part of the toolkit: keeps this namespace in the assembly so `using Xamarin.CommunityToolkit;` compiles.</summary>
    public static class CommunityToolkitStandIn
    {
    }
}

namespace Xamarin.CommunityToolkit.Extensions
{
    /// <summary>Not part of the toolkit: keeps this namespace in the assembly so `using Xamarin.CommunityToolkit.Extensions;` compiles.</summary>
    public static class CommunityToolkitExtensionsStandIn
    {
    }
}
