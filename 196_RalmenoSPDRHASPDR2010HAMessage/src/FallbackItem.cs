/*
 * Describes one database to fall back, pairing primary and standby credentials with its content
 * database and web application info. The class holds no logic.
 */
using System.Xml.Serialization;
using Microsoft.SharePoint.Administration;
namespace Ralmeno.SPDRHA.SPDR2010HAMessage
{
    public class FallbackItem
    {
        public string mServerName;
        public string mDBName;
        public string mUserName;
        public string mPassword;
        public string mStandbyUserName;
        public string mStandbyPassword;
        public string mStandbyInstanceName;
        /// <summary>
        /// Independent of the SyncMethod wrapped in mJobMethod, so changing one leaves the other as
        /// it was.
        /// </summary>
        public Ralmeno.SPDRHA.SPDRHAUtility.SyncMethod mMethod;
        public bool mExist;
        public string mErrorMessage;
        public ContentDBMessageInfo mContentDBInfo;
        public WebAppMessageInfo mWebappInfo;
        public SyncJobMethod mJobMethod;
        public Ralmeno.SPDRHA.SPDRHAUtility.HAComponentType mType;
    }
}
