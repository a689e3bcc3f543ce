/*
 * MappingCategory holds one static EvtaBex field; its using directives sit inside the namespace,
 * so they apply only within it.
 */
namespace Ralmeno.Replicator
{
    using System.Security.AccessControl;
    using System.Security.Principal;
    using System.Xml.Serialization;

    using Ralmeno.Common;
    using Ralmeno.DataTransfer;



    using Microsoft.SharePoint;

    [AveVersionAttribute("$Revision: 120929 $")]
    public class MappingCategory
    {
        private static EvtaBex mLog;
    }
}
