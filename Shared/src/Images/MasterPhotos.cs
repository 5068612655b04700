/*
 * Supplies lists of image names chosen by the app variant held in
 * Models.AppSettings.CurrentAppNameEnum, plus the image files found in an app-data folder. Switch
 * statements on that setting pick a per-variant catalog of bundled names, a short free subset or a
 * single default name, and each one is built as a new list on every call. GetAllPhotos and
 * GetAllUserAndUnlockedPhotos merge a catalog with the user's files. The order is the user's files
 * first, then names from Models.AppSettings.UnlockedImages, then the rest of the catalog, with
 * Models.AppSettings.FullApp deciding whether the unlocked list or the whole catalog is used.
 * Nothing is cached, so every call re-reads the settings and the folder and reflects the variant
 * and flag current at that moment.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xamarin.Essentials;

namespace Shared.Images
{
    public static class MasterPhotos
    {

        /// <summary>
        /// Maps the current variant to one image name. For most variants this is the first entry of
        /// that variant's free list. For example, BirthdayCountdown gives "BirthdayImg0009", which
        /// also leads GetBirthdayCountdownFreeImages, and the catalog contains the name too.
        /// </summary>
        public static string GetCurrentAppDefaltImage()
        {
            // The empty start value is never returned, because every path through the switch,
            // including default, assigns a name.
            string retVal = "";

            // Several variants resolve to the same name. CountdownToTheMouse,
            // CountdownWidgetAndMore, RetirementCountdown and the default all give "img_004", and
            // HolidayCountdown and VacationCountdown both give "VacHolImg0007".
            switch (Models.AppSettings.CurrentAppNameEnum)
            {
                case Enums.AppNameEnum.CountdownToTheMouse:
                    retVal = "img_004";
                    break;
                case Enums.AppNameEnum.CountdownToTheBeach:
                    retVal = "BeachImg001";
                    break;
                case Enums.AppNameEnum.UniversalStudiosCountdown:
                    retVal = "USCImg011";
                    break;
                case Enums.AppNameEnum.CountdownToTheMouseDisneyland:
                    retVal = "DLImg1073";
                    break;
                case Enums.AppNameEnum.CountdownToTheCruise:
                    retVal = "CTTCImg1001";
                    break;
                case Enums.AppNameEnum.CountItDown:
                    retVal = "CIDImg1001";
                    break;
                case Enums.AppNameEnum.CountdownToTheWedding:
                    retVal = "CTTWImg1001";
                    break;
                case Enums.AppNameEnum.BirthdayCountdown:
                    retVal = "BirthdayImg0009";
                    break;
                case Enums.AppNameEnum.CountdownWidgetAndMore:
                    retVal = "img_004";
                    break;
                case Enums.AppNameEnum.DisCruiseCountdown:
                    retVal = "DisCruiseImg1036";
                    break;
                case Enums.AppNameEnum.NewYearCountdown:
                    retVal = "NewYearImg0011";
                    break;
                case Enums.AppNameEnum.RetirementCountdown:
                    retVal = "img_004";
                    break;
                case Enums.AppNameEnum.HolidayCountdown:
                    retVal = "VacHolImg0007";
                    break;
                case Enums.AppNameEnum.VacationCountdown:
                    retVal = "VacHolImg0007";
                    break;
                case Enums.AppNameEnum.ChristmasCountdown:
                    retVal = "ChristmasImg0069";
                    break;
                // Any enum value without its own case lands here, so the method always returns a
                // non-empty name.
                default:
                    retVal = "img_004";
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Builds the full ordered list: device files, then unlocked catalog names, then the
        /// remaining catalog. For example, with FullApp unset on the beach variant, UnlockedImages
        /// ["BeachImg005"] and one device file, the result is that file's path, "BeachImg005",
        /// "BeachImg001" to "BeachImg004", then "BeachImg006" onward. "BeachImg005" appears once
        /// because SortPhotos removes it from the catalog copy.
        /// </summary>
        public static List<string> GetAllPhotos()
        {
            // Device entries are full file paths, while catalog entries are bare names. The
            // returned list therefore mixes both forms, and consumers must handle each.
            List<string> userDevicePhotos = GetUserDevicePhotos();

            List<string> unlockedImages = new List<string>();
            // With FullApp set, the unlocked list stays empty, so SortPhotos removes nothing and
            // the whole catalog follows the device files in its own order. Otherwise unlocked
            // names are pulled ahead of the locked ones.
            if (!Models.AppSettings.FullApp)
                unlockedImages = Models.AppSettings.UnlockedImages;

            // AppPhotos builds a new list on each read, so the removals SortPhotos makes change
            // only this copy and never affect later reads of the catalog.
            return SortPhotos(AppPhotos, userDevicePhotos, unlockedImages);
        }

        /// <summary>
        /// Unlike GetAllPhotos, this leaves locked catalog images out. With FullApp unset it
        /// returns device files plus UnlockedImages. With FullApp set, every catalog image counts
        /// as available and follows the device files.
        /// </summary>
        public static List<string> GetAllUserAndUnlockedPhotos()
        {
            List<string> userDevicePhotos = GetUserDevicePhotos();

            List<string> unlockedImages = new List<string>();
            if (!Models.AppSettings.FullApp)
                unlockedImages = Models.AppSettings.UnlockedImages;
            else
                unlockedImages = AppPhotos;

            // No duplicates are removed here. A name listed twice in UnlockedImages, or a device
            // path equal to a catalog name, appears twice in the result.
            List<string> allList = new List<string>();
            allList.AddRange(userDevicePhotos);
            allList.AddRange(unlockedImages);
            return allList;
        }

        /// <summary>
        /// Orders photos as device files, then unlocked names, then the catalog entries that
        /// remain. It mutates appPhotos by removing each unlocked name, so the caller must pass a
        /// list it owns. Example: catalog [A,B,C], unlocked [C,X] and device [p] give [p,C,X,A,B];
        /// X is kept even though the catalog lacks it.
        /// </summary>
        public static List<string> SortPhotos(List<string> appPhotos, List<string> userDevicePhotos, List<string> unlockedImages)
        {
            List<string> newList = new List<string>();
            // Removal happens before any AddRange, so each unlocked catalog name ends up only in
            // the unlocked section and is not repeated in the catalog section.
            foreach (string item in unlockedImages)
            {
                // List.Remove compares strings ordinally and case-sensitively, and drops only the
                // first matching entry. It returns false when there is no match, so an unlocked
                // name absent from the catalog is simply skipped here and still added below.
                appPhotos.Remove(item);
            }

            // The order of these three AddRange calls alone defines the result order. Swapping
            // them would move the user's files behind the catalog.
            newList.AddRange(userDevicePhotos);
            newList.AddRange(unlockedImages);
            newList.AddRange(appPhotos);

            return newList;
        }

        /// <summary>
        /// Lists the files directly inside the UDCUserPhotos folder under
        /// FileSystem.AppDataDirectory, without searching subfolders, and returns their full paths
        /// in descending string order. Both merge methods call it first, so an empty result just
        /// means the merged lists start with catalog names.
        /// </summary>
        public static List<string> GetUserDevicePhotos()
        {
            List<string> userPhotos = new List<string>();
            // The try covers both the path build and the listing. Any exception, such as the
            // folder not existing yet, is discarded, and the empty list created above is returned.
            try
            {
                string localAppDataPhotosPath = Path.Combine(FileSystem.AppDataDirectory, "UDCUserPhotos");
                // Ordering compares whole path strings with the default culture-aware comparer,
                // not file dates. For files named photo9 and photo10 in the folder, photo9 sorts
                // first because its character '9' outranks '1'.
                userPhotos = Directory.GetFiles(localAppDataPhotosPath).ToList().OrderByDescending(x => x).ToList();
            }
            catch (Exception)
            {
            }

            return userPhotos;
        }

        /// <summary>
        /// The full catalog of bundled names for the current variant. Its order is the order
        /// GetAllPhotos uses for entries that are neither device files nor unlocked. Every branch
        /// yields a newly built list, so a caller may modify the result, as SortPhotos does.
        /// </summary>
        public static List<string> AppPhotos
        {
            get
            {
                List<string> retVal = null;

                // Each case reads one of the catalog getters below. Those getters themselves
                // allocate a new list per read, so retVal is never shared between calls.
                switch (Models.AppSettings.CurrentAppNameEnum)
                {
                    case Enums.AppNameEnum.CountdownToTheMouse:
                        retVal = DisneyAppPhotos;
                        break;
                    case Enums.AppNameEnum.CountdownToTheBeach:
                        retVal = BeachAppPhotos;
                        break;
                    case Enums.AppNameEnum.CountdownToTheMouseDisneyland:
                        retVal = DisneylandAppPhotos;
                        break;
                    case Enums.AppNameEnum.UniversalStudiosCountdown:
                        retVal = UniversalStudiosPhotos;
                        break;
                    case Enums.AppNameEnum.CountdownToTheCruise:
                        retVal = CruiseAppPhotos;
                        break;
                    case Enums.AppNameEnum.CountItDown:
                        retVal = CountItDownAppPhotos;
                        break;
                    case Enums.AppNameEnum.CountdownToTheWedding:
                        retVal = CountdownToTheWeddingAppPhotos;
                        break;
                    case Enums.AppNameEnum.BirthdayCountdown:
                        retVal = BirthdayAppPhotos;
                        break;
                    case Enums.AppNameEnum.CountdownWidgetAndMore:
                        retVal = CountdownWidgetAndMoreAppPhotos;
                        break;
                    case Enums.AppNameEnum.DisCruiseCountdown:
                        retVal = DisCruiseAppPhotos;
                        break;
                    case Enums.AppNameEnum.NewYearCountdown:
                        retVal = NewYearAppPhotos;
                        break;
                    case Enums.AppNameEnum.RetirementCountdown:
                        retVal = RetirementAppPhotos;
                        break;
                    case Enums.AppNameEnum.ChristmasCountdown:
                        retVal = ChristmasAppPhotos;
                        break;
                    // HolidayCountdown and VacationCountdown get the same combined catalog: every
                    // VacationHolidayAppPhotos name followed by every BeachAppPhotos name. For
                    // these variants, merged lists therefore show the VacHol names before the
                    // beach ones.
                    case Enums.AppNameEnum.HolidayCountdown:
                        List<string> tempList = new List<string>();
                        tempList.AddRange(VacationHolidayAppPhotos);
                        tempList.AddRange(BeachAppPhotos);
                        retVal = tempList;
                        break;
                    // Same combined catalog as the Holiday case, built into its own local list.
                    case Enums.AppNameEnum.VacationCountdown:
                        List<string> tempList2 = new List<string>();
                        tempList2.AddRange(VacationHolidayAppPhotos);
                        tempList2.AddRange(BeachAppPhotos);
                        retVal = tempList2;
                        break;
                    // Variants without a case fall back to DisneyAppPhotos. That catalog contains
                    // "img_004", the name GetCurrentAppDefaltImage returns for the same fallback.
                    default:
                        retVal = DisneyAppPhotos;
                        break;
                }

                return retVal;
            }
        }

        /// <summary>
        /// Returns the free subset for the current variant by delegating to one of the
        /// Get...FreeImages methods below. There is no default branch, so an enum value without a
        /// case leaves retVal at its null start. In that case the method returns null rather than
        /// an empty list.
        /// </summary>
        public static List<string> GetCurrentAppFreePhotos()
        {
            List<string> retVal = null;

            switch (Models.AppSettings.CurrentAppNameEnum)
            {
                case Enums.AppNameEnum.CountdownToTheMouse:
                    retVal = GetDisneyCountdownFreeImages();
                    break;
                case Enums.AppNameEnum.CountdownToTheBeach:
                    retVal = GetBeachCountdownFreeImages();
                    break;
                case Enums.AppNameEnum.CountdownToTheMouseDisneyland:
                    retVal = GetDisneylandCountdownFreeImages();
                    break;
                case Enums.AppNameEnum.UniversalStudiosCountdown:
                    retVal = GetUniversalStudiosCountdownFreeImages();
                    break;
                case Enums.AppNameEnum.CountdownToTheCruise:
                    retVal = GetCruiseCountdownFreeImages();
                    break;
                case Enums.AppNameEnum.CountItDown:
                    retVal = GetCountItDownFreeImages();
                    break;
                case Enums.AppNameEnum.CountdownToTheWedding:
                    retVal = GetCountdownToTheWeddingFreeImages();
                    break;
                case Enums.AppNameEnum.BirthdayCountdown:
                    retVal = GetBirthdayCountdownFreeImages();
                    break;
                case Enums.AppNameEnum.CountdownWidgetAndMore:
                    retVal = GetCountdownWidgetAndMoreFreeImages();
                    break;
                case Enums.AppNameEnum.DisCruiseCountdown:
                    retVal = GetDisCruiseCountdownFreeImages();
                    break;
                case Enums.AppNameEnum.NewYearCountdown:
                    retVal = GetNewYearCountdownFreeImages();
                    break;
                case Enums.AppNameEnum.RetirementCountdown:
                    retVal = GetRetirementCountdownFreeImages();
                    break;
                case Enums.AppNameEnum.ChristmasCountdown:
                    retVal = GetChristmasCountdownFreeImages();
                    break;
                // HolidayCountdown and VacationCountdown share one free list, just as they share a
                // catalog in AppPhotos.
                case Enums.AppNameEnum.HolidayCountdown:
                    retVal = GetVacationHolidayFreeImages();
                    break;
                case Enums.AppNameEnum.VacationCountdown:
                    retVal = GetVacationHolidayFreeImages();
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Each free-list method builds a new list on every call, so callers can change the result
        /// without affecting later calls. The four names here all occur in DisneyAppPhotos, and
        /// "img_004" is this variant's default.
        /// </summary>
        public static List<string> GetDisneyCountdownFreeImages()
        {
            List<string> tempList = new List<string>
            {
                "img_004", "img_001", "img_029", "img_022"
            };

            return tempList;
        }

        /// <summary>
        /// These are the first three entries of BeachAppPhotos, and "BeachImg001" is the variant's
        /// default.
        /// </summary>
        public static List<string> GetBeachCountdownFreeImages()
        {
            List<string> tempList = new List<string>
            {
                "BeachImg001", "BeachImg002", "BeachImg003"
            };

            return tempList;
        }

        /// <summary>
        /// All three names fall inside DisneylandAppPhotos, and "DLImg1073" is this variant's
        /// default image.
        /// </summary>
        public static List<string> GetDisneylandCountdownFreeImages()
        {
            List<string> tempList = new List<string>
            {
                "DLImg1073", "DLImg1046", "DLImg1032"
            };

            return tempList;
        }

        /// <summary>
        /// These three names, in this order, also open UniversalStudiosPhotos, so they lead the
        /// catalog section of GetAllPhotos for this variant.
        /// </summary>
        public static List<string> GetUniversalStudiosCountdownFreeImages()
        {
            List<string> tempList = new List<string>
            {
                "USCImg011", "USCImg037", "USCImg003"
            };

            return tempList;
        }

        /// <summary>
        /// Both names occur in CruiseAppPhotos, and "CTTCImg1001" is the variant's default.
        /// </summary>
        public static List<string> GetCruiseCountdownFreeImages()
        {
            List<string> tempList = new List<string>
            {
                "CTTCImg1001", "CTTCImg1009"
            };

            return tempList;
        }

        /// <summary>
        /// Both names occur in CountItDownAppPhotos, and "CIDImg1001" is the variant's default.
        /// </summary>
        public static List<string> GetCountItDownFreeImages()
        {
            List<string> tempList = new List<string>
            {
                "CIDImg1001", "CIDImg1047"
            };

            return tempList;
        }

        /// <summary>
        /// Both names occur in CountdownToTheWeddingAppPhotos, and "CTTWImg1001" is the variant's
        /// default.
        /// </summary>
        public static List<string> GetCountdownToTheWeddingFreeImages()
        {
            List<string> tempList = new List<string>
            {
                "CTTWImg1001", "CTTWImg1040"
            };

            return tempList;
        }

        /// <summary>
        /// Both names occur in BirthdayAppPhotos; "BirthdayImg0074" is its last entry and
        /// "BirthdayImg0009" is the default.
        /// </summary>
        public static List<string> GetBirthdayCountdownFreeImages()
        {
            List<string> tempList = new List<string>
            {
                "BirthdayImg0009", "BirthdayImg0074"
            };

            return tempList;
        }

        /// <summary>
        /// CountdownWidgetAndMore and RetirementCountdown return identical one-name free lists.
        /// </summary>
        public static List<string> GetCountdownWidgetAndMoreFreeImages()
        {
            List<string> tempList = new List<string>
            {
                "CTIImg1009"
            };

            return tempList;
        }

        /// <summary>
        /// All three names occur in DisCruiseAppPhotos, and "DisCruiseImg1036" is the variant's
        /// default.
        /// </summary>
        public static List<string> GetDisCruiseCountdownFreeImages()
        {
            List<string> tempList = new List<string>
            {
                "DisCruiseImg1036", "DisCruiseImg1004", "DisCruiseImg1011"
            };

            return tempList;
        }

        /// <summary>
        /// Serves both HolidayCountdown and VacationCountdown through GetCurrentAppFreePhotos. Its
        /// entries come from VacationHolidayAppPhotos.
        /// </summary>
        public static List<string> GetVacationHolidayFreeImages()
        {
            List<string> tempList = new List<string>
            {
                "VacHolImg0007", "VacHolImg0007"
            };

            return tempList;
        }

        /// <summary>
        /// Both names occur in NewYearAppPhotos, and "NewYearImg0011" is the variant's default.
        /// </summary>
        public static List<string> GetNewYearCountdownFreeImages()
        {
            List<string> tempList = new List<string>
            {
                "NewYearImg0011", "NewYearImg0019"
            };

            return tempList;
        }

        /// <summary>
        /// Same single-name list as GetCountdownWidgetAndMoreFreeImages.
        /// </summary>
        public static List<string> GetRetirementCountdownFreeImages()
        {
            List<string> tempList = new List<string>
            {
                "CTIImg1009"
            };

            return tempList;
        }

        /// <summary>
        /// Both names occur in ChristmasAppPhotos, and "ChristmasImg0069" is the variant's default.
        /// </summary>
        public static List<string> GetChristmasCountdownFreeImages()
        {
            List<string> tempList = new List<string>
            {
                "ChristmasImg0069", "ChristmasImg0059"
            };

            return tempList;
        }

        /// <summary>
        /// Serves CountdownToTheMouse and every variant without its own case in AppPhotos. The list
        /// is not in numeric order: the img_3xxx run comes first, then img_2xxx, then the shorter
        /// names. GetAllPhotos keeps this exact order for the remaining entries, so reordering here
        /// changes what users see first.
        /// </summary>
        public static List<string> DisneyAppPhotos
        {
            get
            {
                List<string> tempList = new List<string>
                {
                    "img_3001", "img_3002", "img_3003", "img_3004", "img_3005", "img_3006", "img_3007", "img_3008", "img_3009", "img_3010", "img_3011", "img_3012", "img_3013", "img_3014", "img_3015", "img_3016", "img_3017", "img_3018", "img_3019", "img_3020", "img_3021", "img_3022", "img_3023", "img_3024", "img_3025", "img_3026", "img_3027", "img_3028", "img_3029", "img_3030", "img_3031", "img_3032", "img_3033", "img_3034", "img_3035", "img_3036", "img_3037", "img_3038", "img_3039", "img_3040", "img_3041", "img_3042", "img_3043", "img_3044", "img_3045", "img_3046", "img_3047", "img_3048", "img_3049", "img_3050", "img_3051", "img_3052", "img_3053", "img_3054", "img_3055", "img_3056", "img_3057", "img_3058", "img_3059", "img_3060", "img_3061", "img_3062", "img_3063", "img_3064", "img_3065", "img_3066", "img_3067", "img_3068", "img_3069", "img_3070", "img_3071", "img_3072", "img_3073", "img_3074", "img_3075", "img_3076", "img_3077", "img_3078", "img_3079", "img_3080", "img_3081", "img_3082", "img_3083", "img_3084", "img_3085", "img_3086", "img_3087", "img_3088", "img_3089", "img_3090", "img_3091", "img_3092", "img_3093", "img_3094", "img_3095", "img_3096", "img_3097", "img_3098", "img_3099", "img_3100", "img_3101", "img_3102", "img_2001", "img_2002", "img_2003", "img_2004", "img_2005", "img_2006", "img_2007", "img_2008", "img_2009", "img_2010", "img_2012", "img_2013", "img_2014", "img_2015", "img_2016", "img_2017", "img_2018", "img_2020", "img_2021", "img_2022", "img_2023", "img_2024", "img_2025", "img_2026", "img_2027", "img_2028", "img_2032", "img_2033", "img_2034", "img_2035", "img_2036", "img_001", "img_002", "img_004", "img_006", "img_007", "img_008", "img_010", "img_013", "img_014", "img_015", "img_019", "img_020", "img_021", "img_022", "img_023", "img_024", "img_025", "img_026", "img_027", "img_028", "img_029", "img_031", "img_033", "img_035", "img_036", "img_038", "img_039", "img_101", "img_102", "img_103", "img_110", "img_112", "img_116", "img_117", "img_118", "img_119", "img_121", "img_125", "img_126", "img_127", "img_131", "img_132", "img_138", "img_140", "img_143", "img_144", "img_145", "img_146"
                };

                return tempList;
            }
        }

        /// <summary>
        /// A one-entry catalog identical to RetirementAppPhotos. It shares its only name,
        /// "DLImg1001", with DisneylandAppPhotos.
        /// </summary>
        public static List<string> CountdownWidgetAndMoreAppPhotos
        {
            get
            {
                List<string> tempList = new List<string>
                {
                    "DLImg1001"
                };

                return tempList;
            }
        }

        /// <summary>
        /// Contains all three DisCruise free names. Any of them that is in UnlockedImages moves
        /// ahead of this run in GetAllPhotos; the others stay at their positions here.
        /// </summary>
        public static List<string> DisCruiseAppPhotos
        {
            get
            {
                List<string> tempList = new List<string>
                {
                    "DisCruiseImg1001", "DisCruiseImg1002", "DisCruiseImg1003", "DisCruiseImg1004", "DisCruiseImg1005", "DisCruiseImg1006", "DisCruiseImg1007", "DisCruiseImg1008", "DisCruiseImg1009", "DisCruiseImg1010", "DisCruiseImg1011", "DisCruiseImg1012", "DisCruiseImg1013", "DisCruiseImg1014", "DisCruiseImg1015", "DisCruiseImg1016", "DisCruiseImg1017", "DisCruiseImg1018", "DisCruiseImg1019", "DisCruiseImg1020", "DisCruiseImg1021", "DisCruiseImg1022", "DisCruiseImg1023", "DisCruiseImg1024", "DisCruiseImg1025", "DisCruiseImg1026", "DisCruiseImg1027", "DisCruiseImg1028", "DisCruiseImg1029", "DisCruiseImg1030", "DisCruiseImg1031", "DisCruiseImg1032", "DisCruiseImg1033", "DisCruiseImg1034", "DisCruiseImg1035", "DisCruiseImg1036", "DisCruiseImg1037", "DisCruiseImg1038", "DisCruiseImg1039", "DisCruiseImg1040"
                };

                return tempList;
            }
        }

        /// <summary>
        /// A one-entry catalog identical to CountdownWidgetAndMoreAppPhotos.
        /// </summary>
        public static List<string> RetirementAppPhotos
        {
            get
            {
                List<string> tempList = new List<string>
                {
                    "DLImg1001"
                };

                return tempList;
            }
        }

        /// <summary>
        /// Contains the variant default "NewYearImg0011". Unless it is unlocked, GetAllPhotos
        /// returns it at its position in this run, after the device files.
        /// </summary>
        public static List<string> NewYearAppPhotos
        {
            get
            {
                List<string> tempList = new List<string>
                {
                    "NewYearImg0001", "NewYearImg0002", "NewYearImg0003", "NewYearImg0004", "NewYearImg0005", "NewYearImg0006", "NewYearImg0007", "NewYearImg0008", "NewYearImg0009", "NewYearImg0010", "NewYearImg0011", "NewYearImg0012", "NewYearImg0013", "NewYearImg0014", "NewYearImg0015", "NewYearImg0016", "NewYearImg0017", "NewYearImg0018", "NewYearImg0019", "NewYearImg0020", "NewYearImg0021", "NewYearImg0022", "NewYearImg0023", "NewYearImg0024", "NewYearImg0025", "NewYearImg0026", "NewYearImg0027", "NewYearImg0028", "NewYearImg0029", "NewYearImg0030", "NewYearImg0031", "NewYearImg0032", "NewYearImg0033", "NewYearImg0034", "NewYearImg0035", "NewYearImg0036", "NewYearImg0037", "NewYearImg0038", "NewYearImg0039", "NewYearImg0040", "NewYearImg0041", "NewYearImg0042", "NewYearImg0043", "NewYearImg0044", "NewYearImg0045", "NewYearImg0046", "NewYearImg0047", "NewYearImg0048", "NewYearImg0049", "NewYearImg0050", "NewYearImg0051"
                };

                return tempList;
            }
        }

        /// <summary>
        /// In AppPhotos this list is always combined with BeachAppPhotos and placed ahead of it,
        /// for both Holiday and Vacation variants.
        /// </summary>
        public static List<string> VacationHolidayAppPhotos
        {
            get
            {
                List<string> tempList = new List<string>
                {
                    "VacHolImg0001", "VacHolImg0002", "VacHolImg0003", "VacHolImg0004", "VacHolImg0005", "VacHolImg0006", "VacHolImg0007", "VacHolImg0008", "VacHolImg0009", "VacHolImg0010", "VacHolImg0011", "VacHolImg0012", "VacHolImg0013", "VacHolImg0014", "VacHolImg0015", "VacHolImg0016", "VacHolImg0017", "VacHolImg0018", "VacHolImg0019", "VacHolImg0020", "VacHolImg0021", "VacHolImg0022", "VacHolImg0023", "VacHolImg0024", "VacHolImg0025", "VacHolImg0026", "VacHolImg0027", "VacHolImg0028", "VacHolImg0029", "VacHolImg0030", "VacHolImg0031", "VacHolImg0032", "VacHolImg0033", "VacHolImg0034", "VacHolImg0035", "VacHolImg0036", "VacHolImg0037", "VacHolImg0038", "VacHolImg0039", "VacHolImg0040", "VacHolImg0041", "VacHolImg0042", "VacHolImg0043", "VacHolImg0044", "VacHolImg0045", "VacHolImg0046", "VacHolImg0047", "VacHolImg0048", "VacHolImg0049", "VacHolImg0050", "VacHolImg0051", "VacHolImg0052", "VacHolImg0053", "VacHolImg0054", "VacHolImg0055", "VacHolImg0056", "VacHolImg0057", "VacHolImg0058", "VacHolImg0059", "VacHolImg0060", "VacHolImg0061", "VacHolImg0062", "VacHolImg0063", "VacHolImg0064", "VacHolImg0065", "VacHolImg0066", "VacHolImg0067", "VacHolImg0068", "VacHolImg0069"
                };
                return tempList;
            }
        }

        /// <summary>
        /// Holds two numbered runs, the three-digit names and then the four-digit ones. The Holiday
        /// and Vacation catalogs append this whole list after the VacHol names.
        /// </summary>
        public static List<string> BeachAppPhotos
        {
            get
            {
                List<string> tempList = new List<string>
                {
                    "BeachImg001", "BeachImg002", "BeachImg003", "BeachImg004", "BeachImg005", "BeachImg006", "BeachImg007", "BeachImg008", "BeachImg009", "BeachImg010", "BeachImg011", "BeachImg012", "BeachImg013", "BeachImg014", "BeachImg015", "BeachImg016", "BeachImg017", "BeachImg018", "BeachImg019", "BeachImg020", "BeachImg021", "BeachImg022", "BeachImg023", "BeachImg024", "BeachImg025", "BeachImg026", "BeachImg027", "BeachImg028", "BeachImg029", "BeachImg030", "BeachImg031", "BeachImg032", "BeachImg033", "BeachImg034", "BeachImg035", "BeachImg036", "BeachImg037", "BeachImg038", "BeachImg039", "BeachImg040", "BeachImg041", "BeachImg042", "BeachImg043", "BeachImg044", "BeachImg045", "BeachImg046", "BeachImg047", "BeachImg048", "BeachImg049", "BeachImg050", "BeachImg051", "BeachImg052", "BeachImg053", "BeachImg054", "BeachImg055", "BeachImg056", "BeachImg057", "BeachImg058", "BeachImg059", "BeachImg060", "BeachImg061", "BeachImg062", "BeachImg063", "BeachImg064", "BeachImg065", "BeachImg066", "BeachImg067", "BeachImg068", "BeachImg069", "BeachImg070", "BeachImg071", "BeachImg072", "BeachImg073", "BeachImg074", "BeachImg075", "BeachImg076", "BeachImg077", "BeachImg078", "BeachImg079", "BeachImg080", "BeachImg081", "BeachImg082", "BeachImg083", "BeachImg084", "BeachImg085", "BeachImg086", "BeachImg087", "BeachImg088", "BeachImg089", "BeachImg090", "BeachImg091", "BeachImg092", "BeachImg093", "BeachImg094", "BeachImg095", "BeachImg096", "BeachImg097", "BeachImg098", "BeachImg099", "BeachImg100", "BeachImg101", "BeachImg102", "BeachImg103", "BeachImg104", "BeachImg105", "BeachImg106", "BeachImg107", "BeachImg108", "BeachImg109", "BeachImg110", "BeachImg111", "BeachImg112", "BeachImg113", "BeachImg1001", "BeachImg1002", "BeachImg1003", "BeachImg1004", "BeachImg1005", "BeachImg1006", "BeachImg1007", "BeachImg1008", "BeachImg1009", "BeachImg1010", "BeachImg1011", "BeachImg1012", "BeachImg1013", "BeachImg1014", "BeachImg1015", "BeachImg1016", "BeachImg1017", "BeachImg1018", "BeachImg1019", "BeachImg1020", "BeachImg1021", "BeachImg1022", "BeachImg1023", "BeachImg1024", "BeachImg1025", "BeachImg1026", "BeachImg1027", "BeachImg1028", "BeachImg1029", "BeachImg1030", "BeachImg1031", "BeachImg1032"
                };
                return tempList;
            }
        }

        /// <summary>
        /// Catalog for the Disneyland variant. Its first entry, "DLImg1001", is also the only entry
        /// of the Widget and Retirement catalogs.
        /// </summary>
        public static List<string> DisneylandAppPhotos
        {
            get
            {
                List<string> tempList = new List<string>
                {
                    "DLImg1001", "DLImg1002", "DLImg1003", "DLImg1004", "DLImg1005", "DLImg1006", "DLImg1007", "DLImg1008", "DLImg1009", "DLImg1010", "DLImg1011", "DLImg1012", "DLImg1013", "DLImg1014", "DLImg1015", "DLImg1016", "DLImg1017", "DLImg1018", "DLImg1019", "DLImg1020", "DLImg1021", "DLImg1022", "DLImg1023", "DLImg1024", "DLImg1025", "DLImg1026", "DLImg1027", "DLImg1028", "DLImg1029", "DLImg1030", "DLImg1031", "DLImg1032", "DLImg1033", "DLImg1034", "DLImg1035", "DLImg1036", "DLImg1037", "DLImg1038", "DLImg1039", "DLImg1040", "DLImg1041", "DLImg1042", "DLImg1043", "DLImg1044", "DLImg1045", "DLImg1046", "DLImg1047", "DLImg1048", "DLImg1049", "DLImg1050", "DLImg1051", "DLImg1052", "DLImg1053", "DLImg1054", "DLImg1055", "DLImg1056", "DLImg1057", "DLImg1058", "DLImg1059", "DLImg1060", "DLImg1061", "DLImg1062", "DLImg1063", "DLImg1064", "DLImg1065", "DLImg1066", "DLImg1067", "DLImg1068", "DLImg1069", "DLImg1070", "DLImg1071", "DLImg1072", "DLImg1073", "DLImg1074", "DLImg1075", "DLImg1076", "DLImg1077", "DLImg1078"
                };

                return tempList;
            }
        }

        /// <summary>
        /// Contains both Christmas free names. The default "ChristmasImg0069" sits near the end, so
        /// without unlocking it appears late in GetAllPhotos.
        /// </summary>
        public static List<string> ChristmasAppPhotos
        {
            get
            {
                List<string> tempList = new List<string>
                {
                    "ChristmasImg0001", "ChristmasImg0002", "ChristmasImg0003", "ChristmasImg0004", "ChristmasImg0005", "ChristmasImg0006", "ChristmasImg0007", "ChristmasImg0008", "ChristmasImg0009", "ChristmasImg0010", "ChristmasImg0011", "ChristmasImg0012", "ChristmasImg0013", "ChristmasImg0014", "ChristmasImg0015", "ChristmasImg0016", "ChristmasImg0017", "ChristmasImg0018", "ChristmasImg0019", "ChristmasImg0020", "ChristmasImg0021", "ChristmasImg0022", "ChristmasImg0023", "ChristmasImg0024", "ChristmasImg0025", "ChristmasImg0026", "ChristmasImg0027", "ChristmasImg0028", "ChristmasImg0029", "ChristmasImg0030", "ChristmasImg0031", "ChristmasImg0032", "ChristmasImg0033", "ChristmasImg0034", "ChristmasImg0035", "ChristmasImg0036", "ChristmasImg0037", "ChristmasImg0038", "ChristmasImg0039", "ChristmasImg0040", "ChristmasImg0041", "ChristmasImg0042", "ChristmasImg0043", "ChristmasImg0044", "ChristmasImg0045", "ChristmasImg0046", "ChristmasImg0047", "ChristmasImg0048", "ChristmasImg0049", "ChristmasImg0050", "ChristmasImg0051", "ChristmasImg0052", "ChristmasImg0053", "ChristmasImg0054", "ChristmasImg0055", "ChristmasImg0056", "ChristmasImg0057", "ChristmasImg0058", "ChristmasImg0059", "ChristmasImg0060", "ChristmasImg0061", "ChristmasImg0062", "ChristmasImg0063", "ChristmasImg0064", "ChristmasImg0065", "ChristmasImg0066", "ChristmasImg0067", "ChristmasImg0068", "ChristmasImg0069", "ChristmasImg0070"
                };
                return tempList;
            }
        }

        /// <summary>
        /// Catalog for BirthdayCountdown. Both of its free names, "BirthdayImg0009" and
        /// "BirthdayImg0074", appear in this run.
        /// </summary>
        public static List<string> BirthdayAppPhotos
        {
            get
            {
                List<string> tempList = new List<string>
                {
                    "BirthdayImg0001", "BirthdayImg0002", "BirthdayImg0003", "BirthdayImg0004", "BirthdayImg0005", "BirthdayImg0006", "BirthdayImg0007", "BirthdayImg0008", "BirthdayImg0009", "BirthdayImg0010", "BirthdayImg0011", "BirthdayImg0012", "BirthdayImg0013", "BirthdayImg0014", "BirthdayImg0015", "BirthdayImg0016", "BirthdayImg0017", "BirthdayImg0018", "BirthdayImg0019", "BirthdayImg0020", "BirthdayImg0021", "BirthdayImg0022", "BirthdayImg0023", "BirthdayImg0024", "BirthdayImg0025", "BirthdayImg0026", "BirthdayImg0027", "BirthdayImg0028", "BirthdayImg0029", "BirthdayImg0030", "BirthdayImg0031", "BirthdayImg0032", "BirthdayImg0033", "BirthdayImg0034", "BirthdayImg0035", "BirthdayImg0036", "BirthdayImg0037", "BirthdayImg0038", "BirthdayImg0039", "BirthdayImg0040", "BirthdayImg0041", "BirthdayImg0042", "BirthdayImg0043", "BirthdayImg0044", "BirthdayImg0045", "BirthdayImg0046", "BirthdayImg0047", "BirthdayImg0048", "BirthdayImg0049", "BirthdayImg0050", "BirthdayImg0051", "BirthdayImg0052", "BirthdayImg0053", "BirthdayImg0054", "BirthdayImg0055", "BirthdayImg0056", "BirthdayImg0057", "BirthdayImg0058", "BirthdayImg0059", "BirthdayImg0060", "BirthdayImg0061", "BirthdayImg0062", "BirthdayImg0063", "BirthdayImg0064", "BirthdayImg0065", "BirthdayImg0066", "BirthdayImg0067", "BirthdayImg0068", "BirthdayImg0069", "BirthdayImg0070", "BirthdayImg0071", "BirthdayImg0072", "BirthdayImg0073", "BirthdayImg0074"
                };
                return tempList;
            }
        }

        /// <summary>
        /// Unlike the other catalogs, this one opens with the free names USCImg011, USCImg037 and
        /// USCImg003. With FullApp set, they therefore come right after the device files. Those
        /// three are left out of the numeric run that follows, so no name repeats.
        /// </summary>
        public static List<string> UniversalStudiosPhotos
        {
            get
            {
                List<string> tempList = new List<string>
                {
                    "USCImg011", "USCImg037", "USCImg003", "USCImg001", "USCImg002", "USCImg004", "USCImg005", "USCImg006", "USCImg007", "USCImg008", "USCImg009", "USCImg010", "USCImg012", "USCImg013", "USCImg014", "USCImg015", "USCImg016", "USCImg017", "USCImg018", "USCImg019", "USCImg020", "USCImg021", "USCImg022", "USCImg023", "USCImg024", "USCImg025", "USCImg026", "USCImg027", "USCImg028", "USCImg029", "USCImg030", "USCImg031", "USCImg032", "USCImg033", "USCImg034", "USCImg035", "USCImg036", "USCImg038", "USCImg039", "USCImg040", "USCImg041", "USCImg042", "USCImg043", "USCImg044", "USCImg1001", "USCImg1002", "USCImg1003", "USCImg1004", "USCImg1005", "USCImg1006", "USCImg1007", "USCImg1008", "USCImg1009", "USCImg1010", "USCImg1011", "USCImg1012", "USCImg1013", "USCImg1014", "USCImg1015", "USCImg1016", "USCImg1017", "USCImg1018", "USCImg1019", "USCImg1020", "USCImg1021", "USCImg1022", "USCImg1023", "USCImg1024", "USCImg1025", "USCImg1026", "USCImg1027", "USCImg1028", "USCImg1029", "USCImg1030", "USCImg1031", "USCImg1032", "USCImg1033", "USCImg1034", "USCImg1035", "USCImg1036", "USCImg1037", "USCImg1038", "USCImg1039", "USCImg1040", "USCImg2001", "USCImg2002", "USCImg2003", "USCImg2004", "USCImg2005", "USCImg2006", "USCImg2007", "USCImg2008", "USCImg2009", "USCImg2010", "USCImg2011", "USCImg2012", "USCImg2013", "USCImg2014", "USCImg2015", "USCImg2016", "USCImg2017", "USCImg2018", "USCImg2019", "USCImg2020", "USCImg2021", "USCImg2022", "USCImg2023", "USCImg2024", "USCImg2025", "USCImg2026", "USCImg2027", "USCImg2028", "USCImg2029", "USCImg2030", "USCImg2031", "USCImg2032", "USCImg2033", "USCImg2034", "USCImg2035", "USCImg2036", "USCImg2037", "USCImg2038", "USCImg2039", "USCImg2040", "USCImg2041", "USCImg2042", "USCImg2043", "USCImg2044", "USCImg2045", "USCImg2046", "USCImg2047", "USCImg2048", "USCImg2049", "USCImg2050", "USCImg2051", "USCImg2052", "USCImg2053", "USCImg2054"
                };
                return tempList;
            }
        }

        /// <summary>
        /// Catalog for CountdownToTheCruise. Its first entry is the variant default "CTTCImg1001",
        /// so with FullApp set it directly follows the device files.
        /// </summary>
        public static List<string> CruiseAppPhotos
        {
            get
            {
                List<string> tempList = new List<string>
                {
                    "CTTCImg1001", "CTTCImg1002", "CTTCImg1003", "CTTCImg1004", "CTTCImg1005", "CTTCImg1006", "CTTCImg1007", "CTTCImg1008", "CTTCImg1009", "CTTCImg1010", "CTTCImg1011", "CTTCImg1012", "CTTCImg1013", "CTTCImg1014", "CTTCImg1015", "CTTCImg1016", "CTTCImg1017", "CTTCImg1018", "CTTCImg1019", "CTTCImg1020", "CTTCImg1021", "CTTCImg1022", "CTTCImg1023", "CTTCImg1024", "CTTCImg1025", "CTTCImg1026", "CTTCImg1027", "CTTCImg1028", "CTTCImg1029", "CTTCImg1030", "CTTCImg1031", "CTTCImg1032", "CTTCImg1033", "CTTCImg1034", "CTTCImg1035", "CTTCImg1036", "CTTCImg1037", "CTTCImg1038", "CTTCImg1039", "CTTCImg1040", "CTTCImg1041", "CTTCImg1042", "CTTCImg1043", "CTTCImg1044", "CTTCImg1045", "CTTCImg1046", "CTTCImg1047", "CTTCImg1048", "CTTCImg1049", "CTTCImg1050", "CTTCImg1051", "CTTCImg1052", "CTTCImg1053", "CTTCImg1054", "CTTCImg1055", "CTTCImg1056", "CTTCImg1057", "CTTCImg1058", "CTTCImg1059", "CTTCImg1060", "CTTCImg1061", "CTTCImg1062", "CTTCImg1063", "CTTCImg1064", "CTTCImg1065", "CTTCImg1066", "CTTCImg1067", "CTTCImg1068", "CTTCImg1069", "CTTCImg1070", "CTTCImg1071", "CTTCImg1072", "CTTCImg1073", "CTTCImg1074"
                };

                return tempList;
            }
        }

        /// <summary>
        /// Catalog for CountItDown. It opens with the default "CIDImg1001", and the second free
        /// name, "CIDImg1047", sits near the end.
        /// </summary>
        public static List<string> CountItDownAppPhotos
        {
            get
            {
                List<string> tempList = new List<string>
                {
                    "CIDImg1001", "CIDImg1002", "CIDImg1003", "CIDImg1004", "CIDImg1005", "CIDImg1006", "CIDImg1007", "CIDImg1008", "CIDImg1009", "CIDImg1010", "CIDImg1011", "CIDImg1012", "CIDImg1013", "CIDImg1014", "CIDImg1015", "CIDImg1016", "CIDImg1017", "CIDImg1018", "CIDImg1019", "CIDImg1020", "CIDImg1021", "CIDImg1022", "CIDImg1023", "CIDImg1024", "CIDImg1025", "CIDImg1026", "CIDImg1027", "CIDImg1028", "CIDImg1029", "CIDImg1030", "CIDImg1031", "CIDImg1032", "CIDImg1033", "CIDImg1034", "CIDImg1035", "CIDImg1036", "CIDImg1037", "CIDImg1038", "CIDImg1039", "CIDImg1040", "CIDImg1041", "CIDImg1042", "CIDImg1043", "CIDImg1044", "CIDImg1045", "CIDImg1046", "CIDImg1047", "CIDImg1048", "CIDImg1049", "CIDImg1050", "CIDImg1051", "CIDImg1052", "CIDImg1053"
                };
                return tempList;
            }
        }

        /// <summary>
        /// Catalog for CountdownToTheWedding. It opens with the default "CTTWImg1001"; like every
        /// getter here, it returns a new list on each read.
        /// </summary>
        public static List<string> CountdownToTheWeddingAppPhotos
        {
            get
            {
                List<string> tempList = new List<string>
                {
                    "CTTWImg1001", "CTTWImg1002", "CTTWImg1003", "CTTWImg1004", "CTTWImg1005", "CTTWImg1006", "CTTWImg1007", "CTTWImg1008", "CTTWImg1009", "CTTWImg1010", "CTTWImg1011", "CTTWImg1012", "CTTWImg1013", "CTTWImg1014", "CTTWImg1015", "CTTWImg1016", "CTTWImg1017", "CTTWImg1018", "CTTWImg1019", "CTTWImg1020", "CTTWImg1021", "CTTWImg1022", "CTTWImg1023", "CTTWImg1024", "CTTWImg1025", "CTTWImg1026", "CTTWImg1027", "CTTWImg1028", "CTTWImg1029", "CTTWImg1030", "CTTWImg1031", "CTTWImg1032", "CTTWImg1033", "CTTWImg1034", "CTTWImg1035", "CTTWImg1036", "CTTWImg1037", "CTTWImg1038", "CTTWImg1039", "CTTWImg1040", "CTTWImg1041", "CTTWImg1042", "CTTWImg1043", "CTTWImg1044", "CTTWImg1045", "CTTWImg1046", "CTTWImg1047", "CTTWImg1048", "CTTWImg1049", "CTTWImg1050", "CTTWImg1051", "CTTWImg1052", "CTTWImg1053", "CTTWImg1054", "CTTWImg1055", "CTTWImg1056", "CTTWImg1057", "CTTWImg1058", "CTTWImg1059", "CTTWImg1060", "CTTWImg1061", "CTTWImg1062", "CTTWImg1063", "CTTWImg1064", "CTTWImg1065", "CTTWImg1066", "CTTWImg1067"
                };
                return tempList;
            }
        }
    }
}
