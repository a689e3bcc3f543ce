/*
 * Partial class implementing IWFEConvert and IWFEBackup with an IIS element, IIS version,
 * parameters and convert, compare and backup workers.
 */
using System.Collections.Generic;
using System.Xml;

namespace Ralmeno.VCSPFarm
{
    public partial class IISWorker : IWFEConvert ,IWFEBackup
    {
        XmlElement mIISElement;
        WFEConvert mConvertWorker = null;
        WFECompare mCompareWorker = null;
        WFEBackup mBackupWorker = null;

        string IISVersion;
        Dictionary<string, object> paras;
        /// <summary>
        /// Both lists are static, so all instances share them.
        /// </summary>
        private static List<string> IISiteRootIds = new List<string>();
        public static List<string> webAppFolder = new List<string>();
    }
}
