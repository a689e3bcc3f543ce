/*
 * Records the deletion of a SharePoint site collection or subsite as a custom audit entry before
 * it is removed. Both deleting overrides call one shared helper and then the base handler. The
 * helper reopens the site from the event's URL and builds one XML element saying who deleted what
 * and when. It then writes that element's XML to the site collection's audit log.
 */
using System;
using System.Security.Permissions;
using System.Xml;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Workflow;

namespace BrareTra
{
    public class WorkSiteEvent : SPWebEventReceiver
    {

        public override void SiteDeleting(SPWebEventProperties properties)
        {
            // Logging runs before the base call, while the web can still be opened from its URL.
            LogDeleteEvent(properties);
            base.SiteDeleting(properties);
        }

        public override void WebDeleting(SPWebEventProperties properties)
        {
            LogDeleteEvent(properties);
            base.WebDeleting(properties);
        }

        private void LogDeleteEvent(SPWebEventProperties properties)
        {
            string siteUrl = properties.FullUrl;
            using (SPSite site = new SPSite(siteUrl))
            {
                // OpenWeb with no arguments opens the web matching the URL the SPSite was built
                // from; both objects are disposed by the using blocks.
                using (SPWeb web = site.OpenWeb())
                {
                    XmlDocument xmlDocument = new XmlDocument();
                    XmlElement xmlElement = xmlDocument.CreateElement("EventData");
                    xmlElement.SetAttribute("userDisplayName", properties.UserDisplayName);
                    xmlElement.SetAttribute("userLoginName", properties.UserLoginName);
                    // The web application's Default-zone URL is recorded for both branches.
                    string webAppUrl = site.WebApplication.AlternateUrls.GetResponseUrl(SPUrlZone.Default).Uri.ToString();
                    // A root web stands for the whole site collection, so its entry uses the
                    // collection URL; a subsite uses its own URL.
                    if (web.IsRootWeb)
                    {
                        xmlElement.SetAttribute("itemTypeName", "Site Collection");
                        xmlElement.SetAttribute("eventData", "Site Collection is Deleted.");
                        // Local server time, formatted with the current culture.
                        xmlElement.SetAttribute("actionTime", DateTime.Now.ToString());
                        xmlElement.SetAttribute("siteRelatedUrl", site.Url);
                        xmlElement.SetAttribute("webAppUrl", webAppUrl);
                    }
                    else
                    {
                        xmlElement.SetAttribute("itemTypeName", "Site");
                        xmlElement.SetAttribute("eventData", "Site is Deleted.");
                        xmlElement.SetAttribute("actionTime", DateTime.Now.ToString());
                        xmlElement.SetAttribute("siteRelatedUrl", web.Url);
                        xmlElement.SetAttribute("webAppUrl", webAppUrl);
                    }
                    // The element is never attached to the document; only its OuterXml string is
                    // stored as the audit event data.
                    site.Audit.WriteAuditEvent(SPAuditEventType.Custom, "RalmeNo Site Deletion Event Handler", xmlElement.OuterXml);
                }
            }
        }
    }
}
