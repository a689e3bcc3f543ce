/*
 * One account found by a lookup, whose identity is its login name compared without case in Equals,
 * GetHashCode and Compare.
 */
using System;
using System.Collections.Generic;

namespace Ralmeno.Sms
{
    public class UserDetail : IComparer<UserDetail>
    {
        public string displayName;

        public string loginName;

        public string email;

        public AccountType accountType;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            if (obj is UserDetail)
            {
                // loginName must be set on this instance, since Equals and GetHashCode call
                // methods on it.
                return this.loginName.Equals((obj as UserDetail).loginName, StringComparison.OrdinalIgnoreCase);
            }
            return false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            return loginName.ToLower().GetHashCode();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int Compare(UserDetail x, UserDetail y)
        {
            // Nulls sort last: Compare(null, u) is 1, Compare(u, null) is -1 and two nulls give 0;
            // otherwise ADMIN and admin compare as 0.
            if (x == null || y == null)
            {
                if (object.ReferenceEquals(x, y))
                {
                    return 0;
                }
                return (x != null) ? -1 : 1;
            }
            return string.Compare(x.loginName, y.loginName, ignoreCase: true);
        }
    }
}
