/*
 * Contract with three members: GetNextFileItem takes a string and returns a FileItem, BuildXML
 * turns a FileItem into a string, and Close ends use.
 */
using FileMigratorCommon;
using Ralmeno.Common;
using System.Runtime.CompilerServices;

namespace Ralmeno.AgentFileMigrator
{
    [AveVersion("$Revision: 104248 $")]
    public interface IFileDataReader
    {
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        FileItem GetNextFileItem(string overCount);

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        string BuildXML(FileItem fileItem);

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        void Close();
    }

}
