/*
 * Contract for checking, parsing and looking up user accounts; each operation comes in a plain
 * form and in a form that takes an AccountSearchFlag.
 */
using System.Collections.Generic;

namespace Ralmeno.AgentSP2007
{
    public interface IAccountManager
    {
        bool IsEnable { get; }

        bool CheckUser(string username);

        bool CheckUser(string username, AccountSearchFlag flag);

        /// <summary>
        /// Returns success as a bool and writes the name into loginName, which is passed by ref, so
        /// the caller must assign it before the call.
        /// </summary>
        bool ExtractUserName(string username, ref string loginName);

        bool ExtractUserName(string username, ref string loginName, AccountSearchFlag flag);

        UserDetail GetUser(string username);

        UserDetail GetUser(string username, AccountSearchFlag flag);

        List<UserDetail> GetUsers(string username);

        List<UserDetail> GetUsers(string username, AccountSearchFlag flag);

        bool IsMemeberAlive(string accountName);
    }
}
