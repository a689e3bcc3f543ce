using System;
using Ralmeno.Common;
namespace RalmeNo.Migrator
{
    /// <summary>
    /// 根据时间过滤ExchangeItem的过滤器
    /// </summary>
    public class ExchangeItemTimeFilterRule : IExchangeItemFilterRule
    {
        //根据ExchangeItem的哪个属性过滤ExchangeItem
        private TimeFilterType mTimeFilterType;
        /// <summary>
        /// 过滤器类型。
        /// </summary>
        private enum TimeFilterType
        {
            /// <summary>
            /// createdTime
            /// </summary>
            createdTime,
            /// <summary>
            /// modifiedTime
            /// </summary>
            modifiedTime,
            /// <summary>
            /// ReceivedTime
            /// </summary>
            receivedTime,
            /// <summary>
            /// startTime
            /// </summary>
            startTime,
            /// <summary>
            /// DueTime
            /// </summary>
            dueTime
        }
        /// <summary>
        /// 选取的过滤内容类型（从时间段、全部在某时间之前之后、最近时间之内）
        /// </summary>
        private TimeFilterContentType mTimeFilterContentType;
        /// <summary>
        /// Selects which fields apply. fromTo uses the start and end times, allData uses the option
        /// and its time, and within uses the count and the unit.
        /// </summary>
        private enum TimeFilterContentType
        {
            fromTo,//从时间段过滤
            allData,//过滤在某时间段前、后、on、当天的
            within//最近时间之内的
        }

        /// <summary>
        /// 表示时间段开始时间。
        /// </summary>
        private DateTime mFromToStartTime;
        /// <summary>
        /// 表示时间段的结束时间。
        /// </summary>
        private DateTime mFromToEndTime;

        /// <summary>
        /// 当过滤器类型为allData时，表示过滤所有的在指定时间之前的，之后的....0前；1后；2当天。
        /// </summary>
        private AllDataOption mAllDataOption;
        /// <summary>
        /// Ordinals are 0 before, 1 after and 2 on, matching the field comment above, so keep this
        /// order.
        /// </summary>
        private enum AllDataOption
        {
            before,
            after,
            on
        }
        private DateTime mAllDataTime;

        /// <summary>
        /// 当过滤器类型为within时，表示过滤在Count数量单位的时间内的所有ExchangeItem
        /// </summary>
        private int mWithinTotalNumber;
        /// <summary>
        /// The unit for mWithinTotalNumber. For example, 3 with months covers the last three
        /// months.
        /// </summary>
        private WithinTypeUint mWithinUint;
        private enum WithinTypeUint
        {
            years,
            months,
            weeks,
            days
        }

        /// <summary>
        /// Holds the item property names that this filter reads its times from.
        /// </summary>
        private string[] mFilterCaredItemProperty;
        private EvtaBex mLog;
    }
}
