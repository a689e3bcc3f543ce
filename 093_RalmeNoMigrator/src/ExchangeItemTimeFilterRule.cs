using System;
using Ralmeno.Common;
using Microsoft.SharePoint;

namespace RalmeNo.Migrator
{
    public partial class ExchangeItemTimeFilterRule : IExchangeItemFilterRule
    {
        /// <summary>
        /// Chooses which item timestamp is tested. startTime and dueTime are meant only for
        /// calendar items.
        /// </summary>
        private TimeFilterType mTimeFilterType;
        /// <summary>
        /// Chooses which group of settings below is read: fromTo, allData or within.
        /// </summary>
        private TimeFilterContentType mTimeFilterContentType;

        //For fromTo filtering.
        private DateTime mFromToStartTime;
        private DateTime mFromToEndTime;

        //For allData filtering.
        private AllDataOption mAllDataOption;
        private DateTime mAllDataTime;

        //For Within filtering.
        private int mWithinTotalNumber;
        /// <summary>
        /// Read together with mWithinTotalNumber; for example, 3 with weeks describes a span of
        /// three weeks.
        /// </summary>
        private WithinTypeUint mWithinUint;

        private string[] mFilterCaredItemProperty;
        private EvtaBex mLog;

        private enum TimeFilterType
        {
            createdTime = 0,       //CreatedTime
            modifiedTime = 1,      //ModifiedTime
            receivedTime = 2,      //ReceivedTime
            //Following options are just for Calendar Item.
            startTime = 3,      //Start Time of activity
            dueTime = 4         //Due time of activity or event.
        }

        private enum TimeFilterContentType
        {
            fromTo = 0,            
            allData = 1,
            within = 2
        }

        //Used for before date filtering and on date filtering.
        private enum AllDataOption
        {
            before = 0,
            after = 1,
            on = 2
        }

        private enum WithinTypeUint
        {
            years = 0,
            months = 1,
            weeks = 2,
            days = 3
        }
    }
}
