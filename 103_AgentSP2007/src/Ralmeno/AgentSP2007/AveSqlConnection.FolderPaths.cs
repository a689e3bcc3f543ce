using System;
using System.Data.SqlClient;

namespace Ralmeno.AgentSP2007
{
    /// <summary>
    /// Paths of folders read from the content database (AllDocs, AllLists).
    /// </summary>
    public partial class AveSqlConnection
    {
        /// <summary>The folder's path in its site ("DirName/LeafName"), or empty when there is none.</summary>
        public string GetFolderPathByFolderId(Guid folderId)
        {
            return ReadPath("SELECT DirName, LeafName FROM AllDocs WHERE Id = @Id", folderId);
        }

        /// <summary>The path of the list's root folder, or empty when there is none.</summary>
        public string GetListFolderPath(Guid listId)
        {
            return ReadPath("SELECT d.DirName, d.LeafName FROM AllLists l JOIN AllDocs d ON d.Id = l.tp_RootFolder AND d.SiteId = l.tp_SiteId WHERE l.tp_ID = @Id", listId);
        }

        private string ReadPath(string sql, Guid id)
        {
            using (SqlCommand cmd = new SqlCommand(sql, mConn))
            {
                cmd.CommandTimeout = CommandTimeOut;
                cmd.Parameters.AddWithValue("@Id", id);
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    if (!reader.Read())
                        return string.Empty;
                    string dir = reader.GetString(0);
                    return dir.Length == 0 ? reader.GetString(1) : dir + "/" + reader.GetString(1);
                }
            }
        }
    }
}
