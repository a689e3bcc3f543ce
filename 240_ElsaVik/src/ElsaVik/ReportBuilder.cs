/*
 * Declares a class whose only state is a private SharePoint site and web pair.
 */
using Microsoft.SharePoint;
using Microsoft.SharePoint.Client;
using Microsoft.SharePoint.Publishing;
using Microsoft.SharePoint.Taxonomy;

namespace ElsaVik
{
    public class ReportBuilder
    {
        private SPSite Site;
        private SPWeb Web;
    }
}
