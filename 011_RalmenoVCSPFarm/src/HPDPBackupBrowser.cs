/*
 * Holds the state of an HPDP browse process: message-queue client, session id and message, logger,
 * error text, a crypto helper shared by all instances, and an HPDPUtility instance.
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
    public partial class HPDPBackupBrowser : IBrowseProcess
    {
        AveMQClient mqClient = null;

        string sessionId = null;

        string message = null;

        static EvtaBex mlog = EvtaBex.Instance;

        string errMsg = string.Empty;

        static AveCrypto cryptopass = new AveCrypto();

        HPDPUtility hpUtil;
    }
}
