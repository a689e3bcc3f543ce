using System.Collections.Generic;
using System.Xml;
using Ralmeno.Common;

namespace RalmeNo.Migrator
{
    /// <summary>
    /// ExchangeItem过滤器
    /// </summary>
    public interface IExchangeItemFilterRule
    {
        /// <summary>
        /// 初始化过滤器规则。
        /// </summary>
        void Initialize(XmlElement filterContentNode);

        /// <summary>
        /// 获取对相应的exchange Item 类型需要过滤所根据的属性值
        /// </summary>
        string GetFilterCaredItemProperty(string exchangeItemType);

        /// <summary>
        /// 检查exchangeItem是否被过滤器过滤。
        /// </summary>
        /// <param name="itmOutLookType">传入一条ExchangeItem的Outlook格式（post/appointment/contact....）</param>
        /// <param name="properties">传入一个ExchangeItem 的属性表(key-value格式)</param>
        /// <param name="beFilteredReason">如果被过滤，则返回被过滤原因。</param>
        FilterResult IsBeFiltered(string itmOutLookType, Dictionary<string, string> properties, out string beFilteredReason);
    }
}
