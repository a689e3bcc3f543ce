// Stand-in for Microsoft.SharePoint.Utilities.SPPropertyBag: a web's property bag, saved by SPWeb.Update().
using System.Collections.Specialized;

namespace Microsoft.SharePoint.Utilities
{
    public class SPPropertyBag : StringDictionary
    {
        public void Update()
        {
            SPStandIn.Save();
        }
    }
}
