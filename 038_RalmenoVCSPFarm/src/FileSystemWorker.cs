/*
 * Partial class implementing IWFEConvert and IWFEBackup, keeping a file system element, parameters
 * and convert, compare and backup workers.
 */
using System.Collections.Generic;
using System.Xml;

namespace Ralmeno.VCSPFarm
{
    public partial class FileSystemWorker : IWFEConvert,IWFEBackup
    {
        XmlElement mFileSystemElement;
        WFEConvert mConvertWorker = null;
        WFECompare mCompareWorker = null; 
        WFEBackup mBackupWorker = null;
        Dictionary<string, object> paras;
    }
}
