/*
 * Bundles one ICheckExist checker with a list of SharePoint users, a list of integer results and a
 * completion flag that callers set and read. The getters hand out the worker's own lists rather
 * than copies, so anything a caller adds or removes changes the worker's state.
 */
using System.Collections.Generic;
using Ralmeno.Common;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

namespace AveCheckUserUtility
{
    public class CheckWorker
    {
        #region Properties
        private static EvtaBex mLog;
        private ICheckExist mChecker;
        private List<SPUser> mUsers;
        private List<int> mResults;
        private bool mIsCompleted;
        private object mLocker;
        private string mDomainName;

        public ICheckExist InternalChecker
        {
            get { return mChecker; }
        }

        /// <summary>
        /// Returns the same List instance on every call, or null if the field was never assigned.
        /// </summary>
        public List<SPUser> Users
        {
            get
            {
                return this.mUsers;
            }
        }

        public List<int> Results
        {
            get
            {
                return this.mResults;
            }
        }

        public bool IsCompelted
        {
            get { return mIsCompleted; }
            set { mIsCompleted = value; }
        }

        #endregion
    }

}
