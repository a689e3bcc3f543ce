/*
 * An SSP admin web application with its content databases keyed by string. SortedList keeps the
 * keys ordered and rejects duplicate or null keys.
 */
using System.Collections.Generic;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

using System.Xml.Serialization;

using Ralmeno.SPDRHA.SPDRHAUtility;


namespace Ralmeno.SPDRHA.SPDR2010HAMessage
{
    public class SSPAdminWebAppMessage
    {
        public string mId;
        public string mName;
        public string mUrl;

        // list
        public SortedList<string, SSPAdminContentDBMessage> mSSPAdminContentDBInfoList;

        public string mXmlString;
        public SyncSelectedType mSelected;
    }
}
