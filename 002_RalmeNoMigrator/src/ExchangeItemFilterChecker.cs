using System.Collections.Generic;
using Ralmeno.Common;

namespace RalmeNo.Migrator
{
    /// <summary>
    /// Message Filter
    /// </summary>
    public class ExchangeItemFilterChecker
    {
        /// <summary>
        /// Message Filter Rules
        /// </summary>
        private List<IExchangeItemFilterRule> mExchangeItemFilterRules;
        
        /// <summary>
        /// Logger
        /// </summary>
        private EvtaBex mLog;
    }
}
