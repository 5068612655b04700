// Stand-in for the Syncfusion PDF light table (Syncfusion.Pdf.Tables in Syncfusion.Pdf.Portable), which the registry does not serve.
using System;
using System.Collections.Generic;
using System.Text;
using PdfSharpCore.Drawing;
using Syncfusion.Drawing;
using Syncfusion.Pdf.Graphics;

namespace Syncfusion.Pdf.Tables
{
    /// <summary>
    /// Where a light table takes its data from: TableDirect means its own Columns and Rows.
    /// </summary>
    public enum PdfLightTableDataSourceType
    {
        TableDirect
    }

    /// <summary>
    /// A table of text cells drawn row by row onto a page, continuing on the next page (added if
    /// needed) when a row would pass the bottom of the page's client area. Rows are never split
    /// across pages. Before each row BeginRowLayout may change its style, column spans and
    /// minimal height; before each cell BeginCellLayout may draw into the cell's bounds. Cells are
    /// CellSpacing apart from each other and from the table's edge; text wraps at word breaks to
    /// the cell width.
    /// </summary>
    public class PdfLightTable
    {
        static readonly PdfFont DefaultFont = new PdfStandardFont(PdfFontFamily.Helvetica, 8);

        public PdfLightTable()
        {
            Style = new PdfLightTableStyle();
            Columns = new PdfColumnCollection();
            Rows = new PdfRowCollection();
        }

        public event EventHandler<BeginRowLayoutEventArgs> BeginRowLayout;

        public event EventHandler<BeginCellLayoutEventArgs> BeginCellLayout;

        public PdfLightTableDataSourceType DataSourceType { get; set; }

        public PdfLightTableStyle Style { get; }

        /// <summary>
        /// Kept for the callers; rows are never split across pages here.
        /// </summary>
        public bool AllowRowBreakAcrossPages { get; set; }

        public PdfColumnCollection Columns { get; }

        public PdfRowCollection Rows { get; }

        /// <summary>
        /// Draws the table with its top-left corner at (x, y) of the page's client area. The
        /// result's Bounds are those of the table's part on the last page it reached.
        /// </summary>
        public PdfLightTableLayoutResult Draw(PdfPage page, float x, float y)
        {
            if (page == null)
            {
                throw new ArgumentNullException(nameof(page));
            }

            float spacing = Style.CellSpacing;
            float[] widths = ColumnWidths(page.GetClientSize().Width - x, spacing);
            float tableWidth = spacing;
            foreach (float width in widths)
            {
                tableWidth += width + spacing;
            }

            PdfPage currentPage = page;
            float partTop = y;
            float cursor = y + spacing;
            int rowsOnPage = 0;

            for (int rowIndex = 0; rowIndex < Rows.Count; rowIndex++)
            {
                var rowArgs = new BeginRowLayoutEventArgs(rowIndex, Style.DefaultStyle);
                BeginRowLayout?.Invoke(this, rowArgs);

                List<CellLayout> cells = LayOutCells(Rows[rowIndex], rowArgs, widths, x, spacing);
                // A row is at least one line of its font high, even with no text.
                float rowHeight = rowArgs.MinimalHeight;
                foreach (CellLayout cell in cells)
                {
                    rowHeight = Math.Max(rowHeight, Math.Max(1, cell.Lines.Count) * cell.Font.LineHeight);
                }

                float pageBottom = currentPage.GetClientSize().Height;
                bool startsFreshPage = rowsOnPage == 0 && partTop <= 0;
                if (cursor + rowHeight > pageBottom && !startsFreshPage)
                {
                    currentPage = NextPage(currentPage);
                    partTop = 0;
                    cursor = spacing;
                    rowsOnPage = 0;
                }

                foreach (CellLayout cell in cells)
                {
                    var bounds = new RectangleF(cell.X, cursor, cell.Width, rowHeight);
                    BeginCellLayout?.Invoke(this, new BeginCellLayoutEventArgs(rowIndex, cell.CellIndex, currentPage.Graphics, bounds));
                    DrawCell(currentPage.Graphics, cell, bounds);
                }

                cursor += rowHeight + spacing;
                rowsOnPage++;
            }

            float height = Rows.Count == 0 ? 0 : cursor - partTop;
            return new PdfLightTableLayoutResult(new RectangleF(x, partTop, tableWidth, height));
        }

        float[] ColumnWidths(float availableWidth, float spacing)
        {
            // Columns without a width share what the others and the spacing leave.
            var widths = new float[Columns.Count];
            float fixedWidth = spacing * (Columns.Count + 1);
            int unset = 0;
            for (int i = 0; i < Columns.Count; i++)
            {
                widths[i] = Columns[i].Width;
                if (widths[i] > 0)
                {
                    fixedWidth += widths[i];
                }
                else
                {
                    unset++;
                }
            }
            if (unset > 0)
            {
                float share = Math.Max(0, (availableWidth - fixedWidth) / unset);
                for (int i = 0; i < widths.Length; i++)
                {
                    if (widths[i] <= 0)
                    {
                        widths[i] = share;
                    }
                }
            }
            return widths;
        }

