// Stand-in for the Syncfusion PDF light table parts (Syncfusion.Pdf.Tables in Syncfusion.Pdf.Portable), which the registry does not serve.
using System;
using System.Collections.Generic;
using Syncfusion.Drawing;
using Syncfusion.Pdf.Graphics;

namespace Syncfusion.Pdf.Tables
{
    /// <summary>
    /// The style of a light table.
    /// </summary>
    public class PdfLightTableStyle
    {
        internal PdfLightTableStyle()
        {
        }

        /// <summary>
        /// The style of every cell whose row style (from BeginRowLayout) leaves a part unset.
        /// </summary>
        public PdfCellStyle DefaultStyle { get; set; }

        /// <summary>
        /// The space in points between cells, and between the cells and the table's edge.
        /// </summary>
        public float CellSpacing { get; set; }

        /// <summary>
        /// Kept for the callers; the columns have no names, so no header row is drawn.
        /// </summary>
        public bool ShowHeader { get; set; }

        /// <summary>
        /// Kept for the callers; no header row is drawn.
        /// </summary>
        public PdfCellStyle HeaderStyle { get; set; }
    }

    /// <summary>
    /// How a cell looks: its background, border, text colour, font and text placement. Parts left
    /// null fall back to the table's default style.
    /// </summary>
    public class PdfCellStyle
    {
        public PdfCellStyle()
        {
        }

        public PdfCellStyle(PdfFont font, PdfBrush fontBrush, PdfPen borderPen)
        {
            Font = font;
            TextBrush = fontBrush;
            BorderPen = borderPen;
        }

        public PdfBrush BackgroundBrush { get; set; }

        public PdfPen BorderPen { get; set; }

        public PdfBrush TextBrush { get; set; }

        public PdfFont Font { get; set; }

        public PdfStringFormat StringFormat { get; set; }
    }

    /// <summary>
    /// A column of a light table. A column without a width (0) shares the width that the others
    /// leave.
    /// </summary>
    public class PdfColumn
    {
        public float Width { get; set; }

        /// <summary>
        /// The text placement of the column's cells when their style gives none.
        /// </summary>
        public PdfStringFormat StringFormat { get; set; }
    }

    /// <summary>
    /// The columns of a light table, in order. The same column may be added more than once.
    /// </summary>
    public class PdfColumnCollection
    {
        readonly List<PdfColumn> _columns = new List<PdfColumn>();

        internal PdfColumnCollection()
        {
        }

        public int Count
        {
            get { return _columns.Count; }
        }

        internal PdfColumn this[int index]
        {
            get { return _columns[index]; }
        }

        public void Add(PdfColumn column)
        {
            _columns.Add(column ?? throw new ArgumentNullException(nameof(column)));
        }
    }

    /// <summary>
    /// A row of a light table: one value per column, shown as text.
    /// </summary>
    public class PdfRow
    {
        internal PdfRow(object[] values)
        {
            Values = values;
        }

        public object[] Values { get; }
    }

    /// <summary>
    /// The rows of a light table, in order.
    /// </summary>
    public class PdfRowCollection
    {
        readonly List<PdfRow> _rows = new List<PdfRow>();

        internal PdfRowCollection()
        {
        }

        internal int Count
        {
            get { return _rows.Count; }
        }

        public PdfRow this[int index]
        {
            get { return _rows[index]; }
        }

        public void Add(object[] values)
        {
            _rows.Add(new PdfRow(values ?? throw new ArgumentNullException(nameof(values))));
        }
    }

    /// <summary>
    /// Raised before a row is laid out; the handler may change the row's style, column spans and
    /// minimal height.
    /// </summary>
    public class BeginRowLayoutEventArgs : EventArgs
    {
        internal BeginRowLayoutEventArgs(int rowIndex, PdfCellStyle cellStyle)
        {
            RowIndex = rowIndex;
            CellStyle = cellStyle;
        }

        public int RowIndex { get; }

        /// <summary>
        /// One number per column: how many columns the cell starting there spans, 0 for a cell
        /// covered by a span to its left. Null: every cell spans one column.
        /// </summary>
        public int[] ColumnSpanMap { get; set; }

        /// <summary>
        /// The style of the row's cells; the table's default style unless the handler sets one.
        /// </summary>
        public PdfCellStyle CellStyle { get; set; }

        /// <summary>
        /// The least height of the row in points; text may make it taller.
        /// </summary>
        public float MinimalHeight { get; set; }
    }

    /// <summary>
    /// Raised before a cell is drawn; the handler may draw into the cell's bounds.
    /// </summary>
    public class BeginCellLayoutEventArgs : EventArgs
    {
        internal BeginCellLayoutEventArgs(int rowIndex, int cellIndex, PdfGraphics graphics, RectangleF bounds)
        {
            RowIndex = rowIndex;
            CellIndex = cellIndex;
            Graphics = graphics;
            Bounds = bounds;
        }

        public int RowIndex { get; }

        public int CellIndex { get; }

        /// <summary>
        /// The graphics of the page that the cell is drawn on.
        /// </summary>
        public PdfGraphics Graphics { get; }

        /// <summary>
        /// The cell's rectangle in the page's client area.
        /// </summary>
        public RectangleF Bounds { get; }
    }

    /// <summary>
    /// Where a drawn light table ended up.
    /// </summary>
    public class PdfLightTableLayoutResult
    {
        internal PdfLightTableLayoutResult(RectangleF bounds)
        {
            Bounds = bounds;
        }

        /// <summary>
        /// The rectangle of the table's part on the last page it reached.
        /// </summary>
        public RectangleF Bounds { get; }
    }
}
