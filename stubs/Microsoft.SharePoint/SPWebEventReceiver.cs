// Stand-in for Microsoft.SharePoint.SPWebEventReceiver and SPWebEventProperties: the receiver of a site
// collection's or web's deletion. SPSite.Delete and SPWeb.Delete raise SiteDeleting/WebDeleting on the
// receivers registered on the (root) web, as the host does, and delete nothing when one cancels.
using System;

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
    }

    public class SPWebEventProperties : SPEventPropertiesBase
    {
        internal SPWebEventProperties(SPWeb web)
        {
            Web = web;
            SiteId = web.Site.ID;
            UserLoginName = Environment.UserDomainName + "\\" + Environment.UserName;
        }

        public SPWeb Web { get; private set; }

        public Guid SiteId { get; private set; }

        public string UserLoginName { get; private set; }

        /// <summary>Raises the event on each receiver registered on the web; false when one cancels.</summary>
        internal static bool Raise(SPWeb web, Action<SPWebEventReceiver, SPWebEventProperties> raise)
        {
            SPWebEventProperties properties = new SPWebEventProperties(web);
            foreach (SPEventReceiverDefinition definition in web.receivers.ToArray())
            {
                Type type = Type.GetType(definition.Class + ", " + definition.Assembly);
                if (type != null && typeof(SPWebEventReceiver).IsAssignableFrom(type))
                    raise((SPWebEventReceiver)Activator.CreateInstance(type, true), properties);
                if (properties.Cancel)
                    return false;
            }
            return true;
        }
    }
}
