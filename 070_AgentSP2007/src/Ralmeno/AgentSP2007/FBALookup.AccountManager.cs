using System;
using System.Collections.Generic;
using System.Web.Security;

namespace Ralmeno.AgentSP2007
{
    /// <summary>
    /// Looks up forms users in the membership provider of each zone of the web application.
    /// </summary>
    public partial class FBALookup
    {
        public bool CheckUser(string username)
        {
            return CheckUser(username, AccountSearchFlag.IncludeFormUser);
        }

        public bool CheckUser(string username, AccountSearchFlag flag)
        {
            return GetUser(username, flag) != null;
        }

        public bool ExtractUserName(string username, ref string loginName)
        {
            return ExtractUserName(username, ref loginName, AccountSearchFlag.IncludeFormUser);
        }

        public bool ExtractUserName(string username, ref string loginName, AccountSearchFlag flag)
        {
            UserDetail user = GetUser(username, flag);
            if (user == null)
                return false;
            loginName = user.loginName;
            return true;
        }

        public UserDetail GetUser(string username)
        {
            return GetUser(username, AccountSearchFlag.IncludeFormUser);
        }

        public UserDetail GetUser(string username, AccountSearchFlag flag)
        {
            foreach (UserDetail user in GetUsers(username, flag))
            {
                if (user.loginName.EndsWith(":" + username, StringComparison.OrdinalIgnoreCase)
                    || user.loginName.Equals(username, StringComparison.OrdinalIgnoreCase))
                    return user;
            }
            return null;
        }

        public List<UserDetail> GetUsers(string username)
        {
            return GetUsers(username, AccountSearchFlag.IncludeFormUser);
        }

        /// <summary>
        /// Forms users whose name matches, as "provider:user" login names; none unless the flag asks
        /// for forms users.
        /// </summary>
        public List<UserDetail> GetUsers(string username, AccountSearchFlag flag)
        {
            List<UserDetail> users = new List<UserDetail>();
            if ((flag & AccountSearchFlag.IncludeFormUser) == 0 || mProviders == null)
                return users;
            string name = username.Contains(":") ? username.Substring(username.IndexOf(':') + 1) : username;
            foreach (MembershipProvider provider in mProviders.Values)
            {
                int total;
                foreach (MembershipUser member in provider.FindUsersByName(name, 0, 100, out total))
                {
                    UserDetail user = new UserDetail();
                    user.loginName = provider.Name + ":" + member.UserName;
                    user.displayName = member.UserName;
                    user.email = member.Email;
                    user.accountType = AccountType.FormUser;
                    if (!users.Contains(user))
                        users.Add(user);
                }
            }
            return users;
        }

        public bool IsMemeberAlive(string accountName)
        {
            return CheckUser(accountName);
        }
    }
}
