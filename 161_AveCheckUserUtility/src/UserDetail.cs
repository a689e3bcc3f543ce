/*
 * Account record whose identity is its login name, compared without regard to case.
 */
using System;
using System.Collections.Generic;

namespace AveCheckUserUtility
{
    public class UserDetail : IComparer<UserDetail>
    {
        #region Properties
        public string displayName;
        public string loginName;
        public string email;
        public AccountType accountType;
        #endregion
        #region Interface implement
        public override bool Equals(object obj)
        {
            if (obj is UserDetail) return this.loginName.Equals((obj as UserDetail).loginName, StringComparison.OrdinalIgnoreCase);
            else return false;
        }

        public override int GetHashCode()
        {
            // Lower-casing keeps the hash in line with the case-insensitive Equals: "Ann" and
            // "ANN" both hash as "ann".
            return this.loginName.ToLower().GetHashCode();
        }

        #endregion

        #region IComparer<UserDetail> Members

        public int Compare(UserDetail x, UserDetail y)
        {
            // Nulls sort last: Compare(a, null) is -1, Compare(null, a) is 1 and two nulls give 0.
            if (x == null || y == null)
            {
                if (x == y) return 0;
                else return x != null ? -1 : 1;
            }

            // Case-insensitive order, so comparing "bob" with "Alice" is positive.
            return String.Compare(x.loginName, y.loginName, true);
        }

        #endregion
    }
}
