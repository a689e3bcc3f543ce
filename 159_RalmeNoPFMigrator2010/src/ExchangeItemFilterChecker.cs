/*
 * Holds an ordered list of Exchange item filter rules together with a log.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace RalmeNo.PFMigrator2010
{
    public class ExchangeItemFilterChecker
    {
        private List<IExchangeItemFilterRule> mExchangeItemFilterRules;
        private Ralmeno.Common.EvtaBex mLog;
    }
}
