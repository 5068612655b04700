/*
 * Keeps mini widget designs in app settings. Each design is a WidgetScreenshotModel serialized as
 * JSON under its own ID key, and two comma-joined ID lists record which keys exist: one for
 * built-in premades and one for user favorites. InitializePremadeMiniWidgets seeds the built-in
 * designs, shared ones first and then those for the current app, adding only IDs not yet listed.
 * SetDefaultsAndGetFirstMiniWidget runs that seeding before loading the first premade. Saving or
 * deleting a favorite updates its list entry and its JSON entry, and deletion also removes the
 * photo file named in the stored model. Small helpers turn streams and byte arrays into image data
 * and map a 0 to 100 opacity to a two-character hex string.
 */
using Microsoft.AppCenter.Analytics;
using Newtonsoft.Json;
using Shared.Enums;
using Shared.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xamarin.Forms;

namespace Shared.Services
{
    /// <summary>
    /// Every member is static and keeps its state in AppSettingsService rather than in fields, so
    /// each value read here comes from the settings store at the moment of the call.
    /// </summary>
    public class WidgetScreenshotService
    {

        /// <summary>
        /// Seeds the premades and returns the design stored under the first premade ID. The seeding
        /// adds the two shared default IDs whenever they are missing, so the list is not empty
        /// afterwards and FirstOrDefault yields an ID rather than null. "First" means first in the
        /// getter's sorted order, not the order in which IDs were added.
        /// </summary>
        public static WidgetScreenshotModel SetDefaultsAndGetFirstMiniWidget()
        {
            // Must run before the lookup below, because on a fresh install neither the premade
            // list nor its JSON entries exist yet.
            InitializePremadeMiniWidgets();

            // MiniWidgetPremades is read again here, after seeding, so it includes the IDs the
            // call above stored.
            return GetSavedMiniWidget(MiniWidgetPremades.FirstOrDefault());
        }

        /// <summary>
        /// Seeds the shared defaults, then the set for the current app. Each initializer reads the
        /// stored list, appends missing IDs and writes the list back. They therefore run one after
        /// another, each starting from what the previous one stored; working from an older copy
        /// would let a later write drop IDs an earlier one added. Calling this again adds nothing
        /// for IDs already listed.
        /// </summary>
        public static void InitializePremadeMiniWidgets()
        {
            // Runs for every app value, so the shared designs exist whatever the current app is,
            // and it runs first so the app-specific initializers read a list that already holds
            // them.
            InitializeDefaultPremades();

            // Picks at most one extra set. The switch has no default case, so an app value not
            // listed here gets only the shared defaults.
            switch (AppSettings.CurrentAppNameEnum)
            {
                // Each case calls exactly one initializer and breaks, so no app receives another
                // app's premades.
                case AppNameEnum.CountdownToTheMouse:
                    InitializeDisneyWDWPremades();
                    break;
                case AppNameEnum.CountdownToTheBeach:
                    InitializeBeachPremades();
                    break;
                case AppNameEnum.UniversalStudiosCountdown:
                    InitializeUniversalPremades();
                    break;
                case AppNameEnum.CountdownToTheMouseDisneyland:
                    InitializeDisneyDLPremades();
                    break;
                case AppNameEnum.CountdownToTheCruise:
                    InitializeCruisePremades();
                    break;
                case AppNameEnum.CountItDown:
                    InitializeCountItDownPremades();
                    break;
                case AppNameEnum.CountdownToTheWedding:
                    InitializeCountdownToTheWeddingPremades();
                    break;
            }


            // Set after all seeding writes have been issued, and on every call, not only when an
            // ID was added. No other member in this class reads it.
            AddedNewPremades = true;
        }

        /// <summary>
        /// Records a favorite in two writes: its ID joins the favorites list, then the whole model
        /// is stored as JSON under that same ID, which is the key GetSavedMiniWidget and
        /// DeleteMiniWidgetFavorite later use. The ID must not contain a comma, because the list is
        /// stored comma-joined and split on commas when read; "a,b" saved as one ID would read back
        /// as two.
        /// </summary>
        public static void SaveMiniWidgetFavorite(WidgetScreenshotModel widgetScreenshotModel)
        {
            // The getter builds a new list on each read, so the Add below persists only once the
            // list is assigned back through the setter.
            var savedMiniWidgetFavoritesList = SavedMiniWidgetFavorites;
            // There is no duplicate check. Saving the same ID twice lists it twice, while the JSON
            // entry below is simply overwritten.
            savedMiniWidgetFavoritesList.Add(widgetScreenshotModel.WSFavoriteId);
            // Stores the list with the new ID at the end; the next read sorts it into place again.
            SavedMiniWidgetFavorites = savedMiniWidgetFavoritesList;

            // Overwrites any entry already stored under this ID. The model is serialized with
            // Newtonsoft's default settings.
            AppSettingsService.SetString(widgetScreenshotModel.WSFavoriteId, JsonConvert.SerializeObject(widgetScreenshotModel));

            // Reached only if both writes above returned without throwing; an exception from
            // either propagates to the caller before this event is sent.
            Analytics.TrackEvent("Widget Screenshot Favorite Saved");
        }

        /// <summary>
        /// Looks up a design by key and deserializes it. Premades and favorites share this key
        /// space, so the same method serves both lists. If the stored text is not valid JSON for
        /// the model, JsonConvert throws, and the exception propagates to the caller.
        /// </summary>
        public static WidgetScreenshotModel GetSavedMiniWidget(string miniWidgetId)
        {
            return JsonConvert.DeserializeObject<WidgetScreenshotModel>(AppSettingsService.GetString(miniWidgetId));
        }

        /// <summary>
        /// Removes a favorite's list entry, photo file and JSON entry, in that order, and does
        /// nothing when nothing deserializes for the ID. Exceptions from the steps inside the try
        /// are caught and reported as an analytics event. A failure part-way leaves the earlier
        /// steps done: if File.Delete throws, the ID is already gone from the list but its JSON
        /// entry remains. The lookup on the next line sits outside the try, so its exceptions still
        /// reach the caller.
        /// </summary>
        public static void DeleteMiniWidgetFavorite(string miniWidgetId)
        {
            // Loaded first because the path of the photo to delete is stored inside the model.
            var miniWidget = GetSavedMiniWidget(miniWidgetId);

            // When the ID has no stored design, everything is skipped, including the list update.
            if (miniWidget != null)
            {
                try
                {
                    // Same read, modify and write-back sequence as in SaveMiniWidgetFavorite; the
                    // getter's copy has no effect until it is assigned back.
                    var savedMiniWidgetFavoritesList = SavedMiniWidgetFavorites;
                    // List.Remove takes out only the first matching entry. It returns false
                    // without error when the ID is absent, for example for a premade ID that was
                    // never saved as a favorite.
                    savedMiniWidgetFavoritesList.Remove(miniWidgetId);
                    SavedMiniWidgetFavorites = savedMiniWidgetFavoritesList;

                    // File.Delete does not throw when the file is missing, but it does throw for
                    // an empty or malformed path. That sends control to the catch with the
                    // settings entry not yet removed.
                    File.Delete(miniWidget.WSFavoritePhotoFullFilePath);
                    // Runs last, so the JSON entry survives any failure in the steps above it.
                    AppSettingsService.RemovePreferences(miniWidgetId);
                }
                catch (Exception)
                {
                    // The exception is swallowed. Only this fixed event name is logged, not the
                    // exception's type or message.
                    Analytics.TrackEvent("Deleting Mini Widget Error");
                }
            }
        }

        /// <summary>
        /// Favorite IDs stored as one comma-joined string under a fixed key. Each get returns a new
        /// list, so edits to the returned list change nothing until the list is assigned back.
        /// </summary>
        public static List<string> SavedMiniWidgetFavorites
        {
            get
            {
                // This single string is the only stored copy of the list; for example, "b,a"
                // stands for two favorites.
                var savedMiniWidgets = AppSettingsService.GetString("SavedMiniWidgetFavorites");

                // A null, empty or whitespace-only stored value reads as an empty list. An empty
                // list written by the setter therefore reads back as empty instead of holding one
                // blank ID.
                if (!string.IsNullOrWhiteSpace(savedMiniWidgets))
                {
                    // Sorting uses the default string comparer, so the order reflects the IDs'
                    // text, not when they were saved; "b,a" reads back as [a, b]. The split keeps
                    // any blank segments, so "a,,b" yields three entries.
                    return savedMiniWidgets.Split(',').OrderBy(s => s).ToList();
                }
                else
                {
                    // A fresh list, so callers can add to it and pass it to the setter.
                    return new List<string>();
                }
            }
            set
            {
                // Replaces the whole stored string in one write; [a, b] is stored as "a,b". No
                // escaping is applied, which is why IDs must be free of commas.
                AppSettingsService.SetString("SavedMiniWidgetFavorites", string.Join(",", value));
            }
        }

