/*
 * Exposes PDF export options as static properties that read and write AppSettingsService under
 * fixed string keys on every access; nothing is cached here. Two badge texts derive from the usage
 * flags. When no file name is stored, the name falls back to a default picked from the countdown
 * type. The selected list names persist as a single comma-joined, escaped string.
 */
using Shared.ExtentionMethods;
using Shared.Services;
using System.Collections.Generic;
using System.Linq;

namespace Shared.Models
{
    public class PdfSettings
    {
        /// <summary>
        /// Every read goes straight to storage, so a value set through any PdfSettingsModel
        /// instance is seen here at once.
        /// </summary>
        public static bool PlaceEachListOnSeparatePages
        {
            get
            {
                return AppSettingsService.GetBool("PlaceEachListOnSeparatePages");
            }
            set
            {
                AppSettingsService.SetBool("PlaceEachListOnSeparatePages", value);
            }
        }

        public static int BlankCheckboxesCount
        {
            get
            {
                return AppSettingsService.GetInt("BlankCheckboxesCount");
            }
            set
            {
                AppSettingsService.SetInt("BlankCheckboxesCount", value);
            }
        }

        /// <summary>
        /// Shows "NEW!" until UserHasUsedPrintPdf is set to true, then an empty string.
        /// </summary>
        public static string PdfNewBadgeText
        {
            get
            {
                if(UserHasUsedPrintPdf)
                {
                    return "";
                }
                return "NEW!";        
            }
        }

        public static bool UserHasUsedPrintPdf
        {
            get
            {
                return AppSettingsService.GetBool("UserHasUsedPrintPdf");
            }
            set
            {
                AppSettingsService.SetBool("UserHasUsedPrintPdf", value);
            }
        }
        public static bool UserHasSeenNewPrintPdfPopup
        {
            get
            {
                return AppSettingsService.GetBool("UserHasSeenNewPrintPdfPopup");
            }
            set
            {
                AppSettingsService.SetBool("UserHasSeenNewPrintPdfPopup", value);
            }
        } 

        /// <summary>
        /// Same pattern as PdfNewBadgeText: "Send" until UserHasUsedSendPdf becomes true, then
        /// empty.
        /// </summary>
        public static string EmailButtonSendBadgeText
        {
            get
            {
                if (UserHasUsedSendPdf)
                {
                    return "";
                }
                return "Send";               
            }
        }

        public static bool UserHasUsedSendPdf
        {
            get
            {
                return AppSettingsService.GetBool("UserHasUsedSendPdf");
            }
            set
            {
                AppSettingsService.SetBool("UserHasUsedSendPdf", value);
            }
        }

        public static string PackingListPdfFilePath
        {
            get
            {
                return AppSettingsService.GetString("PackingListPdfFilePath");
            }
            set
            {
                AppSettingsService.SetString("PackingListPdfFilePath", value);
            }
        }

        /// <summary>
        /// With no stored name and neither a birthday nor a Christmas countdown, this gives
        /// "CountdownPackingList.pdf".
        /// </summary>
        public static string PdfFileNameWithExtension => PdfFileName + ".pdf";
        

        public static string PdfFileName
        {
            get
            {
                var name = AppSettingsService.GetString("PdfFileName");
                //if the file name hasnt been set yet in settings
                if(string.IsNullOrWhiteSpace(name))
                {
                    // A whitespace-only stored name also counts as unset. The birthday check runs
                    // first, so it wins if both countdown flags are true. The default is returned
                    // but never stored, so it tracks the countdown type until a name is set.
                    if(AppSettings.IsBirthdayCountdown)
                    {
                        name = "BirthdayList";
                    }
                    else if (AppSettings.IsChristmasCountdown)
                    {
                        name = "ChristmasList";
                    }
                    else
                    {
                        name = "CountdownPackingList";
                    }
                }

                return name;
            }
            set
            {
                AppSettingsService.SetString("PdfFileName", value);
            }        
        }

        /// <summary>
        /// Stored as one comma-joined string, e.g. ["Carry On","Kids"] becomes "Carry On,Kids". A
        /// comma inside a name is escaped, so the name comes back whole.
        /// </summary>
        public static List<string> SelectedLists
        {
            // Each read parses a new list, so adding to or removing from the returned list changes
            // nothing stored; assign the whole list back to save it. An empty or whitespace-only
            // stored value yields an empty list.
            get
            {
                var list = new List<string>();
                var listString = AppSettingsService.GetString("SelectedLists");

                if (!string.IsNullOrWhiteSpace(listString))
                {
                    list = listString.SplitCommaEscaped();
                }
                return list;
            }
            set
            {
                // A null list throws ArgumentNullException.
                AppSettingsService.SetString("SelectedLists", value.JoinCommaEscaped());
            }
        }

    }
}
