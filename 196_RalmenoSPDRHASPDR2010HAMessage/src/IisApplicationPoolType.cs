/*
 * Three pool kinds numbered 0 to 2, with Common as 0 and so the default.
 */
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using System.Xml.Serialization; 

namespace Ralmeno.SPDRHA.SPDR2010HAMessage
{
    public enum IisApplicationPoolType
    {
        Common,
        SearchAdmin,
        SearchQuery
    }
}