        /// <summary>
        /// Premade IDs, stored the same way as the favorites list but under a separate key. The
        /// seeding methods call Contains on this list to decide whether to write a premade, so an
        /// ID listed here is never seeded again.
        /// </summary>
        public static List<string> MiniWidgetPremades
        {
            get
            {
                // The same comma-joined format as the favorites list, read fresh on each access.
                var miniWidgetPremades = AppSettingsService.GetString("MiniWidgetPremades");

                if (!string.IsNullOrWhiteSpace(miniWidgetPremades))
                {
                    // The sorted order is what SetDefaultsAndGetFirstMiniWidget relies on: its
                    // "first" premade is the smallest ID under the default comparer, which can be
                    // any of the seeded IDs, not necessarily the first one added.
                    return miniWidgetPremades.Split(',').OrderBy(s => s).ToList();
                }
                else
                {
                    return new List<string>();
                }
            }
            set
            {
                // Called once at the end of each initializer, with the list it read at its start
                // plus any IDs it appended.
                AppSettingsService.SetString("MiniWidgetPremades", string.Join(",", value));
            }
        }

        /// <summary>
        /// Copies from the stream's current position to its end into a new array; if nothing
        /// remains, the result has length zero. The input stream is neither rewound nor disposed,
        /// so the caller keeps ownership, and a second call on the same stream returns only what
        /// the first left behind.
        /// </summary>
        public static byte[] StreamToByteArray(Stream stream)
        {
            byte[] byteArray = null;

            // The MemoryStream grows as needed and is disposed when the block ends; ToArray has
            // copied its contents out before that.
            using (var memoryStream = new MemoryStream())
            {
                // A null stream fails here with a NullReferenceException, and a stream that cannot
                // be read throws NotSupportedException; neither is caught.
                stream.CopyTo(memoryStream);
                // ToArray returns only the bytes written, not the buffer's spare capacity.
                byteArray = memoryStream.ToArray();
            }

            return byteArray;
        }

        /// <summary>
        /// Every call of the factory wraps the bytes in a new MemoryStream that starts at the
        /// beginning.
        /// </summary>
        public static ImageSource ByteArrayToImageSource(byte[] byteArrayIn)
        {
            // new MemoryStream(byte[]) wraps the array without copying it, so changes made to
            // byteArrayIn later show up in images loaded after them. A null array makes the
            // factory throw when the image is loaded, not when this method returns.
            return ImageSource.FromStream(() => { return new MemoryStream(byteArrayIn); });
        }

        /// <summary>
        /// Maps an opacity percent to a two-character uppercase hex string by direct lookup; for
        /// example, 100 gives "FF", 50 gives "80" and 0 gives "00". The parameter is an int, so a
        /// fractional percent must be converted by the caller; truncating 75.3 gives 75, which
        /// returns "BF".
        /// </summary>
        public static string GetFontBackgroundOpacity(int opacityValue)
        {
            // Only the 101 whole numbers from 0 to 100 have entries, and each string is lower than
            // or equal to the one for the next higher percent.
            switch (opacityValue)
            {
                // The table runs from 100 downward in steps of one; adjacent outputs differ by two
                // or three in hex, as with 100 to 99 giving "FF" then "FC".
                case 100:
                    return "FF";
                case 99:
                    return "FC";
                case 98:
                    return "FA";
                case 97:
                    return "F7";
                case 96:
                    return "F5";
                case 95:
                    return "F2";
                case 94:
                    return "F0";
                case 93:
                    return "ED";
                case 92:
                    return "EB";
                case 91:
                    return "E8";
                case 90:
                    return "E6";
                case 89:
                    return "E3";
                case 88:
                    return "E0";
                case 87:
                    return "DE";
                case 86:
                    return "DB";
                case 85:
                    return "D9";
                case 84:
                    return "D6";
                case 83:
                    return "D4";
                case 82:
                    return "D1";
                case 81:
                    return "CF";
                case 80:
                    return "CC";
                case 79:
                    return "C9";
                case 78:
                    return "C7";
                case 77:
                    return "C4";
                case 76:
                    return "C2";
                case 75:
                    return "BF";
                case 74:
                    return "BD";
                case 73:
                    return "BA";
                case 72:
                    return "B8";
                case 71:
                    return "B5";
                case 70:
                    return "B3";
                case 69:
                    return "B0";
                case 68:
                    return "AD";
                case 67:
                    return "AB";
                case 66:
                    return "A8";
                case 65:
                    return "A6";
                case 64:
                    return "A3";
                case 63:
                    return "A1";
                case 62:
                    return "9E";
                case 61:
                    return "9C";
                case 60:
                    return "99";
                case 59:
                    return "96";
                case 58:
                    return "94";
                case 57:
                    return "91";
                case 56:
                    return "8F";
                case 55:
                    return "8C";
                case 54:
                    return "8A";
                case 53:
                    return "87";
                case 52:
                    return "85";
                case 51:
                    return "82";
                // The midpoint entry.
                case 50:
                    return "80";
                case 49:
                    return "7D";
                case 48:
                    return "7A";
                case 47:
                    return "78";
                case 46:
                    return "75";
                case 45:
                    return "73";
                case 44:
                    return "70";
                case 43:
                    return "6E";
                case 42:
                    return "6B";
                case 41:
                    return "69";
                case 40:
                    return "66";
                case 39:
                    return "63";
                case 38:
                    return "61";
                case 37:
                    return "5E";
                case 36:
                    return "5C";
                case 35:
                    return "59";
                case 34:
                    return "57";
                case 33:
                    return "54";
                case 32:
                    return "52";
                case 31:
                    return "4F";
                case 30:
                    return "4D";
                case 29:
                    return "4A";
                case 28:
                    return "47";
                case 27:
                    return "45";
                case 26:
                    return "42";
                case 25:
                    return "40";
                case 24:
                    return "3D";
                case 23:
                    return "3B";
                case 22:
                    return "38";
                case 21:
                    return "36";
                case 20:
                    return "33";
                case 19:
                    return "30";
                case 18:
                    return "2E";
                case 17:
                    return "2B";
                case 16:
                    return "29";
                case 15:
                    return "26";
                case 14:
                    return "24";
                case 13:
                    return "21";
                case 12:
                    return "1F";
                case 11:
                    return "1C";
                case 10:
                    return "1A";
                case 9:
                    return "17";
                case 8:
                    return "14";
                case 7:
                    return "12";
                case 6:
                    return "0F";
                case 5:
                    return "0D";
                case 4:
                    return "0A";
                case 3:
                    return "08";
                case 2:
                    return "05";
                case 1:
                    return "03";
                // The lowest entry; negative values do not match it and fall through to the
                // default case.
                case 0:
                    return "00";
                // Reached for any value outside 0 to 100, such as 101 or -1. The caller gets an
                // empty string, not an exception.
                default:
                    return "";
            }

        }

