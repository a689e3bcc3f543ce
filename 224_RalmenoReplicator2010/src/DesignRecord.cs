using System;

namespace Ralmeno.Replicator2010
{
    /// <summary>
    /// Store the design information
    /// </summary>
    public class DesignRecord
    {
        public Guid ObjectId;
        public Guid FarmId;
        /// <summary>
        /// A new record starts with the flag false.
        /// </summary>
        public bool flag = false;
    }
}
