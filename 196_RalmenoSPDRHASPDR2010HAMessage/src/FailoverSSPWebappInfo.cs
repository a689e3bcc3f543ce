/*
 * Carries one failover entry and its SSPMessageInfo list. It has no logic, so callers set every
 * public field, and mSelected starts as NotSelected.
 */
using System.Collections.Generic;
using Microsoft.SharePoint;

using System.Xml.Serialization;

namespace Ralmeno.SPDRHA.SPDR2010HAMessage
{
    public class FailoverSSPWebappInfo
    {
        public string mId;
        public string mName;
        public int mType;
        public string mUrl;
        public string mVersion;
        public string mXmlString;

        public FailoverSelectedType mSelected;
        public List<SSPMessageInfo> mSSPList;
    }
}