        /// <summary>
        /// Ensures the two designs shared by every app exist. For each ID it checks the list first
        /// and only then writes the JSON, so an ID that is already listed keeps whatever JSON is
        /// stored under it. Changing a literal here therefore has no effect on installs where that
        /// ID is already listed.
        /// </summary>
        private static void InitializeDefaultPremades()
        {
            // Read once. Both checks and both additions act on this copy, which is stored in a
            // single write at the end.
            var miniWidgetPremadesList = MiniWidgetPremades;

            // The list, not the JSON entry, marks an ID as seeded. If the entry were removed while
            // the ID stayed listed, it would not be restored.
            if (!miniWidgetPremadesList.Contains("ALLPinkCircleDaysLeft"))
            {
                // The ID added to the list must equal both the settings key on the next line and
                // WSFavoriteId inside the JSON, because GetSavedMiniWidget finds the design
                // through the listed ID.
                miniWidgetPremadesList.Add("ALLPinkCircleDaysLeft");
                // The literal's numbers agree with one another. WSWidgetDaysLeftFontSize 71.46 is
                // half of WSWidgetFontSize 142.92. The margin top, -42.876, is -0.3 times 142.92,
                // and the padding top, -7.146, is -0.05 times it. WSFontBackgroundHeightWidth,
                // 416.9691, is 142.92 times WSFontBackgroundMultiplierSize 2.9175, and the corner
                // radius is half of that. The other literals below follow the same proportions.
                AppSettingsService.SetString("ALLPinkCircleDaysLeft", "{\"WSFavoriteId\":\"ALLPinkCircleDaysLeft\",\"WSFavoritePhotoFullFilePath\":\"\",\"WSAlreadyVisitedPage\":true,\"WSWidgetFontSize\":142.92,\"WSWidgetDaysLeftFontSize\":71.46,\"WSWidgetDaysLeftFontMargin\":{\"Left\":0.0,\"Top\":-42.876,\"Right\":0.0,\"Bottom\":0.0,\"HorizontalThickness\":0.0,\"VerticalThickness\":-42.876,\"IsEmpty\":false},\"WSShowDaysLeftText\":true,\"WSFontBackgroundCornerRadius\":208.48454999999998,\"WSFontBackgroundHeightWidth\":416.96909999999997,\"WSFontBackgroundMultiplierSize\":2.9175,\"WSWidgetType\":2,\"EnableWSAddBackgroundToNumber\":false,\"DisabledAddBackgroundOpacity\":0.4,\"EnableWSAddDaysLeftText\":true,\"DisabledAddDaysLeftTextOpacity\":1.0,\"EnableWSFontSize\":true,\"DisabledFontSizeOpacity\":1.0,\"EnableWSTextLocation\":false,\"DisabledTextLocationOpacity\":0.4,\"EnableWSFontFamily\":true,\"DisabledFontFamilyOpacity\":1.0,\"WSAddBackgroundToNumber\":true,\"WSFontBackgroundColor\":{\"IsDefault\":false,\"A\":1.0,\"R\":1.0,\"G\":1.0,\"B\":1.0,\"Hue\":0.0,\"Saturation\":0.0,\"Luminosity\":1.0},\"WSFontBackgroundColorOpacity\":100.0,\"WSTextPadding\":{\"Left\":10.0,\"Top\":-7.146,\"Right\":10.0,\"Bottom\":-7.146,\"HorizontalThickness\":20.0,\"VerticalThickness\":-14.292,\"IsEmpty\":false},\"WSSelectedFontFamily\":\"Spirax\",\"WSSelectedFontFamilyLabel\":\"Spirax\",\"WSSelectedColor\":\"#e91e63\",\"WSDaysLeft\":42,\"WSDaysLeftNumberWithSpaces\":\" 42 \",\"WSDaysLeftNumberWithNoSpaces\":\"42\",\"WSDaysLeftTextWithSpaces\":\" Days Left \",\"WSDaysLeftTextWithNumberString\":\"  Days Left: 42  \",\"WSSelectedImage\":\"\",\"WSScreenWidthMinusTen\":374.0,\"WSHalfOfScreenWidthMinusTen\":187.0,\"TextLocationOrder\":[\"Center\",\"Top\",\"Right\",\"Bottom\",\"Left\"],\"WSTextHorizontalOptions\":{\"Alignment\":1,\"Expands\":false},\"WSTextVerticalOptions\":{\"Alignment\":2,\"Expands\":false},\"WSTextLocation\":\"Bottom\"}");
            }

            // Same pattern as above. This entry differs from the previous one only in WSFavoriteId
            // and WSSelectedColor.
            if (!miniWidgetPremadesList.Contains("ALLBlueCircleDaysLeft"))
            {
                miniWidgetPremadesList.Add("ALLBlueCircleDaysLeft");
                AppSettingsService.SetString("ALLBlueCircleDaysLeft", "{\"WSFavoriteId\":\"ALLBlueCircleDaysLeft\",\"WSFavoritePhotoFullFilePath\":\"\",\"WSAlreadyVisitedPage\":true,\"WSWidgetFontSize\":142.92,\"WSWidgetDaysLeftFontSize\":71.46,\"WSWidgetDaysLeftFontMargin\":{\"Left\":0.0,\"Top\":-42.876,\"Right\":0.0,\"Bottom\":0.0,\"HorizontalThickness\":0.0,\"VerticalThickness\":-42.876,\"IsEmpty\":false},\"WSShowDaysLeftText\":true,\"WSFontBackgroundCornerRadius\":208.48454999999998,\"WSFontBackgroundHeightWidth\":416.96909999999997,\"WSFontBackgroundMultiplierSize\":2.9175,\"WSWidgetType\":2,\"EnableWSAddBackgroundToNumber\":false,\"DisabledAddBackgroundOpacity\":0.4,\"EnableWSAddDaysLeftText\":true,\"DisabledAddDaysLeftTextOpacity\":1.0,\"EnableWSFontSize\":true,\"DisabledFontSizeOpacity\":1.0,\"EnableWSTextLocation\":false,\"DisabledTextLocationOpacity\":0.4,\"EnableWSFontFamily\":true,\"DisabledFontFamilyOpacity\":1.0,\"WSAddBackgroundToNumber\":true,\"WSFontBackgroundColor\":{\"IsDefault\":false,\"A\":1.0,\"R\":1.0,\"G\":1.0,\"B\":1.0,\"Hue\":0.0,\"Saturation\":0.0,\"Luminosity\":1.0},\"WSFontBackgroundColorOpacity\":100.0,\"WSTextPadding\":{\"Left\":10.0,\"Top\":-7.146,\"Right\":10.0,\"Bottom\":-7.146,\"HorizontalThickness\":20.0,\"VerticalThickness\":-14.292,\"IsEmpty\":false},\"WSSelectedFontFamily\":\"Spirax\",\"WSSelectedFontFamilyLabel\":\"Spirax\",\"WSSelectedColor\":\"#0000ff\",\"WSDaysLeft\":42,\"WSDaysLeftNumberWithSpaces\":\" 42 \",\"WSDaysLeftNumberWithNoSpaces\":\"42\",\"WSDaysLeftTextWithSpaces\":\" Days Left \",\"WSDaysLeftTextWithNumberString\":\"  Days Left: 42  \",\"WSSelectedImage\":\"\",\"WSScreenWidthMinusTen\":374.0,\"WSHalfOfScreenWidthMinusTen\":187.0,\"TextLocationOrder\":[\"Center\",\"Top\",\"Right\",\"Bottom\",\"Left\"],\"WSTextHorizontalOptions\":{\"Alignment\":1,\"Expands\":false},\"WSTextVerticalOptions\":{\"Alignment\":2,\"Expands\":false},\"WSTextLocation\":\"Bottom\"}");
            }

            // Stores the IDs added above. Without this write the JSON entries would exist but stay
            // unlisted, and the next call would write them again.
            MiniWidgetPremades = miniWidgetPremadesList;
        }

