/*
 * Builds a printable packing-list PDF with Syncfusion and hands it to the platform ISave service.
 * GeneratePdf goes through the groups and skips any whose name is not in
 * PdfSettings.SelectedLists. For each remaining group it builds a light table through
 * PopulateTable, which sets the style, hooks the row and cell layout handlers, lays out five
 * columns and fills the rows from the group. Tables are stacked down the page using a running y
 * position, and the header from GeneratePageHeader is set as the document's top template. The
 * layout handlers read the AppSettings theme colour while the tables are drawn.
 */
using Shared.Models;
using Shared.Models.PackingListModels;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.IO;
using System.Collections.ObjectModel;
using Syncfusion.Pdf;
using Xamarin.Forms;
using Syncfusion.Pdf.Tables;
using Syncfusion.Pdf.Graphics;

namespace Shared.Services
{
    public class PdfService
    {
        /// <summary>
        /// Placeholder drawn as a write-in line for blank checkbox entries; AddDataToTable puts it
        /// in either item column.
        /// </summary>
        public static string BlankCheckboxLine = "______________";

        /// <summary>
        /// Saves and hands off the stream only after every selected table is drawn; because it
        /// returns void, callers cannot await its completion.
        /// </summary>
        public static async void GeneratePdf(ObservableCollection<PackingItemGroup> packingListGroups)
        {
            PdfDocument document = new PdfDocument();
            // 40-point margins on every side; the client size read below is the page size minus
            // these margins.
            document.PageSettings.Margins.All = 40;
            // Adding the first page up front gives a page for the first table and the page height
            // used for the 65% threshold below.
            Syncfusion.Drawing.SizeF pageSize = document.Pages.Add().Size;
            // Client width after margins; every column width is derived from it in
            // GenerateColumns.
            float usablePageWidth = document.Pages[0].GetClientSize().Width;

            // Set before any drawing so the header template applies to every page, including pages
            // the tables add.
            document.Template.Top = GeneratePageHeader(usablePageWidth);

            // Y position where the next table starts on the last page; 0 means nothing has been
            // drawn on that page yet.
            float backgroundYValue = 0;


            var selectedList = PdfSettings.SelectedLists;
            foreach (var packingList in packingListGroups)
            {

                // Only groups named in the user's selection are printed; others are skipped
                // without taking any space.
                if (!selectedList.Contains(packingList.GroupName))
                {
                    continue;
                }

                PdfLightTable pdfLightTable = new PdfLightTable();
                PopulateTable(packingList, pdfLightTable, usablePageWidth);
                // True once the current position is past 65% of the page height, so a new list
                // would start low on the page; e.g. with an 800-point page, a list starting at 530
                // moves to a new page because 530 > 520.
                bool doesListFit = backgroundYValue > pageSize.Height * .65;
                if (PdfSettings.PlaceEachListOnSeparatePages || doesListFit)
                {
                    //don't add an extra page if it's the first list as we don't want a blank first page
                    if (backgroundYValue > 0)
                    {
                        // Adds a page and resets y to its top; the y > 0 check above limits this
                        // to pages that already hold a table.
                        document.Pages.Add();
                        backgroundYValue = 0;
                    }
                }

                // Always draws on the last page, since earlier tables may have added pages while
                // drawing.
                int pageIndex = document.Pages.Count - 1;
                var pdfLightTableResult = pdfLightTable.Draw(document.Pages[pageIndex], 0, backgroundYValue);
                float tableEndingPoint = pdfLightTableResult.Bounds.Bottom;
                // The next table starts 50 points below the point where this one ended.
                backgroundYValue = tableEndingPoint + 50;
            }

            // Save the document into stream
            MemoryStream stream = new MemoryStream();
            document.Save(stream);

            //Close the document
            document.Close(true);

            // The platform's ISave implementation, resolved through DependencyService, receives
            // the stream; it must be registered on the running platform.
            await DependencyService.Get<ISave>().SavePdf(stream);
        }

        /// <summary>
        /// Styles row 0, the group-name row added first by AddDataToTable, as a coloured banner;
        /// other rows keep the default style.
        /// </summary>
        private static void table_BeginRowLayout(object sender, BeginRowLayoutEventArgs args)
        {
            if (args.RowIndex == 0)
            {
                // Replacing '#' with '#CC' puts an alpha byte in front of a six-digit theme
                // colour, so #RRGGBB becomes #CCRRGGBB, about 80% opaque (204 of 255).
                Color c = Color.FromHex(AppSettings.AppliedThemeCardHexNumber.Replace("#", "#CC"));
                // Xamarin.Forms colour channels run from 0 to 1, so each is scaled by 255 for the
                // Syncfusion colour; e.g. 0.5 becomes 127.
                PdfSolidBrush sb = new PdfSolidBrush(new PdfColor(Syncfusion.Drawing.Color.FromArgb((int)(c.A * 255), (int)(c.R * 255), (int)(c.G * 255), (int)(c.B * 255))));
                // The first cell spans all five columns so the group name runs across the full
                // width; the zeros mark the cells it covers.
                args.ColumnSpanMap = new[] { 5, 0, 0, 0, 0 };

                args.CellStyle = new PdfCellStyle()
                {
                    BackgroundBrush = sb,
                    BorderPen = PdfPens.Transparent,
                    TextBrush = PdfBrushes.Black,
                    Font = new PdfStandardFont(PdfFontFamily.Helvetica, 16, PdfFontStyle.Bold),
                    StringFormat = new PdfStringFormat(PdfTextAlignment.Left, PdfVerticalAlignment.Middle)
                };
                args.MinimalHeight = 20;
            }
        }

