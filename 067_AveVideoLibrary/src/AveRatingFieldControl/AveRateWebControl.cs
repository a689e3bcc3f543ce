/*
 * Holds the per-instance state of a SharePoint field control that also answers ASP.NET client
 * callbacks. Only fields are declared here; the members that fill and read them live in other
 * parts of this partial class.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Publishing.Fields;
using Microsoft.SharePoint.Publishing.Navigation;
using Microsoft.SharePoint.Publishing.Portal;
using Microsoft.SharePoint.UserCode;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.WebPartPages;

namespace AveRatingFieldControl
{
    public partial class AveRateWebControl : BaseFieldControl, ICallbackEventHandler
    {
        /// <summary>
        /// WHITE, BLACK and HALF each come as a set of five strings numbered 1 through 5, one
        /// string per position.
        /// </summary>
        private string WHITE1;
        private string WHITE2;
        private string WHITE3;
        private string WHITE4;
        private string WHITE5;
        private string BLACK1;
        private string BLACK2;
        private string BLACK3;
        private string BLACK4;
        private string BLACK5;
        private string HALF1;
        private string HALF2;
        private string HALF3;
        private string HALF4;
        private string HALF5;
        private string ThankyouText;
        /// <summary>
        /// mTotalRates is an integer count and mAverageRate is a double, so the average can hold
        /// fractional values that the count cannot.
        /// </summary>
        private int mTotalRates;
        private double mAverageRate;
        private string ratePoint;

        private string m_TitleForScript;
        private string m_UrlForScript;
        private string ratingsControlDivId;

        private PortalWebSiteMapNode rootWebSiteMapNode;
    }
}
