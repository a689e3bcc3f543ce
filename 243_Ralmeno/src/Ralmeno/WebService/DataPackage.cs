/*
 * Holds a packet's byte payload, plus an enum of packet kinds. `Bytes` returns and stores the
 * array reference itself, not a copy.
 */
namespace Ralmeno.WebService
{
    /// <summary>
    /// 数据包
    /// </summary>
    public class DataPackage
    {
        private DataPackageType mType;
        private byte[] mData;

        /// <summary>
        /// 数据块（正文的数据）
        /// </summary>
        public byte[] Bytes
        {
            get
            {
                return mData;
            }
            set
            {
                mData = value;
            }
        }
    }

    /// <summary>
    /// 数据包类型
    /// </summary>
    public enum DataPackageType
    {
        UNKNOWN = 0,
        /// <summary>
        /// `OPEN`, `DATA` and `CLOSE` take 1, 2 and 3 after `UNKNOWN`'s 0.
        /// </summary>
        OPEN,
        DATA,
        CLOSE
    }
}
