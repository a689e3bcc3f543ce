/*
 * Groups one SSP's admin web application, SSP database and index info with a name, XML text and
 * selection flag. FarmInfoList and FailoverSSPWebappInfo hold these.
 */
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

using System.Xml.Serialization;

using Ralmeno.SPDRHA.SPDRHAUtility;
using Ralmeno.Common;

namespace Ralmeno.SPDRHA.SPDR2010HAMessage
{
    [AveVersion("$Revision: 103700 $")]
    public class SSPMessageInfo
    {
        public string mName;
        public SSPAdminWebAppMessage mSSPAdminWebAppInfo;
        public SSPDBMessageInfo mSSPDBInfo;
        public IndexInfo        mIndexInfo;
        public string mXmlString;
        public SyncSelectedType mSelected;
        
    }
}
