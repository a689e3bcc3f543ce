// Stands in for Adobe's PDF shell extension COM interop (Interop.PDFSHELLSERVERLib.dll, namespace
// PDFSHELLSERVERLib): only the type the PDF property readers name for a field; they call none of its members.
namespace PDFSHELLSERVERLib
{
    public class PDFShellInfoClass
    {
    }
}
