// Stand-in for the Syncfusion SfPdfViewer control (Syncfusion.SfPdfViewer.XForms), which the registry does not serve.
using System;
using System.IO;
using Xamarin.Forms;
using PdfReader = PdfSharpCore.Pdf.IO.PdfReader;
using PdfDocumentOpenMode = PdfSharpCore.Pdf.IO.PdfDocumentOpenMode;

namespace Syncfusion.SfPdfViewer.XForms
{
    /// <summary>
    /// A PDF viewer that does not render pages. LoadDocument reads the whole document, keeps its
    /// bytes, counts its pages with PdfSharpCore, and shows a plain Label such as
    /// "PDF document, 2 pages, 10342 bytes" (or says that the bytes are not a readable PDF).
    /// </summary>
    public class SfPdfViewer : ContentView
    {
        public static readonly BindableProperty IsToolbarVisibleProperty =
            BindableProperty.Create(nameof(IsToolbarVisible), typeof(bool), typeof(SfPdfViewer), true);

        readonly Label _summaryLabel;

        public SfPdfViewer()
        {
            _summaryLabel = new Label { Text = "No PDF document loaded" };
            Content = _summaryLabel;
        }

        public bool IsToolbarVisible
        {
            get { return (bool)GetValue(IsToolbarVisibleProperty); }
            set { SetValue(IsToolbarVisibleProperty, value); }
        }

        /// <summary>
        /// The bytes of the document last loaded, or null before the first load.
        /// </summary>
        public byte[] DocumentBytes { get; private set; }

        /// <summary>
        /// The page count of the document last loaded; 0 if it could not be read as a PDF.
        /// </summary>
        public int PageCount { get; private set; }

        /// <summary>
        /// Reads the stream to its end and closes it (the viewer owns the stream it is given),
        /// then shows the document's summary.
        /// </summary>
        public void LoadDocument(Stream pdfStream)
        {
            if (pdfStream == null)
            {
                throw new ArgumentNullException(nameof(pdfStream));
            }
            using (pdfStream)
            using (var buffer = new MemoryStream())
            {
                pdfStream.CopyTo(buffer);
                DocumentBytes = buffer.ToArray();
            }

            try
            {
                using (var document = PdfReader.Open(new MemoryStream(DocumentBytes, false), PdfDocumentOpenMode.InformationOnly))
                {
                    PageCount = document.PageCount;
                }
                _summaryLabel.Text = "PDF document, " + PageCount + (PageCount == 1 ? " page, " : " pages, ") + DocumentBytes.Length + " bytes";
            }
            catch (Exception)
            {
                // PdfSharpCore throws various exception types on damaged files; the viewer shows
                // that the document is unreadable instead of failing the page.
                PageCount = 0;
                _summaryLabel.Text = "Not a readable PDF document, " + DocumentBytes.Length + " bytes";
            }
        }
    }
}
