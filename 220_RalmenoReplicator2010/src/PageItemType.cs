/*
 * Page item kinds numbered 0 to 4: none, normal, system, public view and personal view.
 */
#region
using System.Security.Permissions;
using System.Xml.Serialization;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
#endregion

namespace Ralmeno.Replicator2010
{
    public enum PageItemType
    {
        None = 0,
        Normal = 1,
        System = 2,
        PublicView = 3,
        PersonalView = 4,
    }
}
