/*
 * Keeps one SiteLevelDeployManagerFileHandler per process in a static field. get() creates it on
 * the first call and returns that same object on every later call, so all callers share its state.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.WebPartPages;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Publishing.Administration;
using Microsoft.SharePoint.Publishing;
using Microsoft.SharePoint.Publishing.WebControls;
using Microsoft.SharePoint.Publishing.Navigation;
using Ralmeno.Utility.SharePoint;
using System.Security.Policy;
using System.Security;
using System.Data.SqlClient;
using Ralmeno.Common;

namespace Ralmeno.AgentSiteLevelDeployManager
{
    [AveVersion("$Revision: 103703 $")]
    public class SiteLevelDeployManagerFileHandler
    {
        private static EvtaBex mLog;

        /// <summary>
        /// Stays null until the first get() call fills it.
        /// </summary>
        static SiteLevelDeployManagerFileHandler mFileHandler;

        /// <summary>
        /// The one file handler of the process, made on first use.
        /// </summary>
        public static SiteLevelDeployManagerFileHandler get()
        {
            // After the first call this test is false, so later calls skip creation and receive
            // the stored instance.
            if (mFileHandler == null)
                mFileHandler = new SiteLevelDeployManagerFileHandler();
            return mFileHandler;
        }
    }
}
