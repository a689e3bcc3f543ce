/*
 * Partial class implementing IWFEConvert and IWFEBackup with a GAC element, parameters and three
 * workers.
 */
using System.Collections.Generic;
using System.Xml;

namespace Ralmeno.VCSPFarm
{
    public partial class GACWorker : IWFEConvert , IWFEBackup
    {
        XmlElement mGACElement;
        WFEConvert mConvertWorker = null;
        WFECompare mCompareWorker = null;
        WFEBackup mBackupWorker = null;

        Dictionary<string, object> paras;
        /// <summary>
        /// Static, so every GACWorker instance shares this one list.
        /// </summary>
        private static List<string> GACRootIds = new List<string>();
    }
}
