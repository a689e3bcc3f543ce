using System.Collections.Generic;

namespace Ralmeno.VCSPFarm
{
    /// <summary>
    /// This is the lightweight ref object for a Service Instance.
    /// Once Sharepoint has been upgraded, this object will be full ServiceInstanceWrapper.
    /// It is lighter weight in memory because it does not contain all Bindings, 
    /// which for a MOSS environment can be a lot of objects.
    /// </summary>
    public class ServiceInstanceRef : FarmObjectRef
    {
        /// <summary>
        /// Server is a lightweight ref rather than a full wrapper. Roles below is not initialized,
        /// so it is null until assigned.
        /// </summary>
        public ServerRef Server;
        //Roles from MOSS2007.
        public List<string> Roles;
}
}
