// Stands in for EMC Documentum's DFC COM interop (Interop.DFCLib.dll, namespace DFCLib): only the
// types the Documentum reader and browser name for their fields; they call none of their members.
namespace DFCLib
{
    public interface IDfClientX
    {
    }

    public interface IDfClient
    {
    }

    public interface IDfSession
    {
    }
}
