/*
 * Internal helper with a static logger and a static path string named as the current configuration
 * path.
 */
using Ralmeno.Common;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using System.Web.SessionState;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Ralmeno.Sms
{
    internal class FBAConfigCopy
    {
        private static EvtaBex mLog;

        private static string mCurrentConfigPath;
    }
}
