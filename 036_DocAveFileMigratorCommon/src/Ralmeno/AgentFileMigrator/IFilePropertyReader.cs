using Microsoft.Office.Interop.Excel;
using Microsoft.Win32;
using System.Xml.Xsl;
using Ralmeno.Common;
using Ralmeno.AgentFileMigrator;

namespace Ralmeno.AgentFileMigrator
{
    /// <summary>
    /// Call openFile before either property getter, and closeFile once done, so the file is not
    /// left open between reads.
    /// </summary>
    [AveVersion("$Revision: 104264 $")]
    public interface IFilePropertyReader
    {
        /// <summary>
        /// get file Property when Property in predefinition
        /// </summary>
        /// <param name="fieldName">fieldName</param>
        /// <returns></returns>
        string GetFileProperty(string fieldName);

        /// <summary>
        /// open file.
        /// </summary>
        void openFile();

        /// <summary>
        ///  close file 
        /// </summary>
        void closeFile(bool saveChange);

        /// <summary>
        ///  support get file Property when Property outer predefinition 
        /// </summary>
        /// <param name="fieldName">filed filename</param>
        /// <returns></returns>
        string GetCustomerFileProperty(string fieldName);
    }
}
