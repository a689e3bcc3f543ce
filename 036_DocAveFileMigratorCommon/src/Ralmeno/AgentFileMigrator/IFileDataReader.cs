/*
 * Readers yield FileItems one at a time, render each one as XML, then close.
 */
using Ralmeno.Common;

namespace Ralmeno.AgentFileMigrator
{
    [AveVersion("$Revision: 104264 $")]
    public interface IFileDataReader
    {
        FileItem GetNextFileItem(string overCount);

        string BuildXML(FileItem fileItem);

        void Close();
    }
}
