/*
 * Carries a list item's author, editor, created and modified values, all kept as strings.
 */
using Microsoft.SharePoint;
using Ralmeno.Common;
using System.Data.SqlClient;
namespace RalmeNo.Migrator
{
    [AveVersionAttribute("$Revision: 111829 $")]
    public class ListItemInfo
    {
        public string Author;
        public string Editor;
        public string Created;
        public string Modified;
    }
}
