using System.Xml.Serialization;
using System.Data.SqlClient;
using Microsoft.SharePoint.Administration;
using Ralmeno.Common;

namespace Ralmeno.SPDRHA.SPDR2010HAMessage
{
    [AveVersion("$Revision: 113274 $")]
    public class ServerInfomation
    {
        // mServerName is computename in the hosts or inthe browse
        public string mServerName;
        public string mFullName;
        public string mDomain;
        public bool mIsUnc;
        public string mStagingPath;
        /// <summary>
        /// For example, 2048 here means 2 GB available.
        /// </summary>
        public long mSpace; //User Available in MB
        public SQLAgentInfo mAgent;
    }
}
