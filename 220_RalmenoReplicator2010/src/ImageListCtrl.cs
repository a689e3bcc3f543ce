using Microsoft.SharePoint;
using Ralmeno.Common;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.WebPartPages;
using System.Data.SqlClient;
using System.DirectoryServices;

namespace Ralmeno.Replicator2010
{
    public class ImageListCtrl
    {
        /// <summary>
        /// The logger is static, so every instance and thread writes through one EvtaBex.
        /// </summary>
        private static EvtaBex mLog;
    }
}
