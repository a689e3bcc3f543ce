/*
 * One SQL client alias: its protocol and names, the pipe name, VIA parameters or port that go with
 * that protocol, a host and a selection flag.
 */
namespace Ralmeno.SPDRHA.SPDRHAUtility
{
    public class SQLAlias
    {
        public AliasProtocol mProtocol;
        public string mAliasName;
        public string mServer;
        public string mPipeName;
        public string mVIAParameters;
        public string mPortNo;
        public bool mSelected;
        private string mRegistryDataString;
        public string mOriginalServerName;
        public string mHost;
    }
}
