// Stand-in for Microsoft.SharePoint.Administration.SPRemoteBlobStorageSettings: the RBS state of a content
// database (a RemoteBlobStorage element). Enable() commits at once; the other changes by the database's Update().
using System.Xml.Linq;

namespace Microsoft.SharePoint.Administration
{
    public class SPRemoteBlobStorageSettings
    {
        private bool mInstalled;
        private bool mEnabled;
        private string mActiveProviderName = "";

        public bool Enabled
        {
            get { return mEnabled; }
        }

        public string ActiveProviderName
        {
            get { return mActiveProviderName; }
        }

        public long MinimumBlobStorageSize { get; set; }

        public bool Installed()
        {
            return mInstalled;
        }

        public void SetActiveProviderName(string providerName)
        {
            mActiveProviderName = providerName ?? "";
        }

        public void Enable()
        {
            mEnabled = true;
            SPStandIn.Save();
        }

        /// <summary>The host moves the blobs to the active provider; the stand-in's database keeps none apart.</summary>
        public void Migrate()
        {
        }

        internal static SPRemoteBlobStorageSettings Load(XElement e)
        {
            SPRemoteBlobStorageSettings rbs = new SPRemoteBlobStorageSettings();
            if (e != null)
            {
                rbs.mInstalled = SPStandIn.Flag(e, "installed");
                rbs.mEnabled = SPStandIn.Flag(e, "enabled");
                rbs.mActiveProviderName = SPStandIn.Str(e, "activeProvider", "");
                rbs.MinimumBlobStorageSize = long.Parse(SPStandIn.Str(e, "minimumBlobStorageSize", "0"));
            }
            return rbs;
        }

        internal XElement Write()
        {
            return new XElement("RemoteBlobStorage", new XAttribute("installed", mInstalled), new XAttribute("enabled", mEnabled),
                new XAttribute("activeProvider", mActiveProviderName), new XAttribute("minimumBlobStorageSize", MinimumBlobStorageSize));
        }
    }
}
