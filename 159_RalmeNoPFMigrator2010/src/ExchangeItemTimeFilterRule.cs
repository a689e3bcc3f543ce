using Ralmeno.Common;
using System;

namespace RalmeNo.PFMigrator2010
{
    /// <summary>
    /// Filter rule keyed on one time property (mTimeFilterType). Only the fields for the chosen
    /// mTimeFilterContentType are meaningful: the fromTo pair, the allData option and time, or the
    /// within number and unit.
    /// </summary>
    public class ExchangeItemTimeFilterRule : IExchangeItemFilterRule
    {
        #region ------------------Enums------------------
        /// <summary>
        /// Time filter type
        /// </summary>
        private enum TimeFilterType
        {
            createdTime,
            modifiedTime,
            receivedTime,
            startTime,
            dueTime
        };

        /// <summary>
        /// Time filter content type
        /// </summary>
        private enum TimeFilterContentType
        {
            fromTo,
            allData,
            within
        }

        /// <summary>
        /// Used only with allData: says whether to compare before, after or on mAllDataTime.
        /// </summary>
        private enum AllDataOption
        {
            before,
            after,
            on
        }

        /// <summary>
        /// Unit applied to mWithinTotalNumber when the within filter is used.
        /// </summary>
        private enum WithinTypeUint
        {
            years,
            months,
            weeks,
            days
        }
        #endregion

        #region ------------------members-----------------
        /// <summary>
        /// The time filter type
        /// </summary>
        private TimeFilterType mTimeFilterType;
        /// <summary>
        /// Time filter content type
        /// </summary>
        private TimeFilterContentType mTimeFilterContentType;

        /// <summary>
        /// Start date when use fromTo filter
        /// </summary>
        private DateTime mFromToStartTime;
        /// <summary>
        /// End date when use fromTo filter
        /// </summary>
        private DateTime mFromToEndTime;

        /// <summary>
        /// Time kind when use allData filter
        /// </summary>
        private AllDataOption mAllDataOption;
        /// <summary>
        /// Time when use allData filter
        /// </summary>
        private DateTime mAllDataTime;

        /// <summary>
        /// Numeric value when use within filter
        /// </summary>
        private int mWithinTotalNumber;
        /// <summary>
        /// Time unit when use within filter
        /// </summary>
        private WithinTypeUint mWithinUint;

        private string[] mFilterCaredItemProperty;

        private EvtaBex mLog;
        private string mAccessType;
        #endregion

    }
}