        /// <summary>
        /// The set for one app value, with the same check-then-write pattern as
        /// InitializeDefaultPremades.
        /// </summary>
        static void InitializeDisneyWDWPremades()
        {
            // Read again from settings so that the IDs stored by InitializeDefaultPremades are
            // included and survive the write at the end.
            var miniWidgetPremadesList = MiniWidgetPremades;

            // The leading underscore is part of the ID and of the sort key, so it affects where
            // this ID falls in the sorted list that SetDefaultsAndGetFirstMiniWidget takes its
            // first entry from.
            if (!miniWidgetPremadesList.Contains("_WDWBlueCastleDaysLeft"))
            {
                miniWidgetPremadesList.Add("_WDWBlueCastleDaysLeft");
                // Same proportions as the shared defaults, with its own numbers: 77.76 is half of
                // 155.52, and 366.09408 is 155.52 times 2.354.
                AppSettingsService.SetString("_WDWBlueCastleDaysLeft", "{\"WSFavoriteId\":\"_WDWBlueCastleDaysLeft\",\"WSFavoritePhotoFullFilePath\":\"\",\"WSAlreadyVisitedPage\":true,\"WSWidgetFontSize\":155.52,\"WSWidgetDaysLeftFontSize\":77.76,\"WSWidgetDaysLeftFontMargin\":{\"Left\":0.0,\"Top\":-46.656,\"Right\":0.0,\"Bottom\":0.0,\"HorizontalThickness\":0.0,\"VerticalThickness\":-46.656,\"IsEmpty\":false},\"WSShowDaysLeftText\":true,\"WSFontBackgroundCornerRadius\":183.04704,\"WSFontBackgroundHeightWidth\":366.09408,\"WSFontBackgroundMultiplierSize\":2.354,\"WSWidgetType\":1,\"EnableWSAddBackgroundToNumber\":true,\"DisabledAddBackgroundOpacity\":1.0,\"EnableWSAddDaysLeftText\":true,\"DisabledAddDaysLeftTextOpacity\":1.0,\"EnableWSFontSize\":true,\"DisabledFontSizeOpacity\":1.0,\"EnableWSTextLocation\":true,\"DisabledTextLocationOpacity\":1.0,\"EnableWSFontFamily\":true,\"DisabledFontFamilyOpacity\":1.0,\"WSAddBackgroundToNumber\":true,\"WSFontBackgroundColor\":{\"IsDefault\":false,\"A\":0.34117648005485535,\"R\":1.0,\"G\":1.0,\"B\":1.0,\"Hue\":0.0,\"Saturation\":0.0,\"Luminosity\":1.0},\"WSFontBackgroundColorOpacity\":34.0,\"WSTextPadding\":{\"Left\":10.0,\"Top\":-7.7760000000000007,\"Right\":10.0,\"Bottom\":-7.7760000000000007,\"HorizontalThickness\":20.0,\"VerticalThickness\":-15.552000000000001,\"IsEmpty\":false},\"WSSelectedFontFamily\":\"Chewy\",\"WSSelectedFontFamilyLabel\":\"Chewy\",\"WSSelectedColor\":\"#0000ff\",\"WSDaysLeft\":15,\"WSDaysLeftNumberWithSpaces\":\" 15 \",\"WSDaysLeftNumberWithNoSpaces\":\"15\",\"WSDaysLeftTextWithSpaces\":\" Days Left \",\"WSDaysLeftTextWithNumberString\":\"  Days Left: 15  \",\"WSSelectedImage\":\"img_3002\",\"WSScreenWidthMinusTen\":374.0,\"WSHalfOfScreenWidthMinusTen\":187.0,\"TextLocationOrder\":[\"Center\",\"Top\",\"Right\",\"Bottom\",\"Left\"],\"WSTextHorizontalOptions\":{\"Alignment\":1,\"Expands\":false},\"WSTextVerticalOptions\":{\"Alignment\":1,\"Expands\":false},\"WSTextLocation\":\"Center\"}");
            }

            // Each ID has its own check, so a partly seeded list gets only the IDs it lacks.
            if (!miniWidgetPremadesList.Contains("WDWOrangeTheaterDaysLeft"))
            {
                miniWidgetPremadesList.Add("WDWOrangeTheaterDaysLeft");
                // Here 17.42 is half of 34.84, and the background 101.6457 is 34.84 times 2.9175.
                AppSettingsService.SetString("WDWOrangeTheaterDaysLeft", "{\"WSFavoriteId\":\"WDWOrangeTheaterDaysLeft\",\"WSFavoritePhotoFullFilePath\":\"\",\"WSAlreadyVisitedPage\":true,\"WSWidgetFontSize\":34.84,\"WSWidgetDaysLeftFontSize\":17.42,\"WSWidgetDaysLeftFontMargin\":{\"Left\":0.0,\"Top\":-10.452,\"Right\":0.0,\"Bottom\":0.0,\"HorizontalThickness\":0.0,\"VerticalThickness\":-10.452,\"IsEmpty\":false},\"WSShowDaysLeftText\":true,\"WSFontBackgroundCornerRadius\":50.82285,\"WSFontBackgroundHeightWidth\":101.6457,\"WSFontBackgroundMultiplierSize\":2.9175,\"WSWidgetType\":1,\"EnableWSAddBackgroundToNumber\":true,\"DisabledAddBackgroundOpacity\":1.0,\"EnableWSAddDaysLeftText\":true,\"DisabledAddDaysLeftTextOpacity\":1.0,\"EnableWSFontSize\":true,\"DisabledFontSizeOpacity\":1.0,\"EnableWSTextLocation\":true,\"DisabledTextLocationOpacity\":1.0,\"EnableWSFontFamily\":true,\"DisabledFontFamilyOpacity\":1.0,\"WSAddBackgroundToNumber\":true,\"WSFontBackgroundColor\":{\"IsDefault\":false,\"A\":1.0,\"R\":1.0,\"G\":1.0,\"B\":1.0,\"Hue\":0.0,\"Saturation\":0.0,\"Luminosity\":1.0},\"WSFontBackgroundColorOpacity\":100.0,\"WSTextPadding\":{\"Left\":10.0,\"Top\":-1.7420000000000002,\"Right\":10.0,\"Bottom\":-1.7420000000000002,\"HorizontalThickness\":20.0,\"VerticalThickness\":-3.4840000000000004,\"IsEmpty\":false},\"WSSelectedFontFamily\":\"PermanentMarker\",\"WSSelectedFontFamilyLabel\":\"Permanent Marker\",\"WSSelectedColor\":\"#D2691E\",\"WSDaysLeft\":15,\"WSDaysLeftNumberWithSpaces\":\" 15 \",\"WSDaysLeftNumberWithNoSpaces\":\"15\",\"WSDaysLeftTextWithSpaces\":\" Days Left \",\"WSDaysLeftTextWithNumberString\":\"  Days Left: 15  \",\"WSSelectedImage\":\"img_3046\",\"WSScreenWidthMinusTen\":374.0,\"WSHalfOfScreenWidthMinusTen\":187.0,\"TextLocationOrder\":[\"Center\",\"Top\",\"Right\",\"Bottom\",\"Left\"],\"WSTextHorizontalOptions\":{\"Alignment\":1,\"Expands\":false},\"WSTextVerticalOptions\":{\"Alignment\":2,\"Expands\":false},\"WSTextLocation\":\"Bottom\"}");
            }

            if (!miniWidgetPremadesList.Contains("WDWPinkSlinkyDogDaysLeft"))
            {
                miniWidgetPremadesList.Add("WDWPinkSlinkyDogDaysLeft");
                // In these literals the text location matches the layout alignments: Top goes with
                // vertical Alignment 0, Center with 1, Bottom with 2, and Right with horizontal
                // Alignment 2. These are the Start, Center and End values of LayoutAlignment.
                AppSettingsService.SetString("WDWPinkSlinkyDogDaysLeft", "{\"WSFavoriteId\":\"WDWPinkSlinkyDogDaysLeft\",\"WSFavoritePhotoFullFilePath\":\"\",\"WSAlreadyVisitedPage\":true,\"WSWidgetFontSize\":53.32,\"WSWidgetDaysLeftFontSize\":26.66,\"WSWidgetDaysLeftFontMargin\":{\"Left\":0.0,\"Top\":-15.995999999999999,\"Right\":0.0,\"Bottom\":0.0,\"HorizontalThickness\":0.0,\"VerticalThickness\":-15.995999999999999,\"IsEmpty\":false},\"WSShowDaysLeftText\":true,\"WSFontBackgroundCornerRadius\":71.640751999999992,\"WSFontBackgroundHeightWidth\":143.28150399999998,\"WSFontBackgroundMultiplierSize\":2.6872,\"WSWidgetType\":1,\"EnableWSAddBackgroundToNumber\":true,\"DisabledAddBackgroundOpacity\":1.0,\"EnableWSAddDaysLeftText\":true,\"DisabledAddDaysLeftTextOpacity\":1.0,\"EnableWSFontSize\":true,\"DisabledFontSizeOpacity\":1.0,\"EnableWSTextLocation\":true,\"DisabledTextLocationOpacity\":1.0,\"EnableWSFontFamily\":true,\"DisabledFontFamilyOpacity\":1.0,\"WSAddBackgroundToNumber\":true,\"WSFontBackgroundColor\":{\"IsDefault\":false,\"A\":1.0,\"R\":1.0,\"G\":1.0,\"B\":1.0,\"Hue\":0.0,\"Saturation\":0.0,\"Luminosity\":1.0},\"WSFontBackgroundColorOpacity\":100.0,\"WSTextPadding\":{\"Left\":10.0,\"Top\":-2.6660000000000004,\"Right\":10.0,\"Bottom\":-2.6660000000000004,\"HorizontalThickness\":20.0,\"VerticalThickness\":-5.3320000000000007,\"IsEmpty\":false},\"WSSelectedFontFamily\":\"Spirax\",\"WSSelectedFontFamilyLabel\":\"Spirax\",\"WSSelectedColor\":\"#e91e63\",\"WSDaysLeft\":42,\"WSDaysLeftNumberWithSpaces\":\" 42 \",\"WSDaysLeftNumberWithNoSpaces\":\"42\",\"WSDaysLeftTextWithSpaces\":\" Days Left \",\"WSDaysLeftTextWithNumberString\":\"  Days Left: 42  \",\"WSSelectedImage\":\"img_3089\",\"WSScreenWidthMinusTen\":374.0,\"WSHalfOfScreenWidthMinusTen\":187.0,\"TextLocationOrder\":[\"Center\",\"Top\",\"Right\",\"Bottom\",\"Left\"],\"WSTextHorizontalOptions\":{\"Alignment\":1,\"Expands\":false},\"WSTextVerticalOptions\":{\"Alignment\":0,\"Expands\":false},\"WSTextLocation\":\"Top\"}");
            }

            // Writes back the defaults' IDs together with those added here.
            MiniWidgetPremades = miniWidgetPremadesList;
        }

