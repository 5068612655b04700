// Stand-in for the Syncfusion PDF document types (Syncfusion.Pdf in Syncfusion.Pdf.Portable), which the registry does not serve.
using System;
using System.Collections.Generic;
using System.IO;
using PdfSharpCore.Drawing;
using Syncfusion.Drawing;
using Syncfusion.Pdf.Graphics;

namespace Syncfusion.Pdf
{
    /// <summary>
    /// A PDF document built in memory: A4 pages (595 x 842 points) with margins, an optional
    /// header template drawn at the top of every page, and what was drawn on each page. Save
    /// writes it as a real PDF file through PdfSharpCore.
    /// </summary>
    public class PdfDocument
    {
        internal static readonly SizeF A4 = new SizeF(595, 842);

        bool _closed;

        public PdfDocument()
        {
            PageSettings = new PdfPageSettings();
            Pages = new PdfDocumentPageCollection(this);
            Template = new PdfDocumentTemplate();
        }

        /// <summary>
        /// The settings given to pages added from now on.
        /// </summary>
        public PdfPageSettings PageSettings { get; }

        public PdfDocumentPageCollection Pages { get; }

        /// <summary>
        /// The templates drawn on every page, whenever the page was added.
        /// </summary>
        public PdfDocumentTemplate Template { get; }

        /// <summary>
        /// Writes the document as a PDF file to the stream, which is left open (PdfSharpCore
        /// leaves a seekable stream positioned at its start).
        /// </summary>
        public void Save(Stream stream)
        {
            if (stream == null)
            {
                throw new ArgumentNullException(nameof(stream));
            }
            if (_closed)
            {
                throw new InvalidOperationException("The document is closed.");
            }
            if (Pages.Count == 0)
            {
                Pages.Add();
            }

            using (var output = new PdfSharpCore.Pdf.PdfDocument())
            {
                for (int i = 0; i < Pages.Count; i++)
                {
                    PdfPage page = Pages[i];
                    PdfSharpCore.Pdf.PdfPage outputPage = output.AddPage();
                    outputPage.Width = XUnit.FromPoint(page.Size.Width);
                    outputPage.Height = XUnit.FromPoint(page.Size.Height);
                    using (XGraphics graphics = XGraphics.FromPdfPage(outputPage))
                    {
                        PdfPageTemplateElement top = Template.Top;
                        if (top != null)
                        {
                            XGraphicsState topState = graphics.Save();
                            graphics.TranslateTransform(page.Margin, page.Margin);
                            graphics.IntersectClip(new XRect(0, 0, top.Bounds.Width, top.Bounds.Height));
                            top.Graphics.Replay(graphics);
                            graphics.Restore(topState);
                        }

                        XGraphicsState pageState = graphics.Save();
                        graphics.TranslateTransform(page.Margin, page.Margin + page.TopTemplateHeight);
                        page.Graphics.Replay(graphics);
                        graphics.Restore(pageState);
                    }
                }
                output.Save(stream, false);
            }
        }

        /// <summary>
        /// Closes the document; it can no longer be saved. With completely true its pages are
        /// dropped too.
        /// </summary>
        public void Close(bool completely)
        {
            _closed = true;
            if (completely)
            {
                Pages.Clear();
            }
        }
    }

    /// <summary>
    /// The settings of new pages.
    /// </summary>
    public class PdfPageSettings
    {
        internal PdfPageSettings()
        {
            Margins = new PdfMargins();
        }

        public PdfMargins Margins { get; }
    }

    /// <summary>
    /// The page margins in points, the same on all four sides.
    /// </summary>
    public class PdfMargins
    {
        internal PdfMargins()
        {
            All = 40;
        }

        public float All { get; set; }
    }

    /// <summary>
    /// The pages of a document.
    /// </summary>
    public class PdfDocumentPageCollection
    {
        readonly PdfDocument _document;
        readonly List<PdfPage> _pages = new List<PdfPage>();

        internal PdfDocumentPageCollection(PdfDocument document)
        {
            _document = document;
        }

        public int Count
        {
            get { return _pages.Count; }
        }

        public PdfPage this[int index]
        {
            get { return _pages[index]; }
        }

        /// <summary>
        /// Adds an A4 page with the document's current margins at the end.
        /// </summary>
        public PdfPage Add()
        {
            var page = new PdfPage(_document, PdfDocument.A4, _document.PageSettings.Margins.All);
            _pages.Add(page);
            return page;
        }

        internal int IndexOf(PdfPage page)
        {
            return _pages.IndexOf(page);
        }

        internal void Clear()
        {
            _pages.Clear();
        }
    }

    /// <summary>
    /// A page of a document. What is drawn on it is placed from the top-left corner of its
    /// client area: inside the margins and below the document's top template.
    /// </summary>
    public class PdfPage
    {
        internal PdfPage(PdfDocument document, SizeF size, float margin)
        {
            Document = document;
            Size = size;
            Margin = margin;
            Graphics = new PdfGraphics();
        }

        /// <summary>
        /// The whole page, margins included.
        /// </summary>
        public SizeF Size { get; }

        internal PdfDocument Document { get; }

        internal float Margin { get; }

        internal PdfGraphics Graphics { get; }

        internal float TopTemplateHeight
        {
            get { return Document.Template.Top?.Bounds.Height ?? 0; }
        }

        /// <summary>
        /// The size of the client area: the page less its margins and the top template.
        /// </summary>
        public SizeF GetClientSize()
        {
            return new SizeF(
                Math.Max(0, Size.Width - 2 * Margin),
                Math.Max(0, Size.Height - 2 * Margin - TopTemplateHeight));
        }
    }

    /// <summary>
    /// The templates of a document.
    /// </summary>
    public class PdfDocumentTemplate
    {
        internal PdfDocumentTemplate()
        {
        }

        /// <summary>
        /// Drawn at the top of every page's area inside the margins; the page's own content
        /// starts below it.
        /// </summary>
        public PdfPageTemplateElement Top { get; set; }
    }

    /// <summary>
    /// A template, such as a page header: a drawing surface of the given size.
    /// </summary>
    public class PdfPageTemplateElement
    {
        public PdfPageTemplateElement(RectangleF bounds)
        {
            Bounds = bounds;
            Graphics = new PdfGraphics();
        }

        internal RectangleF Bounds { get; }

        public PdfGraphics Graphics { get; }
    }
}
