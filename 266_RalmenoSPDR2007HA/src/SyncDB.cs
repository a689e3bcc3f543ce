/*
 * Describes one database to sync: agent, server, alias and name, an XML info string, credentials,
 * its ComponentType, and whether the sync is full or incremental.
 */
using System.Xml;
using Ralmeno.Common;

namespace Ralmeno.SPDR2007HA
{
    [AveVersionAttribute("$Revision: 103700 $")]
    public class SyncDB
    {
        public string mAgentName;
        public string mServerName;
        public string mAliasName;
        public string mDBName;

        public string mDBInfoXml;       //XmlNode for All node

        public string mUserName;
        public string mPassword;
        public ComponentType mType;
        public BackupType mSyncType;
    }
}
