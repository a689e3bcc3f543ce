/*
 * Names a SQL instance with its alias, version and edition, all as strings.
 */
using System.Xml.Serialization;
using System.Data.SqlClient;
using Microsoft.SharePoint;
    
namespace Ralmeno.SPDRHA.SPDR2010HAMessage
{
    public class SqlInstanceInfo
    {
        public string mName;
        public string mAliasName;
        public string mVersion;
        public string mEdition;
    }
}
