using Xamarin.Forms;

namespace Shared.CustomControls
{
    /// <summary>
    /// Text shadow, resolved by the platform effect exported as "Shared.DropShadowEffect". Where no
    /// platform effect is registered, it does nothing.
    /// </summary>
    public class DropShadowEffect : RoutingEffect
    {
        public DropShadowEffect() : base("Shared.DropShadowEffect")
        {
        }
    }
}
