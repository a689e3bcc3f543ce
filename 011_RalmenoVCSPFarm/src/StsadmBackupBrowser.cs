/*
 * Holds the state of an Stsadm browse process: message-queue client, session and message, a
 * temporary mapped drive, error text, a shared crypto helper, a top-level flag and a source path.
 */
using System.Data.SqlClient;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Net.Security;
using System.Security.Principal;
using System.Web.Services;
using System.Web.Services.Description;

using Ralmeno.Common;
using System.Xml.Serialization;
using System.Security.AccessControl;

namespace Ralmeno.VCSPFarm
{
    public partial class StsadmBackupBrowser : IBrowseProcess
    {
        private AveMQClient mqClient = null;

        private string sessionId = null;

        private string message = null;

        private static EvtaBex mlog = EvtaBex.Instance;

        private string mTempMapDirve = null;

        private string errMsg;

        static AveCrypto cryptopass = new AveCrypto();

        /// <summary>
        /// A compile-time constant of 100 items per page.
        /// </summary>
        private const int PAGINGCOUNT = 100;

        private bool isTopLevel;

        private string sourcePath;
    }
}
