/*
 * Keeps an ordered list of IExchangeItemFilterRule rules together with a log.
 */
using System.Collections.Generic;
using Ralmeno.Common;
namespace RalmeNo.Migrator
{
    public class ExchangeItemFilterChecker
    {
        private List<IExchangeItemFilterRule> mExchangeItemFilterRules;
        private EvtaBex mLog;
    }
}
