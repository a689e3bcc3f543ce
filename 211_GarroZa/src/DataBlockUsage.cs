using System;
using System.Net.Sockets;

namespace GarroZa
{
    #region Type define
    /// <summary>
    /// DataBlock usage enum
    /// </summary>
    public enum DataBlockUsage
    {
        /// <summary>
        /// Says whether a data block is sent or received.
        /// </summary>
        SendingBlock,
        ReceivingBlock
    }
    #endregion
}
