/*
 * Shows the packing-list PDF named in PdfSettings and lets the user email, save, share or leave
 * it. The header is set once at construction, while the document and badge are reloaded each time
 * the page appears. Every action uses the same file path, so that file must exist while the page
 * is open.
 */
using System;
using System.IO;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Shared.FrameworkOverrides;
using Shared.Services;
using Shared.Models;
using Syncfusion.SfPdfViewer.XForms;
using Syncfusion.XForms.BadgeView;
using System.Collections.Generic;
using Xamarin.Essentials;

namespace Shared.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PdfViewerPage : ContentPage
    {
        public PdfViewerPage()
        {
            InitializeComponent();
            headerLabel.Text = PdfSettings.PdfFileNameWithExtension;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Runs on every appearance and opens the file read-only; FileStream throws if nothing
            // is at the path.
            FileStream fileStream = new FileStream(PdfSettings.PackingListPdfFilePath, FileMode.Open, FileAccess.Read);
            pdfViewerControl.LoadDocument(fileStream);
            EmailButtonSendBadge.BadgeText = PdfSettings.EmailButtonSendBadgeText;
        }

        async void SendPdfInEmail_Clicked(object sender, EventArgs e)
        {
            // Set before awaiting the send, so the flag stays true even if sending throws.
            PdfSettings.UserHasUsedSendPdf = true;

            await EmailService.SendEmailWithAttachment("Countdown Packing List!", "(Packing List PDF Attached)", PdfSettings.PackingListPdfFilePath);
        }

        void DownloadPdf_Clicked(object sender, EventArgs e)
        {
            string documents = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments); //documents directory
            string fileName = Path.GetFileName(PdfSettings.PackingListPdfFilePath); 
            string destinationFile = Path.Combine(documents, fileName);
            // Keeps the file name, so /x/list.pdf becomes Documents/list.pdf, replacing any
            // earlier copy.
            File.Copy(PdfSettings.PackingListPdfFilePath, destinationFile, true);
        }

        void myBackButton_Clicked(object sender, EventArgs e)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                base.OnBackButtonPressed();
                
                // Pops this page with animation on the UI thread.
                var dispatcher = new NavigationDispatcher(Navigation);
                await dispatcher.PopAsync(true);

            });
        }
        async void SharePdf_Clicked(object sender, EventArgs e)
        {
            // Hands the same file to the platform share sheet.
            await Share.RequestAsync(new ShareFileRequest
            {
                File = new ShareFile(PdfSettings.PackingListPdfFilePath)
            });
        }
    }
}
