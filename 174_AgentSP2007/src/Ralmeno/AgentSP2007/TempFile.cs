/*
 * Value type pairing a temporary file's name with its size.
 */
namespace Ralmeno.AgentSP2007
{
    public struct TempFile
    {
        public string fileName ;
        public long fileSize;
    }
}
