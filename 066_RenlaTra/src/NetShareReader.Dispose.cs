namespace RenlaTra
{
    internal sealed partial class NetShareReader
    {
        /// <summary>
        /// Drops the connection to the share made with WNetAddConnection2W.
        /// </summary>
        public void Dispose()
        {
            mErrorCode = WNetCancelConnection2(mRemotePath, 0, true);
        }
    }
}
