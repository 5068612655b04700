/*
 * Copies the saved theme color string into the application-wide resource dictionary, so any view
 * that looks up these keys shows the current theme. One call writes the base color under two keys,
 * plus nine translucent variants. It needs Application.Current to exist when called.
 */
using Shared.Images;
using Shared.Models;

using System;

using Xamarin.Forms;

namespace Shared.Services
{
    public class AppColorService
    {
        public static void SetAppThemeColors()
        {
            string _appliedThemeCardHexNumber = AppSettings.AppliedThemeCardHexNumber;
            Application.Current.Resources["SelectedAppThemeColor"] = _appliedThemeCardHexNumber;
            // Inserting an alpha prefix after '#' turns a six-digit '#RRGGBB' string into
            // '#AARRGGBB', e.g. '#1A2B3C' becomes '#E61A2B3C'. The prefixes get smaller key by key
            // down to Op10, and every '#' in the string is replaced.
            Application.Current.Resources["SelectedAppThemeColorOp90"] = _appliedThemeCardHexNumber.Replace("#", "#E6");
            Application.Current.Resources["SelectedAppThemeColorOp80"] = _appliedThemeCardHexNumber.Replace("#", "#CC");
            Application.Current.Resources["SelectedAppThemeColorOp70"] = _appliedThemeCardHexNumber.Replace("#", "#B3");
            Application.Current.Resources["SelectedAppThemeColorOp60"] = _appliedThemeCardHexNumber.Replace("#", "#99");
            Application.Current.Resources["SelectedAppThemeColorOp50"] = _appliedThemeCardHexNumber.Replace("#", "#80");
            Application.Current.Resources["SelectedAppThemeColorOp40"] = _appliedThemeCardHexNumber.Replace("#", "#66");
            Application.Current.Resources["SelectedAppThemeColorOp30"] = _appliedThemeCardHexNumber.Replace("#", "#4D");
            Application.Current.Resources["SelectedAppThemeColorOp20"] = _appliedThemeCardHexNumber.Replace("#", "#33");
            Application.Current.Resources["SelectedAppThemeColorOp10"] = _appliedThemeCardHexNumber.Replace("#", "#1A");
            Application.Current.Resources["SyncPrimaryColor"] = _appliedThemeCardHexNumber;
        }
    }
}
