/*
 * HAMessage whose only payload is an untyped Hashtable, so readers cast each entry.
 */
using System.Xml.Serialization;
using System.Data.SqlClient;
using System.Collections;
using Microsoft.SharePoint;
    
namespace Ralmeno.SPDRHA.SPDR2010HAMessage
{
    public class GatherSQLInstance : HAMessage
    {
        public Hashtable mTable;
    }
}
