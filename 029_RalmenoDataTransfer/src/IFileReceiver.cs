/*
 * Receiver contract: Open with host, port and info; get file heads and tails as strings; read
 * bytes into a buffer with or without an offset; then Close, which returns a string.
 */
using Ralmeno.Common;

namespace Ralmeno.DataTransfer
{
    [AveVersion("$Revision: 104264 $")]
    public interface IFileReceiver
    {
        //返回错误信息
        string Open(string host, int port, string info);

        string GetNextFileHead();

        string GetFileTail();

        int ReadBytes(byte[] buffer, int len);

        int ReadBytes(byte[] buffer, int offset, int len);

        string Close();
    }
}
