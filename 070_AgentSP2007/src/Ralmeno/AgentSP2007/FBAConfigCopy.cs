/*
 * Holds a static AgentCommon logger and a static mCurrentConfigPath string that starts as null.
 */
using Microsoft.SharePoint.Administration;
using Ralmeno.Common;
using Ralmeno.Core;

namespace Ralmeno.AgentSP2007
{
    internal class FBAConfigCopy
    {
        static EvtaBex mLog = EvtaBex.GetLogger(WorkingContext.AgentCommon);
        static string mCurrentConfigPath;
    }
}
