/*
 * Office property reader that implements IFilePropertyReader. It holds a DSOFile property object
 * and a file path, with a log shared across instances.
 */
using System;
using Microsoft.Office.Interop.Excel;
using Microsoft.Win32;
using System.Xml.Xsl;
using Ralmeno.Common;
using DocAveFileMigratorCommon;

namespace Ralmeno.AgentFileMigrator
{
    [AveVersion("$Revision: 104264 $")]
    public partial class OfficePropertyReader :IFilePropertyReader
    {
        #region Fields

        DSOFile.OleDocumentPropertiesClass odpc;
        private String filePath;
        private static EvtaBex mLog;

        #endregion
    }
}
