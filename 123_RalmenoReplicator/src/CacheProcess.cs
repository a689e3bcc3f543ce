/*
 * Declares the CacheProcess class, which holds one static EvtaBex field shared by all instances.
 */
using System.Security.AccessControl;
using System.Security.Principal;

using Ralmeno.DataTransfer;

using Ralmeno.Common;


using Microsoft.SharePoint;

namespace Ralmeno.Replicator
{
    public class CacheProcess
    {
        private static EvtaBex mLog;
    }
}
