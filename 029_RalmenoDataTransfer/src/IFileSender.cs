/*
 * Sender contract: Open with host, port, info and reconnect text; write an XML head, data bytes
 * and an XML tail; then Close with an int flag. WriteTail returns a long, and one overload also
 * takes a success flag.
 */
using Ralmeno.Common;

namespace Ralmeno.DataTransfer
{
    [AveVersion("$Revision: 104264 $")]
    public interface IFileSender
    {
        //返回错误信息
        string Open(string host, int port, string info, string reconnect);

        //制订好文件头格式
        void WriteHead(string xml);

        //写数据
        void WriteData(byte[] buf, int offset, int length);

        long WriteTail(string xml);

        long WriteTail(string xml, bool isOK);

        void Close(int flag);
    }
}
