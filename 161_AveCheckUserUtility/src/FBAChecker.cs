using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint;

namespace AveCheckUserUtility
{
    public partial class FBAChecker : ICheckExist
    {
        // Fields
        private SPWebApplication mWebApp;
    }
}