        /// <summary>
        /// Same pattern for another app value. These literals also carry ShowMiniWidgetFrameView,
        /// ShowMiniWidgetCircleImageView and ShowMiniWidgetCircleSolidView, which the shared
        /// defaults omit; when deserializing, Newtonsoft leaves properties that are absent from the
        /// JSON at the model's own defaults.
        /// </summary>
        static void InitializeDisneyDLPremades()
        {
            var miniWidgetPremadesList = MiniWidgetPremades;

            if (!miniWidgetPremadesList.Contains("DLBlueCastleDaysLeft"))
            {
                miniWidgetPremadesList.Add("DLBlueCastleDaysLeft");
                // WSFavoritePhotoFullFilePath holds an absolute path. Premade IDs share the key
                // space with favorites, so if DeleteMiniWidgetFavorite is called with this ID, it
                // loads this entry, passes this path to File.Delete and removes the JSON, while
                // the ID stays in the premade list and is therefore not seeded again.
                AppSettingsService.SetString("DLBlueCastleDaysLeft", "{\"WSFavoriteId\":\"DLBlueCastleDaysLeft\",\"WSFavoritePhotoFullFilePath\":\"/data/user/0/privolor.DisneylandCountdown/files/MiniWidgetPhotos/637780520826936200.png\",\"WSAlreadyVisitedPage\":true,\"WSWidgetFontSize\":47.72,\"WSWidgetDaysLeftFontSize\":23.86,\"WSWidgetDaysLeftFontMargin\":{\"Left\":0.0,\"Top\":-14.315999999999999,\"Right\":0.0,\"Bottom\":0.0,\"HorizontalThickness\":0.0,\"VerticalThickness\":-14.315999999999999,\"IsEmpty\":false},\"WSShowDaysLeftText\":true,\"WSFontBackgroundCornerRadius\":68.559324,\"WSFontBackgroundHeightWidth\":137.118648,\"WSFontBackgroundMultiplierSize\":2.8734,\"WSWidgetType\":1,\"ShowMiniWidgetFrameView\":false,\"ShowMiniWidgetCircleImageView\":true,\"ShowMiniWidgetCircleSolidView\":false,\"EnableWSAddBackgroundToNumber\":true,\"DisabledAddBackgroundOpacity\":1.0,\"EnableWSAddDaysLeftText\":true,\"DisabledAddDaysLeftTextOpacity\":1.0,\"EnableWSFontSize\":true,\"DisabledFontSizeOpacity\":1.0,\"EnableWSTextLocation\":true,\"DisabledTextLocationOpacity\":1.0,\"EnableWSFontFamily\":true,\"DisabledFontFamilyOpacity\":1.0,\"WSAddBackgroundToNumber\":true,\"WSFontBackgroundColor\":{\"IsDefault\":false,\"A\":1.0,\"R\":1.0,\"G\":1.0,\"B\":1.0,\"Hue\":0.0,\"Saturation\":0.0,\"Luminosity\":1.0},\"WSFontBackgroundColorOpacity\":100.0,\"WSTextPadding\":{\"Left\":10.0,\"Top\":-2.386,\"Right\":10.0,\"Bottom\":-2.386,\"HorizontalThickness\":20.0,\"VerticalThickness\":-4.772,\"IsEmpty\":false},\"WSSelectedFontFamily\":\"SpicyRice\",\"WSSelectedFontFamilyLabel\":\"Spicy Rice\",\"WSSelectedColor\":\"#0000ff\",\"WSDaysLeft\":28,\"WSDaysLeftNumberWithSpaces\":\" 28 \",\"WSDaysLeftNumberWithNoSpaces\":\"28\",\"WSDaysLeftTextWithSpaces\":\" Days Left \",\"WSDaysLeftTextWithNumberString\":\"  Days Left: 28  \",\"WSSelectedImage\":\"DLImg1073\",\"WSScreenWidthMinusTen\":374.0,\"WSHalfOfScreenWidthMinusTen\":187.0,\"TextLocationOrder\":[\"Center\",\"Top\",\"Right\",\"Bottom\",\"Left\"],\"WSTextHorizontalOptions\":{\"Alignment\":2,\"Expands\":false},\"WSTextVerticalOptions\":{\"Alignment\":1,\"Expands\":false},\"WSTextLocation\":\"Right\"}");
            }

            if (!miniWidgetPremadesList.Contains("_DLPinkCastleDaysLeft"))
            {
                miniWidgetPremadesList.Add("_DLPinkCastleDaysLeft");
                // Differs from the previous entry in ID, photo path and WSSelectedColor; the rest,
                // including 137.118648 = 47.72 times 2.8734, is the same.
                AppSettingsService.SetString("_DLPinkCastleDaysLeft", "{\"WSFavoriteId\":\"_DLPinkCastleDaysLeft\",\"WSFavoritePhotoFullFilePath\":\"/data/user/0/privolor.DisneylandCountdown/files/MiniWidgetPhotos/637780521296640720.png\",\"WSAlreadyVisitedPage\":true,\"WSWidgetFontSize\":47.72,\"WSWidgetDaysLeftFontSize\":23.86,\"WSWidgetDaysLeftFontMargin\":{\"Left\":0.0,\"Top\":-14.315999999999999,\"Right\":0.0,\"Bottom\":0.0,\"HorizontalThickness\":0.0,\"VerticalThickness\":-14.315999999999999,\"IsEmpty\":false},\"WSShowDaysLeftText\":true,\"WSFontBackgroundCornerRadius\":68.559324,\"WSFontBackgroundHeightWidth\":137.118648,\"WSFontBackgroundMultiplierSize\":2.8734,\"WSWidgetType\":1,\"ShowMiniWidgetFrameView\":false,\"ShowMiniWidgetCircleImageView\":true,\"ShowMiniWidgetCircleSolidView\":false,\"EnableWSAddBackgroundToNumber\":true,\"DisabledAddBackgroundOpacity\":1.0,\"EnableWSAddDaysLeftText\":true,\"DisabledAddDaysLeftTextOpacity\":1.0,\"EnableWSFontSize\":true,\"DisabledFontSizeOpacity\":1.0,\"EnableWSTextLocation\":true,\"DisabledTextLocationOpacity\":1.0,\"EnableWSFontFamily\":true,\"DisabledFontFamilyOpacity\":1.0,\"WSAddBackgroundToNumber\":true,\"WSFontBackgroundColor\":{\"IsDefault\":false,\"A\":1.0,\"R\":1.0,\"G\":1.0,\"B\":1.0,\"Hue\":0.0,\"Saturation\":0.0,\"Luminosity\":1.0},\"WSFontBackgroundColorOpacity\":100.0,\"WSTextPadding\":{\"Left\":10.0,\"Top\":-2.386,\"Right\":10.0,\"Bottom\":-2.386,\"HorizontalThickness\":20.0,\"VerticalThickness\":-4.772,\"IsEmpty\":false},\"WSSelectedFontFamily\":\"SpicyRice\",\"WSSelectedFontFamilyLabel\":\"Spicy Rice\",\"WSSelectedColor\":\"#ff80ab\",\"WSDaysLeft\":28,\"WSDaysLeftNumberWithSpaces\":\" 28 \",\"WSDaysLeftNumberWithNoSpaces\":\"28\",\"WSDaysLeftTextWithSpaces\":\" Days Left \",\"WSDaysLeftTextWithNumberString\":\"  Days Left: 28  \",\"WSSelectedImage\":\"DLImg1073\",\"WSScreenWidthMinusTen\":374.0,\"WSHalfOfScreenWidthMinusTen\":187.0,\"TextLocationOrder\":[\"Center\",\"Top\",\"Right\",\"Bottom\",\"Left\"],\"WSTextHorizontalOptions\":{\"Alignment\":2,\"Expands\":false},\"WSTextVerticalOptions\":{\"Alignment\":1,\"Expands\":false},\"WSTextLocation\":\"Right\"}");
            }

            if (!miniWidgetPremadesList.Contains("DLBlueStarwarsDaysLeft"))
            {
                miniWidgetPremadesList.Add("DLBlueStarwarsDaysLeft");
                // A frame-view entry (WSWidgetType 0). Its Enable flags that are false pair with
                // Disabled opacities of 0.4, and the one that is true pairs with 1.0; the literals
                // keep that pairing throughout.
                AppSettingsService.SetString("DLBlueStarwarsDaysLeft", "{\"WSFavoriteId\":\"DLBlueStarwarsDaysLeft\",\"WSFavoritePhotoFullFilePath\":\"/data/user/0/privolor.DisneylandCountdown/files/MiniWidgetPhotos/637780523148052730.png\",\"WSAlreadyVisitedPage\":true,\"WSWidgetFontSize\":47.72,\"WSWidgetDaysLeftFontSize\":23.86,\"WSWidgetDaysLeftFontMargin\":{\"Left\":0.0,\"Top\":-14.315999999999999,\"Right\":0.0,\"Bottom\":0.0,\"HorizontalThickness\":0.0,\"VerticalThickness\":-14.315999999999999,\"IsEmpty\":false},\"WSShowDaysLeftText\":true,\"WSFontBackgroundCornerRadius\":68.559324,\"WSFontBackgroundHeightWidth\":137.118648,\"WSFontBackgroundMultiplierSize\":2.8734,\"WSWidgetType\":0,\"ShowMiniWidgetFrameView\":true,\"ShowMiniWidgetCircleImageView\":false,\"ShowMiniWidgetCircleSolidView\":false,\"EnableWSAddBackgroundToNumber\":false,\"DisabledAddBackgroundOpacity\":0.4,\"EnableWSAddDaysLeftText\":false,\"DisabledAddDaysLeftTextOpacity\":0.4,\"EnableWSFontSize\":false,\"DisabledFontSizeOpacity\":0.4,\"EnableWSTextLocation\":false,\"DisabledTextLocationOpacity\":0.4,\"EnableWSFontFamily\":true,\"DisabledFontFamilyOpacity\":1.0,\"WSAddBackgroundToNumber\":true,\"WSFontBackgroundColor\":{\"IsDefault\":false,\"A\":1.0,\"R\":1.0,\"G\":1.0,\"B\":1.0,\"Hue\":0.0,\"Saturation\":0.0,\"Luminosity\":1.0},\"WSFontBackgroundColorOpacity\":100.0,\"WSTextPadding\":{\"Left\":10.0,\"Top\":-2.386,\"Right\":10.0,\"Bottom\":-2.386,\"HorizontalThickness\":20.0,\"VerticalThickness\":-4.772,\"IsEmpty\":false},\"WSSelectedFontFamily\":\"SpicyRice\",\"WSSelectedFontFamilyLabel\":\"Spicy Rice\",\"WSSelectedColor\":\"#2196f3\",\"WSDaysLeft\":28,\"WSDaysLeftNumberWithSpaces\":\" 28 \",\"WSDaysLeftNumberWithNoSpaces\":\"28\",\"WSDaysLeftTextWithSpaces\":\" Days Left \",\"WSDaysLeftTextWithNumberString\":\"  Days Left: 28  \",\"WSSelectedImage\":\"DLImg1046\",\"WSScreenWidthMinusTen\":374.0,\"WSHalfOfScreenWidthMinusTen\":187.0,\"TextLocationOrder\":[\"Center\",\"Top\",\"Right\",\"Bottom\",\"Left\"],\"WSTextHorizontalOptions\":{\"Alignment\":2,\"Expands\":false},\"WSTextVerticalOptions\":{\"Alignment\":1,\"Expands\":false},\"WSTextLocation\":\"Right\"}");
            }

            // Writes back the list with any of the three IDs that were missing.
            MiniWidgetPremades = miniWidgetPremadesList;
        }