        /// <summary>
        /// Draws the empty checkbox squares on data rows; the table still draws the cell text
        /// itself.
        /// </summary>
        private static void pdfLightTable_BeginCellLayout(object sender, BeginCellLayoutEventArgs args)
        {
            PdfLightTable table = (PdfLightTable)sender;

            // The box border uses the full theme colour, without the alpha that is added for the
            // banner.
            Color c = Color.FromHex(AppSettings.AppliedThemeCardHexNumber);
            PdfSolidBrush sb = new PdfSolidBrush(new PdfColor(Syncfusion.Drawing.Color.FromArgb((int)(c.A * 255), (int)(c.R * 255), (int)(c.G * 255), (int)(c.B * 255))));

            if (args.RowIndex != 0)
            {
                // Column 0 always gets a box for the left item. Column 3 gets one only when column
                // 4 holds text, so the last row of an odd-sized list has no box on its empty right
                // side. Blank write-in lines count as text and get boxes.
                if (args.CellIndex == 0 || (args.CellIndex == 3 && !String.IsNullOrWhiteSpace(table.Rows[args.RowIndex].Values[4].ToString())))
                {
                    // Draws a 10x10 box at the cell's left edge, centred vertically: for a cell at
                    // y 100 that is 30 high, the top is (30 - 10) / 2 + 100 = 110.
                    args.Graphics.DrawRectangle(new PdfPen(sb, 1), PdfBrushes.White, args.Bounds.X, ((args.Bounds.Height - 10) / 2) + args.Bounds.Y, 10, 10);
                }
            }
        }

        private static void PopulateTable(PackingItemGroup packingItems, PdfLightTable lightTable, float usablePageWidth)
        {
            // TableDirect means rows are added to lightTable.Rows directly instead of being bound
            // to a data source.
            lightTable.DataSourceType = PdfLightTableDataSourceType.TableDirect;
            lightTable.Style.DefaultStyle = GenerateDefaultCellStyle();
            // Specifies the cell spacing present between two cell.
            lightTable.Style.CellSpacing = 2;
            // Specifies to display the table header.
            lightTable.Style.ShowHeader = false;
            //Set the style
            lightTable.Style.HeaderStyle = GenerateRealTableHeader();
            // Keeps each row whole; a row that does not fit moves entirely to the next page.
            lightTable.AllowRowBreakAcrossPages = false;
            // Handlers are attached before any drawing, since they run during Draw in GeneratePdf.
            lightTable.BeginRowLayout += table_BeginRowLayout;
            lightTable.BeginCellLayout += pdfLightTable_BeginCellLayout;

            GenerateColumns(lightTable, usablePageWidth);

            // A null group still yields a table with columns but no rows.
            if (packingItems != null)
                AddDataToTable(lightTable, packingItems);
        }

        private static PdfCellStyle GenerateDefaultCellStyle()
        {
            var plainBorderlessCellStyle = new PdfCellStyle()
            {
                BorderPen = PdfPens.Transparent,
                Font = new PdfStandardFont(PdfFontFamily.Helvetica, 14),
            };

            return plainBorderlessCellStyle;
        }

        private static PdfCellStyle GenerateRealTableHeader()
        {
            //Apply style to the header
            var headerStyle = new PdfCellStyle(new PdfStandardFont(PdfFontFamily.Helvetica, 14), PdfBrushes.OrangeRed, PdfPens.Black);

            return headerStyle;
        }

        private static PdfPageTemplateElement GeneratePageHeader(float usablePageWidth)
        {
            // Header band 40 points high across the usable width; the title is drawn in it for
            // every page.
            var headerSize = 40;
            float titleIconY = 0.0f;
            float titleIconX = 0.0f;

            PdfPageTemplateElement header
                    = new PdfPageTemplateElement(new Syncfusion.Drawing.RectangleF(0, 0, usablePageWidth, headerSize));

            //Draw the clock logo.
            if (AppSettings.IsDisneyCountdown)
            {
                // With the icon, the title starts 40 points in so it sits to the right of the
                // 40x40 image; otherwise it starts at x 0.
                titleIconX = 40.0f;
                titleIconY = 40.0f;
                // Loads the icon from an embedded resource in the assembly that contains
                // SharedApp.
                Stream imageStream = typeof(SharedApp).GetTypeInfo().Assembly.GetManifestResourceStream("Shared.Images.ClockLauncher.png");
                PdfImage image = new PdfBitmap(imageStream);
                header.Graphics.DrawImage(
                        image,
                        new Syncfusion.Drawing.PointF(0, 0),
                        new Syncfusion.Drawing.SizeF(titleIconX, titleIconY)
                );
            }

            //Draw the Header.
            var fontSize = 14f;
            var headerTitle = "";
            // The flags are checked in order, so birthday wins over Christmas if both are set;
            // otherwise the current app name is used.
            if (AppSettings.IsBirthdayCountdown)
            {
                headerTitle = "Birthday List";
            }
            else if (AppSettings.IsChristmasCountdown)
            {
                headerTitle = "Christmas List";
            }
            else
            {
                headerTitle = AppSettings.CurrentAppNameText;
            }

            PdfStandardFont font = new PdfStandardFont(PdfFontFamily.Helvetica, fontSize);

            // The y value centres a 14-point line in the 40-point band: 40 / 2 - 14 / 2 = 13.
            header.Graphics
                    .DrawString(headerTitle, font, PdfBrushes.Black, titleIconX, (headerSize / 2) - (fontSize / 2.0f));

            return header;
        }

