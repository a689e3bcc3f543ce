/*
 * Declares untyped containers built on Hashtable and ArrayList. A smartPlan links a table to a
 * finCri, and a queueList pairs a name with its own table.
 */
namespace Ralmeno.AgentSP2010
{
    using System.Web;
    using System.Collections;
    using System.Windows.Forms;
    using System.Data.SqlClient;
    using System.Data.Common;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using Ralmeno.Common;
    using Microsoft.SharePoint;
    using Microsoft.SharePoint.Administration;

    public class smartPlan
    {
        /// <summary>
        /// Entries come back as object, so readers must cast them to the expected types.
        /// </summary>
        public Hashtable quLi;
        public finCri qufin;
    }
    public class queueList
    {
        public string ListName;
        public Hashtable queList;
    }
    public class queueCri
    {
        private string category;
        public ArrayList cri;
    }
    public class finCri
    {
        public Hashtable finC;
    }
}
