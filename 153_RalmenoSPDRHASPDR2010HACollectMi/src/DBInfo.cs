/*
 * A plain data holder for one database: its server, name, credentials and size.
 */
namespace Ralmeno.SPDRHA.SPDR2010HACollectMiscInfo
{

    internal class DBInfo
    {
        public string mServerName;
        public string mDBName;
        public string mUser;
        public string mPassword;
        /// <summary>
        /// The size is a signed 64-bit value.
        /// </summary>
        public long mDBSize;
    }
}
