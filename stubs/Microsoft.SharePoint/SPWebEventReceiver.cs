// Stand-in for Microsoft.SharePoint.SPWebEventReceiver, SPWebEventProperties and SPItemEventReceiver:
// the base classes of event receivers. As the host does, SPWeb.Delete raises WebDeleting and
// SPSite.Delete raises SiteDeleting, before the deletion, on each receiver of that type (EventReceiver
// elements with class= and type=) registered on the web or a web above it.
using System;
using System.Linq;

namespace Microsoft.SharePoint
{
    public class SPWebEventReceiver
    {
        public virtual void SiteDeleting(SPWebEventProperties properties)
        {
        }

        public virtual void WebDeleting(SPWebEventProperties properties)
        {
        }

        internal static void Raise(SPWeb web, string type)
        {
            SPWebEventProperties properties = new SPWebEventProperties(web.Url);
            for (SPWeb w = web; w != null; w = w.parent)
                foreach (SPEventReceiverDefinition definition in w.receivers.Where(r => r.type == type).ToList())
                {
                    SPWebEventReceiver receiver = (SPWebEventReceiver)Activator.CreateInstance(
                        Type.GetType(definition.className + ", " + definition.assembly, true));
                    if (type == "SiteDeleting")
                        receiver.SiteDeleting(properties);
                    else
                        receiver.WebDeleting(properties);
                }
        }
    }

    public class SPWebEventProperties
    {
        internal SPWebEventProperties(string fullUrl)
        {
            FullUrl = fullUrl;
            UserLoginName = Environment.UserDomainName + "\\" + Environment.UserName;
            UserDisplayName = Environment.UserName;
        }

        public string FullUrl { get; private set; }

        public string UserDisplayName { get; private set; }

        public string UserLoginName { get; private set; }
    }

    public class SPItemEventReceiver
    {
    }
}
