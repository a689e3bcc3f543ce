/*
 * Holds only a static EvtaBex logger obtained for the AgentCommon working context.
 */
using Microsoft.SharePoint.Administration;
using Ralmeno.Common;
using System.Web.Configuration;
namespace Ralmeno.AgentSP2007
{
    public static class AveSPAppConfigMaker
    {
        static EvtaBex mLog = EvtaBex.GetLogger(WorkingContext.AgentCommon);
    }
}