        /// <summary>
        /// Lays out five columns in order: a 20-point box column, the left item name, a 16-point
        /// gap, another 20-point box column, and the right item name.
        /// </summary>
        private static void GenerateColumns(PdfLightTable lightTable, float usablePageWidth)
        {
            //Add style to the columns. 
            var columnRegular = new PdfColumn();
            columnRegular.Width = 20;

            var columnSimple = new PdfColumn();
            columnSimple.StringFormat = new PdfStringFormat(PdfTextAlignment.Left, PdfVerticalAlignment.Middle);

            var columnCheckbox = new PdfColumn();
            columnCheckbox.Width = 16;

            lightTable.Columns.Add(columnRegular);
            lightTable.Columns.Add(columnSimple);
            lightTable.Columns.Add(columnCheckbox);
            lightTable.Columns.Add(columnRegular);
            lightTable.Columns.Add(columnSimple);

            // The two name columns split whatever remains after spacing and fixed columns: spacing
            // is 2 * 2 * 5 = 20, the box columns take 40 and the gap 16, so a 515-point width
            // gives (515 - 20 - 40 - 16) / 2 = 219.5 each.
            var columnRegularWidth = columnRegular.Width * 2;
            var columnSpacingTotalWidth = lightTable.Style.CellSpacing * 2 * lightTable.Columns.Count;
            var columnCheckboxWidth = columnCheckbox.Width;
            columnSimple.Width = (usablePageWidth - columnSpacingTotalWidth - columnRegularWidth - columnCheckboxWidth) / 2.0f;
        }

        /// <summary>
        /// Fills the table as two side-by-side lists read top to bottom: the first half of the
        /// items goes on the left and the rest on the right, then any extra blank lines follow the
        /// same split.
        /// </summary>
        private static void AddDataToTable(PdfLightTable lightTable, PackingItemGroup packingItemGroup)
        {
            // Title row; the leading space pads the name inside the banner styled by
            // table_BeginRowLayout.
            lightTable.Rows.Add(new object[] { " " + packingItemGroup.GroupName, "", "", "", "" });

            // Rows needed for the items; e.g. 5 items gives 3 rows pairing items 0 and 3, 1 and 4,
            // and item 2 with a free right slot.
            var itemsPerColumn = (int)Math.Ceiling(packingItemGroup.Count / 2.0);
            int packingItemsUsedTotal = 0;

            for (int i = 0; i < itemsPerColumn; i++)
            {
                int totalCheckboxPositionIndexUsed = i + itemsPerColumn;
                var itemName = "";
                // The right slot takes item i + itemsPerColumn when it exists. A slot is free only
                // on the last row of an odd count; it takes one blank line if any are requested,
                // and that line is counted as used.
                if (totalCheckboxPositionIndexUsed <= packingItemGroup.Count - 1)
                {
                    itemName = packingItemGroup[totalCheckboxPositionIndexUsed].ItemName;
                }
                else if (PdfSettings.BlankCheckboxesCount > 0)
                {
                    itemName = BlankCheckboxLine;
                    packingItemsUsedTotal++;
                }

                lightTable.Rows.Add(new object[] { "", packingItemGroup[i].ItemName, "", "", itemName });
            }

            // Blank lines still owed are spread the same way; e.g. 4 requested with 1 already used
            // leaves 3, giving 2 rows with both left slots filled and only the first right slot
            // filled (0 + 2 <= 2).
            var blankItemsRemainder = PdfSettings.BlankCheckboxesCount - packingItemsUsedTotal;
            var blankItemsPerColumn = (int)Math.Ceiling(blankItemsRemainder / 2.0);
            // When no blank lines remain, the row count is 0 and no rows are added; with 0 items,
            // only blank rows follow the title row.
            for (int i = 0; i < blankItemsPerColumn; i++)
            {
                int totalCheckboxPositionIndexUsed = i + blankItemsPerColumn;
                var itemName = "";
                if (totalCheckboxPositionIndexUsed <= blankItemsRemainder - 1)
                {
                    itemName = BlankCheckboxLine;
                }

                lightTable.Rows.Add(new object[] { "", BlankCheckboxLine, "", "", itemName });
            }
        }
    }
}
