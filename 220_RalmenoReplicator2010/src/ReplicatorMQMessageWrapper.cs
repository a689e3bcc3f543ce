using Ralmeno.Common;

namespace Ralmeno.Replicator2010
{
    /// <summary>
    /// For replicator asynchronous operation
    /// Secondary thread calls queue will not keep releated information, that means this class object information without the client is replicator messages sent to the Primary
    /// This class encapsulates the message object, with the client information
    /// Because messaging system itself can not find the recipient's address, with this class , Which can send back the message
    /// </summary>
    internal class ReplicatorMQMessageWrapper 
    {
        /// <summary>
        /// The class is internal, so only this assembly can create or use the wrapper. Its logger
        /// is shared across all instances.
        /// </summary>
        private static EvtaBex mLog;
    }
}
