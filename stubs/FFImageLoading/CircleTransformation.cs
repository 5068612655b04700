// Stand-in for FFImageLoading.Transformations.CircleTransformation (Xamarin.FFImageLoading.Transformations), which the registry does not serve; the project only imports its namespace.
namespace FFImageLoading.Transformations
{
    /// <summary>Marker only: the project applies no transformation.</summary>
    public class CircleTransformation
    {
    }
}
