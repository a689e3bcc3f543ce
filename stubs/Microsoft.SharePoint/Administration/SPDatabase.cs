// Stand-in for Microsoft.SharePoint.Administration.SPDatabase: a database of the farm, named by its
// server and credentials; the code connects to it with SqlClient. Its connection string waits
// connectTimeout seconds (the farm XML's attribute, 15 by default as in SharePoint's own strings).
namespace Microsoft.SharePoint.Administration
{
    public class SPDatabase : SPPersistedObject
    {
        internal string server;
        internal string username;
        internal string password;
        internal int connectTimeout = 15;

        public string DatabaseConnectionString
        {
            get
            {
                return "Data Source=" + server + ";Initial Catalog=" + name + ";" + (string.IsNullOrEmpty(username)
                    ? "Integrated Security=True;" : "User ID=" + username + ";Password=" + password + ";") + "Connect Timeout=" + connectTimeout + ";";
            }
        }
    }
}
