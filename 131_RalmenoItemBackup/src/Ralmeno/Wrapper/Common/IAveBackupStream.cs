using System.Collections.Generic;

namespace Ralmeno.Wrapper.Common
{
    /// <summary>
    /// The stream a backup writes its data to: the members its implementations
    /// (ExtenderBackupStream) list under "IAveBackupStream".
    /// </summary>
    public interface IAveBackupStream
    {
        Dictionary<string, object> DataCache { get; }

        byte[] DataBuffer { get; }

        long StreamTransfered { get; }
    }
}
