namespace Ralmeno.VCSPFarm
{
    /// <summary>
    /// Contains SC-independent data to represent a binding between a server and a service
    /// </summary>
    public class ServerBindingInfo
    {
        /// <summary>
        /// Host header and port together describe the binding; the server itself is not stored
        /// here.
        /// </summary>
        public string HostHeader;
        public int Port;
    }
}
