using System;

namespace Ralmeno.Common
{
    /// <summary>
    /// 目标Scope 的类
    /// </summary>
    public partial class AveDestinationScope : IComparable
    {
        /// <summary>
        /// 目标Scope的名称
        /// </summary>
        public string Name;
        /// <summary>
        /// 目标Scope在该目标地址下的序号
        /// </summary>
        public int Index;
    }
}
