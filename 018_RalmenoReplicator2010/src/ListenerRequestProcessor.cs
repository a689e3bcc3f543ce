/*
 * Keeps the state of one listener request: a shared static log, the request being processed, and a
 * flag for whether the global mapping is being updated.
 */
using Ralmeno.Replicator;
using System.Data.SqlClient;
using System.Security.Principal;
using System.Security.Cryptography;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Security;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.WebControls;

namespace Ralmeno.Replicator2010
{
    public class ListenerRequestProcessor
    {
        private static Ralmeno.Common.EvtaBex mLog;
        private bool mIsUpdatingGlobalMapping;
        private Request mRequest;
    }
}
