using Microsoft.SharePoint.Administration;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Web.Security;

namespace Ralmeno.Sms
{
    /// <summary>
    /// interface to check user info.
    /// </summary>
    public interface IAccountManager
    {
        /// <summary>
        /// Only a getter is declared, so code holding an IAccountManager can read this flag but not
        /// change it. The overloads without an AccountSearchFlag leave the choice of sources to
        /// each implementation. AccountSearchFlag bits can be combined to widen a search.
        /// </summary>
        bool IsEnable
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// check the user whether exist.
        /// </summary>
        /// <param name="username">the user name.</param>
        /// <returns>exist: true.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        bool CheckUser(string username);

        /// <summary>
        /// Checks the user.
        /// </summary>
        /// <param name="username">The username.</param>
        /// <param name="flag">The flag.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        bool CheckUser(string username, AccountSearchFlag flag);

        /// <summary>
        /// extract login user name from the sharepoint user name.
        /// </summary>
        /// <param name="username">the user name.</param>
        /// <param name="loginName">the true login user name.</param>
        /// <returns>succeed: true.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        bool ExtractUserName(string username, ref string loginName);

        /// <summary>
        /// Extracts the name of the user.
        /// </summary>
        /// <param name="username">The username.</param>
        /// <param name="loginName">Name of the login.</param>
        /// <param name="flag">The flag.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        bool ExtractUserName(string username, ref string loginName, AccountSearchFlag flag);

        /// <summary>
        /// get the user details.
        /// </summary>
        /// <param name="username">user name.</param>
        /// <returns>the user details.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        UserDetail GetUser(string username);

        /// <summary>
        /// Gets the user.
        /// </summary>
        /// <param name="username">The username.</param>
        /// <param name="flag">The flag.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        UserDetail GetUser(string username, AccountSearchFlag flag);

        /// <summary>
        /// get all details in the current domain.
        /// rule: user name contain login name.
        /// </summary>
        /// <param name="username">the user name.</param>
        /// <returns>the result list, while it's null means there's no the user.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        List<UserDetail> GetUsers(string username);

        /// <summary>
        /// Gets the users.
        /// </summary>
        /// <param name="username">The username.</param>
        /// <param name="flag">The flag.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        List<UserDetail> GetUsers(string username, AccountSearchFlag flag);

        /// <summary>
        /// check if the account is alive.
        /// </summary>
        /// <param name="accountName">the account name.</param>
        /// <returns>isAlive : true.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        bool IsMemeberAlive(string accountName);
    }
}
