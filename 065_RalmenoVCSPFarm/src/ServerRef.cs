using Microsoft.SharePoint.Administration;

namespace Ralmeno.VCSPFarm
{
    /// <summary>
    /// A lightweight wrapper similar to ServerWrapper.
    /// Describes the server that a SPServiceInstance is listening on.
    /// </summary>
    public class ServerRef : FarmObjectRef
    {
        // The friendly address used for the server... may be just localhost
        public string Address;
}
}
