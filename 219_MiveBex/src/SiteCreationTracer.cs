/*
 * Records a custom audit entry when the feature is activated on a web. It builds one EventData XML
 * element with the current user's name and login, a local timestamp, and either the site
 * collection URL or the web URL, then writes it to the matching audit log. The other receiver
 * overrides are empty.
 */
using System;
using System.Security.Permissions;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Security;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.Workflow;
using System.Xml;

namespace MiveBex
{
    class SiteCreationTracer : SPFeatureReceiver
    {
        public override void FeatureActivated(SPFeatureReceiverProperties properties)
        {
            try
            {
                // The cast expects a web-scoped feature; any other parent type throws here and
                // lands in the catch below.
                SPWeb web = (SPWeb)properties.Feature.Parent;
                SPSite sc = web.Site;
                {
                    XmlDocument xmlDoc = new XmlDocument();

                    XmlElement xeleMother = xmlDoc.CreateElement("EventData");
                    xeleMother.SetAttribute("userDisplayName", web.CurrentUser.Name);
                    xeleMother.SetAttribute("userLoginName", web.CurrentUser.LoginName);

                    // Root webs log against the site collection's audit; subwebs log against their
                    // own web's audit.
                    if (web.IsRootWeb)
                    {
                        xeleMother.SetAttribute("action", "Site Collection is created.");
                        // This is server local time in the current culture's format.
                        xeleMother.SetAttribute("actionTime", DateTime.Now.ToString());
                        xeleMother.SetAttribute("siteCollectionUrl", sc.Url);
                        xmlDoc.AppendChild(xeleMother);
                        sc.Audit.WriteAuditEvent(SPAuditEventType.Custom, "RalmeNo Site Creation Tracer", xmlDoc.OuterXml);
                    }
                    else
                    {
                        xeleMother.SetAttribute("action", "Site is created.");
                        xeleMother.SetAttribute("actionTime", DateTime.Now.ToString());
                        xeleMother.SetAttribute("siteUrl", web.Url);
                        xmlDoc.AppendChild(xeleMother);
                        web.Audit.WriteAuditEvent(SPAuditEventType.Custom, "RalmeNo Site Creation Tracer", xmlDoc.OuterXml);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are only printed, so activation still completes even when no audit
                // entry was written.
                Console.WriteLine(ex.ToString());
            }
        }

        public override void FeatureDeactivating(SPFeatureReceiverProperties properties)
        {
        }

        public override void FeatureInstalled(SPFeatureReceiverProperties properties)
        {
        }

        public override void FeatureUninstalling(SPFeatureReceiverProperties properties)
        {
        }
    }
}
