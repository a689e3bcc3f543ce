/*
 * HAMessage with server credentials and an untyped Hashtable, whose keys and values callers must
 * cast.
 */
using System.Xml.Serialization;
using Microsoft.SharePoint.Administration;
using System.Collections; 
namespace Ralmeno.SPDRHA.SPDR2010HAMessage
{
    public class GatherClusterMessage : HAMessage
    {
        public string mServerName;
        public string mUserName;
        public string mPassword;
        public Hashtable mTable;
    }
}
