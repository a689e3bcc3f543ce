/*
 * Contract for reading file properties by field name: standard and customer lookups, openFile, and
 * closeFile with a flag for saving changes. OfficePropertyReader implements it. LanguageType names
 * Windows LCIDs, so English is 1033 and ChineseSimplified is 2052.
 */
using System.Web;
using Ralmeno.Common;
using System.Runtime.CompilerServices;
namespace Ralmeno.AgentFileMigrator
{
    [AveVersion("$Revision: 104248 $")]
    public interface IFilePropertyReader
    {
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        string GetFileProperty(string fieldName);
        
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        void openFile();

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        void closeFile(bool saveChange);

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        string GetCustomerFileProperty(string fieldName);
    }

    public enum LanguageType
    {
        German = 1031,
        English = 1033,
        Japanese = 1041,
        ChineseSimplified = 2052,
    }


}
