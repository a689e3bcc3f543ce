/*
 * Declares the two contracts for checking accounts. IAccountManager covers lookup, existence
 * checks and login-name extraction, and every operation has an overload that takes an
 * AccountSearchFlag to narrow the account kinds. ICheckExist is a single yes-or-no test per user
 * name.
 */
using System.Collections.Generic;

namespace AveCheckUserUtility
{
    #region Interface
    public interface IAccountManager
    {
        bool IsMemeberAlive(string accountName);
        bool IsEnable { get; }
        UserDetail GetUser(string username);
        UserDetail GetUser(string username, AccountSearchFlag flag);
        List<UserDetail> GetUsers(string username);
        List<UserDetail> GetUsers(string username, AccountSearchFlag flag);
        bool CheckUser(string username);
        bool CheckUser(string username, AccountSearchFlag flag);
        /// <summary>
        /// The extracted name comes back through the ref parameter loginName, separate from the
        /// bool result.
        /// </summary>
        bool ExtractUserName(string username, ref string loginName);
        bool ExtractUserName(string username, ref string loginName, AccountSearchFlag flag);
    }

    public interface ICheckExist
    {
        bool IsAlive(string username);
    }

    #endregion
}
