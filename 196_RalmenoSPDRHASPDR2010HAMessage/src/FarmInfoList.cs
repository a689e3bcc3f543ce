/*
 * Snapshot of a farm's web applications, SSO, configuration database and SSPs.
 */
using System.Collections.Generic;
using Microsoft.SharePoint;

using System.Xml.Serialization;

namespace Ralmeno.SPDRHA.SPDR2010HAMessage
{
    public class FarmInfoList
    {
        public string mXmlString;
        /// <summary>
        /// SortedList keys must be unique and non-null, and Add with an existing key throws
        /// ArgumentException.
        /// </summary>
        public SortedList<string, WebAppMessageInfo> mWebAppList;
        public SSOMessageInfo mSSOInfo;
        public ConfigDBMessageInfo mConfigDBInfo;
        public SortedList<string, SSPMessageInfo> mSSPList;
    }
}