        List<CellLayout> LayOutCells(PdfRow row, BeginRowLayoutEventArgs rowArgs, float[] widths, float x, float spacing)
        {
            PdfCellStyle rowStyle = rowArgs.CellStyle;
            PdfCellStyle defaultStyle = Style.DefaultStyle;
            int[] spanMap = rowArgs.ColumnSpanMap;

            var columnX = new float[widths.Length];
            float nextX = x + spacing;
            for (int i = 0; i < widths.Length; i++)
            {
                columnX[i] = nextX;
                nextX += widths[i] + spacing;
            }

            var cells = new List<CellLayout>();
            int column = 0;
            while (column < widths.Length)
            {
                int span = spanMap != null && column < spanMap.Length ? spanMap[column] : 1;
                if (span <= 0)
                {
                    // The cell is covered by a span to its left.
                    column++;
                    continue;
                }
                int last = Math.Min(widths.Length, column + span) - 1;
                float cellWidth = columnX[last] + widths[last] - columnX[column];

                var cell = new CellLayout
                {
                    CellIndex = column,
                    X = columnX[column],
                    Width = cellWidth,
                    Font = rowStyle?.Font ?? defaultStyle?.Font ?? DefaultFont,
                    TextBrush = rowStyle?.TextBrush ?? defaultStyle?.TextBrush ?? PdfBrushes.Black,
                    BackgroundBrush = rowStyle?.BackgroundBrush ?? defaultStyle?.BackgroundBrush,
                    BorderPen = rowStyle?.BorderPen ?? defaultStyle?.BorderPen,
                    StringFormat = rowStyle?.StringFormat ?? defaultStyle?.StringFormat ?? Columns[column].StringFormat
                };
                cell.Lines = WrapText(CellText(row, column), cell.Font, cellWidth);
                cells.Add(cell);
                column = last + 1;
            }
            return cells;
        }

        static string CellText(PdfRow row, int cellIndex)
        {
            object[] values = row.Values;
            if (values == null || cellIndex >= values.Length)
            {
                return string.Empty;
            }
            return values[cellIndex]?.ToString() ?? string.Empty;
        }

        static void DrawCell(PdfGraphics graphics, CellLayout cell, RectangleF bounds)
        {
            graphics.DrawRectangle(cell.BorderPen, cell.BackgroundBrush, bounds.X, bounds.Y, bounds.Width, bounds.Height);
            if (cell.Lines.Count == 0)
            {
                return;
            }
            float lineHeight = cell.Font.LineHeight;
            float textTop = bounds.Y;
            if (cell.StringFormat != null && cell.StringFormat.LineAlignment == PdfVerticalAlignment.Middle)
            {
                textTop += (bounds.Height - cell.Lines.Count * lineHeight) / 2;
            }
            for (int i = 0; i < cell.Lines.Count; i++)
            {
                graphics.DrawString(cell.Lines[i], cell.Font, cell.TextBrush, bounds.X, textTop + i * lineHeight);
            }
        }

        /// <summary>
        /// Breaks the text into lines no wider than the width, at spaces where possible and inside
        /// a word only when the word alone is too wide. Empty text has no lines.
        /// </summary>
        static List<string> WrapText(string text, PdfFont font, float width)
        {
            var lines = new List<string>();
            if (string.IsNullOrEmpty(text))
            {
                return lines;
            }
            XGraphics measure = MeasureContext.Value;
            XFont xFont = font.XFont;
            Func<string, bool> fits = candidate => measure.MeasureString(candidate, xFont).Width <= width;

            foreach (string paragraph in text.Replace("\r\n", "\n").Split('\n'))
            {
                var line = new StringBuilder();
                // Leading spaces are kept: callers use them as padding.
                string[] words = paragraph.Split(' ');
                for (int w = 0; w < words.Length; w++)
                {
                    string word = words[w];
                    string candidate = w == 0 ? word : line + " " + word;
                    if (w == 0 || fits(candidate))
                    {
                        line.Clear().Append(candidate);
                        continue;
                    }
                    lines.Add(line.ToString());
                    line.Clear().Append(word);
                }
                // A line still too wide (one long word) is broken between characters.
                string rest = line.ToString();
                while (rest.Length > 1 && !fits(rest))
                {
                    int take = rest.Length - 1;
                    while (take > 1 && !fits(rest.Substring(0, take)))
                    {
                        take--;
                    }
                    lines.Add(rest.Substring(0, take));
                    rest = rest.Substring(take);
                }
                lines.Add(rest);
            }
            return lines;
        }

        PdfPage NextPage(PdfPage page)
        {
            PdfDocumentPageCollection pages = page.Document.Pages;
            int index = pages.IndexOf(page);
            return index >= 0 && index + 1 < pages.Count ? pages[index + 1] : pages.Add();
        }

        static readonly Lazy<XGraphics> MeasureContext = new Lazy<XGraphics>(
            () => XGraphics.CreateMeasureContext(new XSize(2000, 2000), XGraphicsUnit.Point, XPageDirection.Downwards));

        sealed class CellLayout
        {
            public int CellIndex;
            public float X;
            public float Width;
            public PdfFont Font;
            public PdfBrush TextBrush;
            public PdfBrush BackgroundBrush;
            public PdfPen BorderPen;
            public PdfStringFormat StringFormat;
            public List<string> Lines;
        }
    }
}
