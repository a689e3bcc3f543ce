/*
 * Static SecurityTool holding one shared EvtaBex field.
 */
namespace Ralmeno.Replicator
{
    using System.Security.Principal;


    using Microsoft.SharePoint;

    using Ralmeno.Common;

    public static class SecurityTool
    {
        private static EvtaBex mLog;
    }
}
