/*
 * Wraps the static PdfSettings properties as instance properties, so every instance reads and
 * writes the same stored values and holds no state of its own.
 */
using System.Collections.Generic;


namespace Shared.Models
{
    public class PdfSettingsModel
    {
        public bool PlaceEachListOnSeparatePages
        {
            get
            {
                return PdfSettings.PlaceEachListOnSeparatePages;
            }
            set
            {
                PdfSettings.PlaceEachListOnSeparatePages = value;
            }
        }

        public int BlankCheckboxesCount
        {
            get
            {
                return PdfSettings.BlankCheckboxesCount;
            }
            set
            {
                PdfSettings.BlankCheckboxesCount = value;
            }
        }
        public string PdfFileName
        {
            get
            {
                return PdfSettings.PdfFileName;
            }
            set
            {
                PdfSettings.PdfFileName = value;
            }
        }

        /// <summary>
        /// Each get returns a new list from PdfSettings; changes made to that list are kept only
        /// after it is assigned back through the setter.
        /// </summary>
        public List<string> SelectedLists
        {
            get
            {
                return PdfSettings.SelectedLists;
            }
            set
            {
                PdfSettings.SelectedLists = value;
            }
        }
    }
}