        /// <summary>
        /// Five designs for another app value, each behind its own Contains check.
        /// </summary>
        static void InitializeUniversalPremades()
        {
            // Read again so that the IDs stored by InitializeDefaultPremades are preserved by the
            // write at the end.
            var miniWidgetPremadesList = MiniWidgetPremades;

            if (!miniWidgetPremadesList.Contains("UniversalPinkSignDaysLeft"))
            {
                miniWidgetPremadesList.Add("UniversalPinkSignDaysLeft");
                // Background 150.82602 is 54.44 times 2.7705, and the corner radius 75.41301 is
                // half of it.
                AppSettingsService.SetString("UniversalPinkSignDaysLeft", "{\"WSFavoriteId\":\"UniversalPinkSignDaysLeft\",\"WSFavoritePhotoFullFilePath\":\"/data/user/0/privolor.UniversalCountdown/files/MiniWidgetPhotos/637780454938872590.png\",\"WSAlreadyVisitedPage\":true,\"WSWidgetFontSize\":54.44,\"WSWidgetDaysLeftFontSize\":27.22,\"WSWidgetDaysLeftFontMargin\":{\"Left\":0.0,\"Top\":-16.331999999999997,\"Right\":0.0,\"Bottom\":0.0,\"HorizontalThickness\":0.0,\"VerticalThickness\":-16.331999999999997,\"IsEmpty\":false},\"WSShowDaysLeftText\":true,\"WSFontBackgroundCornerRadius\":75.41301,\"WSFontBackgroundHeightWidth\":150.82602,\"WSFontBackgroundMultiplierSize\":2.7705,\"WSWidgetType\":1,\"ShowMiniWidgetFrameView\":false,\"ShowMiniWidgetCircleImageView\":true,\"ShowMiniWidgetCircleSolidView\":false,\"EnableWSAddBackgroundToNumber\":true,\"DisabledAddBackgroundOpacity\":1.0,\"EnableWSAddDaysLeftText\":true,\"DisabledAddDaysLeftTextOpacity\":1.0,\"EnableWSFontSize\":true,\"DisabledFontSizeOpacity\":1.0,\"EnableWSTextLocation\":true,\"DisabledTextLocationOpacity\":1.0,\"EnableWSFontFamily\":true,\"DisabledFontFamilyOpacity\":1.0,\"WSAddBackgroundToNumber\":true,\"WSFontBackgroundColor\":{\"IsDefault\":false,\"A\":0.74901962280273438,\"R\":1.0,\"G\":1.0,\"B\":1.0,\"Hue\":0.0,\"Saturation\":0.0,\"Luminosity\":1.0},\"WSFontBackgroundColorOpacity\":75.3,\"WSTextPadding\":{\"Left\":10.0,\"Top\":-2.722,\"Right\":10.0,\"Bottom\":-2.722,\"HorizontalThickness\":20.0,\"VerticalThickness\":-5.444,\"IsEmpty\":false},\"WSSelectedFontFamily\":\"Chewy\",\"WSSelectedFontFamilyLabel\":\"Chewy\",\"WSSelectedColor\":\"#e91e63\",\"WSDaysLeft\":14,\"WSDaysLeftNumberWithSpaces\":\" 14 \",\"WSDaysLeftNumberWithNoSpaces\":\"14\",\"WSDaysLeftTextWithSpaces\":\" Days Left \",\"WSDaysLeftTextWithNumberString\":\"  Days Left: 14  \",\"WSSelectedImage\":\"USCImg011\",\"WSScreenWidthMinusTen\":374.0,\"WSHalfOfScreenWidthMinusTen\":187.0,\"TextLocationOrder\":[\"Center\",\"Top\",\"Right\",\"Bottom\",\"Left\"],\"WSTextHorizontalOptions\":{\"Alignment\":1,\"Expands\":false},\"WSTextVerticalOptions\":{\"Alignment\":2,\"Expands\":false},\"WSTextLocation\":\"Bottom\"}");
            }

            if (!miniWidgetPremadesList.Contains("_UniversalBlueSignDaysLeft"))
            {
                miniWidgetPremadesList.Add("_UniversalBlueSignDaysLeft");
                // Differs from the previous entry in ID, photo path and WSSelectedColor; the
                // sizes, image and location are the same.
                AppSettingsService.SetString("_UniversalBlueSignDaysLeft", "{\"WSFavoriteId\":\"_UniversalBlueSignDaysLeft\",\"WSFavoritePhotoFullFilePath\":\"/data/user/0/privolor.UniversalCountdown/files/MiniWidgetPhotos/637780450050085870.png\",\"WSAlreadyVisitedPage\":true,\"WSWidgetFontSize\":54.44,\"WSWidgetDaysLeftFontSize\":27.22,\"WSWidgetDaysLeftFontMargin\":{\"Left\":0.0,\"Top\":-16.331999999999997,\"Right\":0.0,\"Bottom\":0.0,\"HorizontalThickness\":0.0,\"VerticalThickness\":-16.331999999999997,\"IsEmpty\":false},\"WSShowDaysLeftText\":true,\"WSFontBackgroundCornerRadius\":75.41301,\"WSFontBackgroundHeightWidth\":150.82602,\"WSFontBackgroundMultiplierSize\":2.7705,\"WSWidgetType\":1,\"ShowMiniWidgetFrameView\":false,\"ShowMiniWidgetCircleImageView\":true,\"ShowMiniWidgetCircleSolidView\":false,\"EnableWSAddBackgroundToNumber\":true,\"DisabledAddBackgroundOpacity\":1.0,\"EnableWSAddDaysLeftText\":true,\"DisabledAddDaysLeftTextOpacity\":1.0,\"EnableWSFontSize\":true,\"DisabledFontSizeOpacity\":1.0,\"EnableWSTextLocation\":true,\"DisabledTextLocationOpacity\":1.0,\"EnableWSFontFamily\":true,\"DisabledFontFamilyOpacity\":1.0,\"WSAddBackgroundToNumber\":true,\"WSFontBackgroundColor\":{\"IsDefault\":false,\"A\":0.74901962280273438,\"R\":1.0,\"G\":1.0,\"B\":1.0,\"Hue\":0.0,\"Saturation\":0.0,\"Luminosity\":1.0},\"WSFontBackgroundColorOpacity\":75.3,\"WSTextPadding\":{\"Left\":10.0,\"Top\":-2.722,\"Right\":10.0,\"Bottom\":-2.722,\"HorizontalThickness\":20.0,\"VerticalThickness\":-5.444,\"IsEmpty\":false},\"WSSelectedFontFamily\":\"Chewy\",\"WSSelectedFontFamilyLabel\":\"Chewy\",\"WSSelectedColor\":\"#1565c0\",\"WSDaysLeft\":14,\"WSDaysLeftNumberWithSpaces\":\" 14 \",\"WSDaysLeftNumberWithNoSpaces\":\"14\",\"WSDaysLeftTextWithSpaces\":\" Days Left \",\"WSDaysLeftTextWithNumberString\":\"  Days Left: 14  \",\"WSSelectedImage\":\"USCImg011\",\"WSScreenWidthMinusTen\":374.0,\"WSHalfOfScreenWidthMinusTen\":187.0,\"TextLocationOrder\":[\"Center\",\"Top\",\"Right\",\"Bottom\",\"Left\"],\"WSTextHorizontalOptions\":{\"Alignment\":1,\"Expands\":false},\"WSTextVerticalOptions\":{\"Alignment\":2,\"Expands\":false},\"WSTextLocation\":\"Bottom\"}");
            }

            if (!miniWidgetPremadesList.Contains("UniversalMintCarDaysLeft"))
            {
                miniWidgetPremadesList.Add("UniversalMintCarDaysLeft");
                // Corner radius 72.774304 is half of the background 145.548608, which is 57.52
                // times 2.5304. The long trailing digits in such values come from floating-point
                // results stored as written.
                AppSettingsService.SetString("UniversalMintCarDaysLeft", "{\"WSFavoriteId\":\"UniversalMintCarDaysLeft\",\"WSFavoritePhotoFullFilePath\":\"/data/user/0/privolor.UniversalCountdown/files/MiniWidgetPhotos/637780453482528720.png\",\"WSAlreadyVisitedPage\":true,\"WSWidgetFontSize\":57.52,\"WSWidgetDaysLeftFontSize\":28.76,\"WSWidgetDaysLeftFontMargin\":{\"Left\":0.0,\"Top\":-17.256,\"Right\":0.0,\"Bottom\":0.0,\"HorizontalThickness\":0.0,\"VerticalThickness\":-17.256,\"IsEmpty\":false},\"WSShowDaysLeftText\":true,\"WSFontBackgroundCornerRadius\":72.774304000000015,\"WSFontBackgroundHeightWidth\":145.54860800000003,\"WSFontBackgroundMultiplierSize\":2.5304,\"WSWidgetType\":1,\"ShowMiniWidgetFrameView\":false,\"ShowMiniWidgetCircleImageView\":true,\"ShowMiniWidgetCircleSolidView\":false,\"EnableWSAddBackgroundToNumber\":true,\"DisabledAddBackgroundOpacity\":1.0,\"EnableWSAddDaysLeftText\":true,\"DisabledAddDaysLeftTextOpacity\":1.0,\"EnableWSFontSize\":true,\"DisabledFontSizeOpacity\":1.0,\"EnableWSTextLocation\":true,\"DisabledTextLocationOpacity\":1.0,\"EnableWSFontFamily\":true,\"DisabledFontFamilyOpacity\":1.0,\"WSAddBackgroundToNumber\":true,\"WSFontBackgroundColor\":{\"IsDefault\":false,\"A\":1.0,\"R\":1.0,\"G\":1.0,\"B\":1.0,\"Hue\":0.0,\"Saturation\":0.0,\"Luminosity\":1.0},\"WSFontBackgroundColorOpacity\":100.0,\"WSTextPadding\":{\"Left\":10.0,\"Top\":-2.8760000000000003,\"Right\":10.0,\"Bottom\":-2.8760000000000003,\"HorizontalThickness\":20.0,\"VerticalThickness\":-5.7520000000000007,\"IsEmpty\":false},\"WSSelectedFontFamily\":\"Chewy\",\"WSSelectedFontFamilyLabel\":\"Chewy\",\"WSSelectedColor\":\"#1de9b6\",\"WSDaysLeft\":14,\"WSDaysLeftNumberWithSpaces\":\" 14 \",\"WSDaysLeftNumberWithNoSpaces\":\"14\",\"WSDaysLeftTextWithSpaces\":\" Days Left \",\"WSDaysLeftTextWithNumberString\":\"  Days Left: 14  \",\"WSSelectedImage\":\"USCImg037\",\"WSScreenWidthMinusTen\":374.0,\"WSHalfOfScreenWidthMinusTen\":187.0,\"TextLocationOrder\":[\"Center\",\"Top\",\"Right\",\"Bottom\",\"Left\"],\"WSTextHorizontalOptions\":{\"Alignment\":1,\"Expands\":false},\"WSTextVerticalOptions\":{\"Alignment\":0,\"Expands\":false},\"WSTextLocation\":\"Top\"}");
            }

            if (!miniWidgetPremadesList.Contains("UniversalGreySmallSignDaysLeft"))
            {
                miniWidgetPremadesList.Add("UniversalGreySmallSignDaysLeft");
                // Same multiplier as the previous entry with a larger font: 72.64 times 2.5304
                // gives 183.808256.
                AppSettingsService.SetString("UniversalGreySmallSignDaysLeft", "{\"WSFavoriteId\":\"UniversalGreySmallSignDaysLeft\",\"WSFavoritePhotoFullFilePath\":\"/data/user/0/privolor.UniversalCountdown/files/MiniWidgetPhotos/637780451092077150.png\",\"WSAlreadyVisitedPage\":true,\"WSWidgetFontSize\":72.64,\"WSWidgetDaysLeftFontSize\":36.32,\"WSWidgetDaysLeftFontMargin\":{\"Left\":0.0,\"Top\":-21.791999999999998,\"Right\":0.0,\"Bottom\":0.0,\"HorizontalThickness\":0.0,\"VerticalThickness\":-21.791999999999998,\"IsEmpty\":false},\"WSShowDaysLeftText\":true,\"WSFontBackgroundCornerRadius\":91.904128000000014,\"WSFontBackgroundHeightWidth\":183.80825600000003,\"WSFontBackgroundMultiplierSize\":2.5304,\"WSWidgetType\":1,\"ShowMiniWidgetFrameView\":false,\"ShowMiniWidgetCircleImageView\":true,\"ShowMiniWidgetCircleSolidView\":false,\"EnableWSAddBackgroundToNumber\":true,\"DisabledAddBackgroundOpacity\":1.0,\"EnableWSAddDaysLeftText\":true,\"DisabledAddDaysLeftTextOpacity\":1.0,\"EnableWSFontSize\":true,\"DisabledFontSizeOpacity\":1.0,\"EnableWSTextLocation\":true,\"DisabledTextLocationOpacity\":1.0,\"EnableWSFontFamily\":true,\"DisabledFontFamilyOpacity\":1.0,\"WSAddBackgroundToNumber\":true,\"WSFontBackgroundColor\":{\"IsDefault\":false,\"A\":1.0,\"R\":1.0,\"G\":1.0,\"B\":1.0,\"Hue\":0.0,\"Saturation\":0.0,\"Luminosity\":1.0},\"WSFontBackgroundColorOpacity\":100.0,\"WSTextPadding\":{\"Left\":10.0,\"Top\":-3.632,\"Right\":10.0,\"Bottom\":-3.632,\"HorizontalThickness\":20.0,\"VerticalThickness\":-7.264,\"IsEmpty\":false},\"WSSelectedFontFamily\":\"Chewy\",\"WSSelectedFontFamilyLabel\":\"Chewy\",\"WSSelectedColor\":\"#78909c\",\"WSDaysLeft\":14,\"WSDaysLeftNumberWithSpaces\":\" 14 \",\"WSDaysLeftNumberWithNoSpaces\":\"14\",\"WSDaysLeftTextWithSpaces\":\" Days Left \",\"WSDaysLeftTextWithNumberString\":\"  Days Left: 14  \",\"WSSelectedImage\":\"USCImg003\",\"WSScreenWidthMinusTen\":374.0,\"WSHalfOfScreenWidthMinusTen\":187.0,\"TextLocationOrder\":[\"Center\",\"Top\",\"Right\",\"Bottom\",\"Left\"],\"WSTextHorizontalOptions\":{\"Alignment\":1,\"Expands\":false},\"WSTextVerticalOptions\":{\"Alignment\":0,\"Expands\":false},\"WSTextLocation\":\"Top\"}");
            }

            if (!miniWidgetPremadesList.Contains("UniversalGreyCarDaysLeftFrame"))
            {
                miniWidgetPremadesList.Add("UniversalGreyCarDaysLeftFrame");
                // A second frame-view entry with the same pattern of disabled controls and 0.4
                // opacities as the frame entry in the previous set.
                AppSettingsService.SetString("UniversalGreyCarDaysLeftFrame", "{\"WSFavoriteId\":\"UniversalGreyCarDaysLeftFrame\",\"WSFavoritePhotoFullFilePath\":\"/data/user/0/privolor.UniversalCountdown/files/MiniWidgetPhotos/637780474961928410.png\",\"WSAlreadyVisitedPage\":true,\"WSWidgetFontSize\":54.44,\"WSWidgetDaysLeftFontSize\":27.22,\"WSWidgetDaysLeftFontMargin\":{\"Left\":0.0,\"Top\":-16.331999999999997,\"Right\":0.0,\"Bottom\":0.0,\"HorizontalThickness\":0.0,\"VerticalThickness\":-16.331999999999997,\"IsEmpty\":false},\"WSShowDaysLeftText\":true,\"WSFontBackgroundCornerRadius\":75.41301,\"WSFontBackgroundHeightWidth\":150.82602,\"WSFontBackgroundMultiplierSize\":2.7705,\"WSWidgetType\":0,\"ShowMiniWidgetFrameView\":true,\"ShowMiniWidgetCircleImageView\":false,\"ShowMiniWidgetCircleSolidView\":false,\"EnableWSAddBackgroundToNumber\":false,\"DisabledAddBackgroundOpacity\":0.4,\"EnableWSAddDaysLeftText\":false,\"DisabledAddDaysLeftTextOpacity\":0.4,\"EnableWSFontSize\":false,\"DisabledFontSizeOpacity\":0.4,\"EnableWSTextLocation\":false,\"DisabledTextLocationOpacity\":0.4,\"EnableWSFontFamily\":true,\"DisabledFontFamilyOpacity\":1.0,\"WSAddBackgroundToNumber\":true,\"WSFontBackgroundColor\":{\"IsDefault\":false,\"A\":0.74901962280273438,\"R\":1.0,\"G\":1.0,\"B\":1.0,\"Hue\":0.0,\"Saturation\":0.0,\"Luminosity\":1.0},\"WSFontBackgroundColorOpacity\":75.3,\"WSTextPadding\":{\"Left\":10.0,\"Top\":-2.722,\"Right\":10.0,\"Bottom\":-2.722,\"HorizontalThickness\":20.0,\"VerticalThickness\":-5.444,\"IsEmpty\":false},\"WSSelectedFontFamily\":\"Chewy\",\"WSSelectedFontFamilyLabel\":\"Chewy\",\"WSSelectedColor\":\"#a7d0d8\",\"WSDaysLeft\":14,\"WSDaysLeftNumberWithSpaces\":\" 14 \",\"WSDaysLeftNumberWithNoSpaces\":\"14\",\"WSDaysLeftTextWithSpaces\":\" Days Left \",\"WSDaysLeftTextWithNumberString\":\"  Days Left: 14  \",\"WSSelectedImage\":\"USCImg037\",\"WSScreenWidthMinusTen\":374.0,\"WSHalfOfScreenWidthMinusTen\":187.0,\"TextLocationOrder\":[\"Center\",\"Top\",\"Right\",\"Bottom\",\"Left\"],\"WSTextHorizontalOptions\":{\"Alignment\":1,\"Expands\":false},\"WSTextVerticalOptions\":{\"Alignment\":2,\"Expands\":false},\"WSTextLocation\":\"Bottom\"}");
            }

            // Stores the list with any of the five IDs that were missing.
            MiniWidgetPremades = miniWidgetPremadesList;
        }

