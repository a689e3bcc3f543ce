using Microsoft.SharePoint.Administration;

namespace Ralmeno.VCSPFarm
{
    /// <summary>
    /// Core extract of the information needed for C# to reference a web application.
    /// A full WebApplicationWrapper can contain dozens of binding objects, each one which is a large object.
    /// </summary>
    public class WebApplicationRef : FarmObjectRef
    {
        /// <summary>
        /// Only the default URL is kept, not the bindings, which keeps this ref small.
        /// </summary>
        public string DefaultUrl;
    }
}
