/*
 * Declares the data types for account discovery: a read-only job configuration, a user record, a
 * state holder for an existence-check job, and two flag enums. UserDetail treats the login name,
 * ignoring case, as a record's identity. Its Equals, GetHashCode and Compare all follow that rule,
 * so hashed and sorted collections treat "Bob" and "bob" as one user. The enum values are separate
 * powers of two, so several can be combined with bitwise OR: AccountSearchFlag picks which account
 * kinds a search includes, and AccountType marks what kind an account is.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Xml;
using Ralmeno.Common;
using System.Net.Sockets;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Security;
using System.Web.Security;
using Microsoft.SharePoint.Utilities;
using System.DirectoryServices;
using System.Security.Principal;
using System.Runtime.InteropServices;
using System.Data.SqlClient;

namespace Ralmeno.AgentSP2010
{
    #region Entity
    /// <summary>
    /// Read-only view of a discovery job's settings: each property returns its backing field and
    /// none has a setter.
    /// </summary>
    public class DiscoveryConfig
    {
        private string mJobId;
        public string JobId
        {
            get { return mJobId; }
        }

        private string mJobDir;
        public string JobDir
        {
            get { return mJobDir; }
        }

        private string mRootDir;
        public string RootDir
        {
            get { return mRootDir; }
        }

        private string mServerHost;
        public string ServerHost
        {
            get { return mServerHost; }
        }

        private int mServerPort;
        public int ServerPort
        {
            get { return mServerPort; }
        }
    }

    public class UserDetail : IComparer<UserDetail>
    {
        #region IComparer Members

        /// <summary>
        /// Two records are equal when their login names match ignoring case, so "DOMAIN\Bob" equals
        /// "domain\bob". Any object that is not a UserDetail, null included, gives false. A null
        /// loginName on this instance throws.
        /// </summary>
        public override bool Equals(object obj)
        {

            if (obj is UserDetail)
            {
                return this.loginName.Equals(((UserDetail)obj).loginName, StringComparison.OrdinalIgnoreCase);
            }
            return false;

        }

        /// <summary>
        /// Lowercasing the login name before hashing gives two names that differ only in case the
        /// same hash, which keeps the hash in line with the case-insensitive Equals. A null
        /// loginName throws here.
        /// </summary>
        public override int GetHashCode()
        {

            return this.loginName.ToLower().GetHashCode();

        }

        /// <summary>
        /// Null sorts after non-null: with x set and y null the result is -1, with x null and y set
        /// it is 1, and two nulls give 0. Two non-null records are ordered by String.Compare on
        /// loginName with ignoreCase true.
        /// </summary>
        public int Compare(UserDetail x, UserDetail y)
        {

            if (x == null || y == null)
            {
                if (x == y)
                    return 0;
                else if (x != null)
                    return -1;
                else
                    return 1;
            }
            else
            {
                return String.Compare(x.loginName, y.loginName, true);
            }

        }

        #endregion

        public string displayName;
        /// <summary>
        /// Identity of the record: Equals, GetHashCode and Compare look at this field only.
        /// </summary>
        public string loginName;
        public string email;
        public string title;
        public AccountType accountType;
    }
    #endregion


    #region CheckWorker
    /// <summary>
    /// Holds the state of one existence-check job: the checker, the user names to check, results
    /// keyed by int with int arrays as values, and a completion flag. IsCompelted is the only
    /// property with a setter; the others return their fields.
    /// </summary>
    public class CheckWorker
    {
        private static EvtaBex mLog;

        #region Fields
        private ICheckExist mChecker;

        private List<string> mUsers;

        private Dictionary<int, int[]> mResults;

        private bool mIsCompleted;

        private object mLocker;

        private string mDomainName;
        #endregion

        #region Property
        public ICheckExist InternalChecker
        {
            get { return mChecker; }
        }

        public List<string> Users
        {
            get { return mUsers; }
        }

        public Dictionary<int, int[]> Results
        {
            get { return mResults; }
        }

        public bool IsCompelted
        {
            get { return mIsCompleted; }
            set { mIsCompleted = value; }
        }

        #endregion
    }
    #endregion


    #region AccountManager
    public class AccountManager
    {
        private static EvtaBex mLog;

        private XmlElement mRequestXml;
    }

    #region Entity
    /// <summary>
    /// Values combine with OR. For example, IncludeADUser | IncludeSharePointGroup is 1 | 8 = 9,
    /// and (flags &amp; IncludeSharePointGroup) != 0 tests for one member.
    /// </summary>
    [Flags]
    public enum AccountSearchFlag
    {
        None = 0,
        IncludeADUser = 1,
        IncludeADGroup = 2,
        IncludeSharePointUser = 4,
        IncludeSharePointGroup = 8,
        IncludeFormUser = 16,
        IncludeParentADGroup = 32,
        IncludeLocalUser = 64,
        IncludeLocalGroup = 128,
        DivDisAndDel = 256
    }

    /// <summary>
    /// The numbering differs from AccountSearchFlag after FormUser: LocalUser is 32 here, while
    /// IncludeLocalUser is 64 there. A value of one enum therefore cannot be cast to the other bit
    /// for bit.
    /// </summary>
    [Flags]
    public enum AccountType
    {
        None = 0,
        ADUser = 1,
        ADGroup = 2,
        SharePointUser = 4,
        SharePointGroup = 8,
        FormUser = 16,
        LocalUser = 32,
        LocalGroup = 64,
        DeactiveUser = 128,
        DeletedUser = 256
    }
    #endregion
    #endregion
}
