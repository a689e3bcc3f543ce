/*
 * A FarmObjectRef for a database, adding its server name and login credentials.
 */
using Ralmeno.Common;
using System.Data.SqlClient;
using Microsoft.SharePoint.Administration;

namespace Ralmeno.Sms
{
    public class DatabaseRef : FarmObjectRef
    {
        public string ServerName;

        public string UserName;

        public string Password;
    }
}
