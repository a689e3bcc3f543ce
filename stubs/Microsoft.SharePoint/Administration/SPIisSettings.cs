// Stand-in for Microsoft.SharePoint.Administration.SPIisSettings: the IIS site of a web application zone.
using System.Xml.Linq;

namespace Microsoft.SharePoint.Administration
{
    public class SPIisSettings
    {
        private int mPreferredInstanceId;
        private string mServerComment;

        public int PreferredInstanceId
        {
            get { return mPreferredInstanceId; }
        }

        public string ServerComment
        {
            get { return mServerComment; }
        }

        internal static SPIisSettings Load(XElement e)
        {
            return new SPIisSettings { mPreferredInstanceId = int.Parse(SPStandIn.Str(e, "instanceId", "0")), mServerComment = SPStandIn.Str(e, "serverComment", "") };
        }

        internal XElement Write(SPUrlZone zone)
        {
            return new XElement("IisSettings", new XAttribute("zone", zone), new XAttribute("instanceId", mPreferredInstanceId),
                new XAttribute("serverComment", mServerComment));
        }
    }
}
