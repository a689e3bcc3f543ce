/*
 * Declares the constants and state of a SharePoint search helper. These are the URL scheme
 * prefixes, the "1"/"0" flags for inside or outside a search path, a default locale, the login
 * name, the typed URL, template and language data, and the site URLs.
 */
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Ralmeno.Common;
using System.Data.SqlClient;
using System.Collections.Generic;
using Microsoft.SharePoint.WebPartPages;

namespace Ralmeno.Replicator
{
    internal class ReplicatorSearch
    {
        private static EvtaBex mLog;
        private const string HTTPPREFIX = "http://";
        private const string HTTPSPREFIX = "https://";
        private const string INSEARCHPATH = "1";
        private const string OUTSEARCHPATH = "0";

        /// <summary>
        /// 0x0409 is the Windows locale identifier for English (United States).
        /// </summary>
        private int lcid = 0x0409;

        private string mLoginName;
        private string mTypedInUrl;
        private Dictionary<int, string> dictIdName;
        private SPWebTemplateCollection collectionWebTemplates;
       
        private string languageDisplayName;
        private string mSiteFullUrl;
        private string mSiteServerRelativeUrl;
    }
}
