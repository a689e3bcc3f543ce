/*
 * Has the same shape as FailoverSSPWebappInfo but lists WebAppMessageInfo entries. A List allows
 * duplicates and keeps insertion order, unlike the SortedList in FarmInfoList.
 */
using System.Collections.Generic;
using Microsoft.SharePoint;

using System.Xml.Serialization;

namespace Ralmeno.SPDRHA.SPDR2010HAMessage
{
    public class FailoverWebappInfo
    {
        public string mId;
        public string mName;
        public int mType;
        public string mUrl;
        public string mVersion;
        public string mXmlString;

        public FailoverSelectedType mSelected;
        public List<WebAppMessageInfo> mWebAppList;
    }
}
