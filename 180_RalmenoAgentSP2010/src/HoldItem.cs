/*
 * Static class holding only a static logger; it cannot be instantiated, and its state is
 * process-wide.
 */
using Microsoft.SharePoint;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.Administration;
using Ralmeno.Module;
using Ralmeno.Common;
using AveFileSystem.Archive;
using Ralmeno.FileTransfer;

namespace Ralmeno.AgentSP2010
{
    static class HoldItem
    {
        private static EvtaBex mLog;
    }
}
