/*
 * Adds the shared database's type code, restore flag and pair connection string to
 * SPDatabaseWrapper's data.
 */
using System;
using Microsoft.SharePoint.Administration;

namespace Ralmeno.VCSPFarm
{
    /// <summary>
    /// Represents the shared database 
    /// </summary>
    public class SharedDatabaseWrapper : SPDatabaseWrapper
    {
        public int DatabaseType;
        public bool NeedsRestore;
        public String PairDatabaseConnectionString;
    }
}
