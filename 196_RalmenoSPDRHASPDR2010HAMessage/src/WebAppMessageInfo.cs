/*
 * A web application with its content databases keyed by string, an XML string, a selection flag
 * and a type id. SortedList rejects duplicate or null keys.
 */
using System.Collections.Generic;
using Microsoft.SharePoint;

using System.Xml.Serialization;

using Ralmeno.SPDRHA.SPDRHAUtility;
using Ralmeno.Common;

namespace Ralmeno.SPDRHA.SPDR2010HAMessage
{
    [AveVersion("$Revision: 103700 $")]
    public class WebAppMessageInfo
    {
        public string mId;
        public string mName;
        public int mType;
        public string mUrl;
        public string mVersion;

        // list
        public SortedList<string, ContentDBMessageInfo> mContentDBInfoList;

        public string mXmlString;
        public SyncSelectedType mSelected;
        public Ralmeno.Sms.TypeIds mTypeId;
    }
}
