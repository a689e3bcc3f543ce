/*
 * Holds a SQL server's instances, UNC path and agent; the static log is shared by every instance.
 */
using System.Xml.Serialization;
using System.Data.SqlClient;
using Microsoft.SharePoint.Administration;
using System.Collections.Generic;
using Ralmeno.Common;

namespace Ralmeno.SPDRHA.SPDR2010HAMessage
{
    public class SQLServerInfomation
    {
        public List<InstanceInfomation> mInstances;

        public string mUncPath;
        public SQLAgentInfo mSQLAgentInfo;
        static EvtaBex mLog;
    }
}
