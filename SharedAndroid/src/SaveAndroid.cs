using System.IO;
using System.Threading.Tasks;
using Shared.Models;
using Xamarin.Forms;

[assembly: Dependency(typeof(SharedAndroid.SaveAndroid))]

namespace SharedAndroid
{
    /// <summary>Writes the packing-list PDF in the app's files folder and records its path for the viewer.</summary>
    public class SaveAndroid : ISave
    {
        public Task SavePdf(MemoryStream stream)
        {
            var path = Path.Combine(Android.App.Application.Context.FilesDir.AbsolutePath, PdfSettings.PdfFileNameWithExtension);
            File.WriteAllBytes(path, stream.ToArray());
            PdfSettings.PackingListPdfFilePath = path;
            return Task.CompletedTask;
        }
    }
}