        /// <summary>
        /// Two designs for another app value.
        /// </summary>
        static void InitializeBeachPremades()
        {
            // Read again so that the shared defaults stay listed after the write at the end.
            var miniWidgetPremadesList = MiniWidgetPremades;

            if (!miniWidgetPremadesList.Contains("_BeachBlueChairsDaysLeft"))
            {
                miniWidgetPremadesList.Add("_BeachBlueChairsDaysLeft");
                // Both the background color's alpha and WSFontBackgroundColorOpacity are 0 here,
                // while WSAddBackgroundToNumber stays true. The multiplier 0.5361 gives a
                // background of 57.705804, smaller than the 107.64 font size.
                AppSettingsService.SetString("_BeachBlueChairsDaysLeft", "{\"WSFavoriteId\":\"_BeachBlueChairsDaysLeft\",\"WSFavoritePhotoFullFilePath\":\"\",\"WSAlreadyVisitedPage\":true,\"WSWidgetFontSize\":107.64,\"WSWidgetDaysLeftFontSize\":53.82,\"WSWidgetDaysLeftFontMargin\":{\"Left\":0.0,\"Top\":-32.292,\"Right\":0.0,\"Bottom\":0.0,\"HorizontalThickness\":0.0,\"VerticalThickness\":-32.292,\"IsEmpty\":false},\"WSShowDaysLeftText\":true,\"WSFontBackgroundCornerRadius\":28.852902,\"WSFontBackgroundHeightWidth\":57.705804,\"WSFontBackgroundMultiplierSize\":0.5361,\"WSWidgetType\":1,\"ShowMiniWidgetFrameView\":false,\"ShowMiniWidgetCircleImageView\":true,\"ShowMiniWidgetCircleSolidView\":false,\"EnableWSAddBackgroundToNumber\":true,\"DisabledAddBackgroundOpacity\":1.0,\"EnableWSAddDaysLeftText\":true,\"DisabledAddDaysLeftTextOpacity\":1.0,\"EnableWSFontSize\":true,\"DisabledFontSizeOpacity\":1.0,\"EnableWSTextLocation\":true,\"DisabledTextLocationOpacity\":1.0,\"EnableWSFontFamily\":true,\"DisabledFontFamilyOpacity\":1.0,\"WSAddBackgroundToNumber\":true,\"WSFontBackgroundColor\":{\"IsDefault\":false,\"A\":0.0,\"R\":1.0,\"G\":1.0,\"B\":1.0,\"Hue\":0.0,\"Saturation\":0.0,\"Luminosity\":1.0},\"WSFontBackgroundColorOpacity\":0.0,\"WSTextPadding\":{\"Left\":10.0,\"Top\":-5.3820000000000006,\"Right\":10.0,\"Bottom\":-5.3820000000000006,\"HorizontalThickness\":20.0,\"VerticalThickness\":-10.764000000000001,\"IsEmpty\":false},\"WSSelectedFontFamily\":\"FredokaOne\",\"WSSelectedFontFamilyLabel\":\"Fredoka One\",\"WSSelectedColor\":\"#0000ff\",\"WSDaysLeft\":28,\"WSDaysLeftNumberWithSpaces\":\" 28 \",\"WSDaysLeftNumberWithNoSpaces\":\"28\",\"WSDaysLeftTextWithSpaces\":\" Days Left \",\"WSDaysLeftTextWithNumberString\":\"  Days Left: 28  \",\"WSSelectedImage\":\"BeachImg001\",\"WSScreenWidthMinusTen\":374.0,\"WSHalfOfScreenWidthMinusTen\":187.0,\"TextLocationOrder\":[\"Center\",\"Top\",\"Right\",\"Bottom\",\"Left\"],\"WSTextHorizontalOptions\":{\"Alignment\":1,\"Expands\":false},\"WSTextVerticalOptions\":{\"Alignment\":0,\"Expands\":false},\"WSTextLocation\":\"Top\"}");
            }

            if (!miniWidgetPremadesList.Contains("BeachBlueWalkwayDaysLeft"))
            {
                miniWidgetPremadesList.Add("BeachBlueWalkwayDaysLeft");
                // Background 145.835664 is 60.32 times 2.4177, with a partly transparent
                // background at opacity 73.4.
                AppSettingsService.SetString("BeachBlueWalkwayDaysLeft", "{\"WSFavoriteId\":\"BeachBlueWalkwayDaysLeft\",\"WSFavoritePhotoFullFilePath\":\"\",\"WSAlreadyVisitedPage\":true,\"WSWidgetFontSize\":60.32,\"WSWidgetDaysLeftFontSize\":30.16,\"WSWidgetDaysLeftFontMargin\":{\"Left\":0.0,\"Top\":-18.096,\"Right\":0.0,\"Bottom\":0.0,\"HorizontalThickness\":0.0,\"VerticalThickness\":-18.096,\"IsEmpty\":false},\"WSShowDaysLeftText\":true,\"WSFontBackgroundCornerRadius\":72.917832,\"WSFontBackgroundHeightWidth\":145.835664,\"WSFontBackgroundMultiplierSize\":2.4177,\"WSWidgetType\":1,\"ShowMiniWidgetFrameView\":false,\"ShowMiniWidgetCircleImageView\":true,\"ShowMiniWidgetCircleSolidView\":false,\"EnableWSAddBackgroundToNumber\":true,\"DisabledAddBackgroundOpacity\":1.0,\"EnableWSAddDaysLeftText\":true,\"DisabledAddDaysLeftTextOpacity\":1.0,\"EnableWSFontSize\":true,\"DisabledFontSizeOpacity\":1.0,\"EnableWSTextLocation\":true,\"DisabledTextLocationOpacity\":1.0,\"EnableWSFontFamily\":true,\"DisabledFontFamilyOpacity\":1.0,\"WSAddBackgroundToNumber\":true,\"WSFontBackgroundColor\":{\"IsDefault\":false,\"A\":0.729411780834198,\"R\":1.0,\"G\":1.0,\"B\":1.0,\"Hue\":0.0,\"Saturation\":0.0,\"Luminosity\":1.0},\"WSFontBackgroundColorOpacity\":73.4,\"WSTextPadding\":{\"Left\":10.0,\"Top\":-3.016,\"Right\":10.0,\"Bottom\":-3.016,\"HorizontalThickness\":20.0,\"VerticalThickness\":-6.032,\"IsEmpty\":false},\"WSSelectedFontFamily\":\"BubblegumSans\",\"WSSelectedFontFamilyLabel\":\"Bubblegum Sans\",\"WSSelectedColor\":\"#2790b0\",\"WSDaysLeft\":28,\"WSDaysLeftNumberWithSpaces\":\" 28 \",\"WSDaysLeftNumberWithNoSpaces\":\"28\",\"WSDaysLeftTextWithSpaces\":\" Days Left \",\"WSDaysLeftTextWithNumberString\":\"  Days Left: 28  \",\"WSSelectedImage\":\"BeachImg002\",\"WSScreenWidthMinusTen\":374.0,\"WSHalfOfScreenWidthMinusTen\":187.0,\"TextLocationOrder\":[\"Center\",\"Top\",\"Right\",\"Bottom\",\"Left\"],\"WSTextHorizontalOptions\":{\"Alignment\":1,\"Expands\":false},\"WSTextVerticalOptions\":{\"Alignment\":2,\"Expands\":false},\"WSTextLocation\":\"Bottom\"}");
            }

            // Writes back the list with any of the two IDs that were missing.
            MiniWidgetPremades = miniWidgetPremadesList;
        }

