/*
 * Keeps an AdminAction and an SPWebApplication per instance, with a static EvtaBex field and a
 * static lock object shared by all instances.
 */
using System.Xml.Xsl;
using System.Xml.XPath;
using Microsoft.SharePoint.Client;
using SP = Microsoft.SharePoint.Client;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Search.Administration;
using Microsoft.Office.Policy.Administration;
using Ralmeno.Common;
#pragma warning disable 1591
namespace Ralmeno.Sms.WebApplicationLevel
{
    class WebApplicationPolicyManager
    {
        #region Member
        static EvtaBex mLog;
        private AdminAction mAction;
        private SPWebApplication mWebApplication;
        /// <summary>
        /// Being static, a lock taken on this object serializes callers across every instance, not
        /// only within one.
        /// </summary>
        static object lockObj = new object();
        #endregion
    }
}
