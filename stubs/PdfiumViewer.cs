// Stand-in for PdfiumViewer (not served): the code only declares a field of this type.
namespace PdfiumViewer
{
    public class PdfDocument
    {
    }
}
