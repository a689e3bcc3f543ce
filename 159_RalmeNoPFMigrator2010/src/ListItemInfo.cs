/*
 * Carries an item's author, editor, created and modified values, all held as plain strings rather
 * than user or date types.
 */
using System.Data.SqlClient;
using Ralmeno.Common;


namespace RalmeNo.PFMigrator2010
{
    [AveVersionAttribute("$Revision: 115680 $")]
    public class ListItemInfo
    {
        public string Author;
        public string Editor;
        public string Created;
        public string Modified;
    }
}
