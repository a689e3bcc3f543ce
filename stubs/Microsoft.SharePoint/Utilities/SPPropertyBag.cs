// Stand-in for Microsoft.SharePoint.Utilities.SPPropertyBag: a web's property bag, saved by SPWeb.Update().
using System.Collections.Specialized;

namespace Microsoft.SharePoint.Utilities
{
    public class SPPropertyBag : StringDictionary
    {
        /// <summary>Writes the farm back with the bag's values.</summary>
        public void Update()
        {
            SPStandIn.Save();
        }
    }
}
