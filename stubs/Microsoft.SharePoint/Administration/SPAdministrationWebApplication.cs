// Stand-in for Microsoft.SharePoint.Administration.SPAdministrationWebApplication: the central
// administration web application (an AdministrationWebApplication element of the farm XML).
using System.Linq;

namespace Microsoft.SharePoint.Administration
{
    public class SPAdministrationWebApplication : SPWebApplication
    {
        public static SPAdministrationWebApplication Local
        {
            get
            {
                SPFarm farm = SPFarm.Local;
                return farm == null ? null : farm.admin.webApps.OfType<SPAdministrationWebApplication>().FirstOrDefault();
            }
        }
    }
}
