/*
 * Implements ICheckExist with a static logger, using SharePoint administration and application
 * page types.
 */
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.ApplicationPages;
using Ralmeno.Common;
using Microsoft.SharePoint;

namespace Ralmeno.AgentSP2010
{
    public class SPUtilityChecker : ICheckExist
    {
        private static EvtaBex mLog;
    }
}
