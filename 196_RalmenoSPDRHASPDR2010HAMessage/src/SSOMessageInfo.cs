/*
 * Wraps an SSO database with a name, XML text and two selection flags.
 */
using Microsoft.SharePoint;

using System.Xml.Serialization;

using Ralmeno.SPDRHA.SPDRHAUtility;
using Ralmeno.Common;

namespace Ralmeno.SPDRHA.SPDR2010HAMessage
{
    [AveVersion("$Revision: 103700 $")]
    public class SSOMessageInfo
    {
        public string mName;
        public SSODBMessageInfo mSSODBInfo;

        public string mXmlString;
        public SyncSelectedType mSelected;

        /// <summary>
        /// Independent of mSelected, and defaults to NotSelected.
        /// </summary>
        public FailoverSelectedType mFailoverSelected;
        
    }
}
