/*
 * Contract for saving a PDF supplied as a MemoryStream, returning a task to await.
 */
using System.IO;
using System.Threading.Tasks;

public interface ISave
{
    Task SavePdf(MemoryStream stream);
}
