/*
 * Implements the shared SharePoint farm interface and reaches the local server farm through a
 * private static property.
 */
namespace VSP2007Common
{
    public class VSPFarm : VSQLQueryTool.Common.SharePoint.IVSPFarm
    {
        private static Microsoft.SharePoint.Administration.SPFarm LocalFarm
        {
            get
            {
                return Microsoft.SharePoint.Administration.SPFarm.Local;
            }
        }
    }
}
