/*
 * Holds a standby content database's connection, name and instance; its crypto field is private.
 */
namespace Ralmeno.SPDRHA.SPDR2010HAMessage
{
    public class StandbyContentDBInfo
    {
        public string mXmlString;
        public string mConnection;
        public string mDBName;
        public string mInstanceName;
        private Ralmeno.Common.AveCrypto mAveCrypto = null;
    }
}
