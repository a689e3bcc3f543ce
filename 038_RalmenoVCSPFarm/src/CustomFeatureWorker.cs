/*
 * Partial class implementing IWFEConvert and IWFEBackup; it keeps a feature element, feature id,
 * parameters and three workers.
 */
using System.Collections.Generic;
using System.Xml;

namespace Ralmeno.VCSPFarm
{
    public partial class CustomFeatureWorker : IWFEConvert, IWFEBackup
    {
        XmlElement mCustomFeatureElement;
        WFEConvert mConvertWorker = null;
        WFEBackup mBackupWorker = null;
        WFECompare mCompareWorker = null;
        Dictionary<string, object> paras;
        string featureId;
    }
}
