/*
 * Declares two account contracts. IAccountManager checks, fetches and lists users by name,
 * extracts a login name, and reports IsEnable and whether a member is alive; most lookups come
 * with and without an AccountSearchFlag. ICheckExist has one IsAlive that returns an int, and the
 * FBA, LDAP, local and SPUtility checkers implement it. Every member carries NoInlining, so the
 * JIT never inlines it.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.DirectoryServices;

namespace Ralmeno.AgentSP2010
{
    public interface IAccountManager
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        bool CheckUser(string username);

        [MethodImpl(MethodImplOptions.NoInlining)]
        bool CheckUser(string username, AccountSearchFlag flag);

        [MethodImpl(MethodImplOptions.NoInlining)]
        UserDetail GetUser(string username);

        [MethodImpl(MethodImplOptions.NoInlining)]
        UserDetail GetUser(string username, AccountSearchFlag flag);

        [MethodImpl(MethodImplOptions.NoInlining)]
        List<UserDetail> GetUsers(string username);

        [MethodImpl(MethodImplOptions.NoInlining)]
        List<UserDetail> GetUsers(string username, AccountSearchFlag flag);

        /// <summary>
        /// With ref, the caller must assign loginName before the call, and the method may overwrite
        /// it alongside its bool result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        bool ExtractUserName(string username, ref string loginName);

        [MethodImpl(MethodImplOptions.NoInlining)]
        bool ExtractUserName(string username, ref string loginName, AccountSearchFlag flag);

        bool IsEnable
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// Implementers must match this exact spelling, IsMemeberAlive, or the interface is not
        /// satisfied.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        bool IsMemeberAlive(string accountName);
    }

    public interface ICheckExist
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        int IsAlive(string username);
    }
}
