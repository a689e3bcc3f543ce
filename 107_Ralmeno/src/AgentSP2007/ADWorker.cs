/*
 * Declares ADWorker, holding one static EvtaBex field, mLog.
 */
using Microsoft.SharePoint;
using System.DirectoryServices;
using Ralmeno.Common;
using Ralmeno.AgentSP2007;

namespace Ralmeno.AgentSP2007
{
    public class ADWorker
    {
        private static EvtaBex mLog;
    }
}
