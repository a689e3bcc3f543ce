/*
 * Describes one SQL alias: protocol, alias name, server, pipe name, VIA parameters and port, with
 * a selection flag that starts false.
 */
using System.Runtime.CompilerServices;

namespace Ralmeno.SPDR2007HAUtility
{
    public class SQLAlias
    {
        public AliasProtocol mProtocol;
        public string mAliasName;

        public string mServer;
        public string mPipeName;
        public string mVIAParameters;
        public string mPortNo;
        public bool mSelected = false;

        private string mRegistryDataString;

        /// <summary>
        /// These two strings start empty rather than null, unlike the other string fields.
        /// </summary>
        public string mOriginalServerName = "";
        public string mHost = "";

        /// <summary>
        /// A plain pass-through to mRegistryDataString with no checks.
        /// </summary>
        public string RegistryDataString
        {
            get { return mRegistryDataString; }
            set { mRegistryDataString = value; }
        }
    }
}
