/*
 * Declares the COM-visible contract that the wrapper class implements. For a write, callers call
 * CheckRuleAndConnectServ, then WriteToStream and GetBlobStub only if it returned 0. For a read,
 * they call GetFile before GetFileSize and ReadData, and they finish with Dispose.
 */
using System; 
using System.Runtime.InteropServices;

namespace AveExternStoreWrapper
{
   [Guid("9b94b3c1-8875-4407-aaae-15bf0cd94b39")]
    public interface IAveExternStoreWrapper
    {
        int Initialize();

        void WriteEvent(string message, int type);

        void Dispose();

        int GetBuffer(ref byte[] buffer);

        int ReadData(ref byte[] buffer, int size, long fileOffset);

        long GetFile(Guid siteId, [In] uint cbBinaryId, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] byte[] pbBinaryId);

        long GetFileSize();

        int WriteToStream(int transportDataSize, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] byte[] transportData);

        int GetBlobStub(Guid SiteId, ulong cbSize, int BlSiz, ref byte[] BlobId);

        int CheckRuleAndConnectServ(int transportDataSize, ulong cbSize, Guid SiteId, bool alwaysBackup, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] byte[] fileHeadContent);
    }
}
