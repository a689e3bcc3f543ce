/*
 * Holds the state of a TDP browse process: message-queue client, session and message, logger,
 * error text, a crypto helper shared by all instances, and a TDPCommand.
 */
using System.Data.SqlClient;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Net.Security;
using System.Security.Principal;
using Ralmeno.Common;
using System.Xml.Serialization;

namespace Ralmeno.VCSPFarm
{
    /// <summary>
    /// Every field, including size and time, is a string, so values need parsing before any numeric
    /// or date comparison.
    /// </summary>
    public class TDPBackupObject
    {
        public string dbName;
        public string backupMethod;
        public string backupDestination;
        public string backupType;
        public string state;
        public string backupTime;
        public string backupSize;
        public string objectName;
        public string tempDBName;
        public string indexGuId;
        public string sqlServerName;
    }

    public partial class TDPBackupBrowser : IBrowseProcess
    {
         AveMQClient mqClient = null;

        string sessionId = null;

        string message = null;

        static EvtaBex mlog = EvtaBex.Instance;

        string errMsg = string.Empty;

        static AveCrypto cryptopass = new AveCrypto();

        TDPCommand tdpCommand;
    }
}