        static void InitializeCruisePremades()
        {
            var miniWidgetPremadesList = MiniWidgetPremades;

            MiniWidgetPremades = miniWidgetPremadesList;
        }

        static void InitializeCountItDownPremades()
        {
            var miniWidgetPremadesList = MiniWidgetPremades;

            MiniWidgetPremades = miniWidgetPremadesList;
        }

        static void InitializeCountdownToTheWeddingPremades()
        {
            var miniWidgetPremadesList = MiniWidgetPremades;

            MiniWidgetPremades = miniWidgetPremadesList;
        }

        /// <summary>
        /// A boolean stored under a fixed key. InitializePremadeMiniWidgets sets it to true at its
        /// end, and no other member here reads it.
        /// </summary>
        public static bool AddedNewPremades
        {
            get
            {
                // Returns whatever AppSettingsService.GetBool gives for the key, including before
                // the key has ever been set.
                return AppSettingsService.GetBool("AddedNewPremades_01_21_2022");
            }
            set
            {
                AppSettingsService.SetBool("AddedNewPremades_01_21_2022", value);
            }
        }

        /// <summary>
        /// A boolean stored under a fixed key that no other member of this class reads or writes,
        /// so its value is set entirely by callers.
        /// </summary>
        public static bool MiniWidgetIntroStepsComplete
        {
            get
            {
                return AppSettingsService.GetBool("MiniWidgetIntroStepsComplete");
            }
            set
            {
                AppSettingsService.SetBool("MiniWidgetIntroStepsComplete", value);
            }
        }

    }
}
