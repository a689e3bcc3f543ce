using System;
using System.Collections.Generic;
using System.DirectoryServices;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.WebPartPages;
using System.Security.AccessControl;
using System.Security.Principal;
using Ralmeno.Common;
using System.Runtime.Remoting.Messaging;
using System.Collections;
using System.Security.Cryptography;

namespace Ralmeno.AgentSP2007
{
    /// <summary>
    /// Each value is a distinct bit, so values combine with OR. For example, ADUser | ADGroup is 3.
    /// </summary>
    [Flags]
    public enum AccountType
    {
        None = 0,
        /// <summary>
        /// user in AD
        /// </summary>
        ADUser = 1,
        /// <summary>
        /// group in AD
        /// </summary>
        ADGroup = 2,
        /// <summary>
        /// user in SharePoint
        /// </summary>
        SharePointUser = 4,
        /// <summary>
        /// group in SharePoint
        /// </summary>
        SharePointGroup = 8,
        /// <summary>
        /// user in Form Based SharePoint
        /// </summary>
        FormUser = 16,
        /// <summary>
        /// user in Local machine
        /// </summary>
        LocalUser = 32,
        /// <summary>
        /// group in Local machine
        /// </summary>
        LocalGroup = 64,
    }
    /// <summary>
    /// Past 16, the bits do not match AccountType: IncludeParentADGroup (32) equals LocalUser, so
    /// never cast one enum to the other.
    /// </summary>
    [Flags]
    public enum AccountSearchFlag
    {
        None = 0,
        /// <summary>
        /// search user in AD
        /// </summary>
        IncludeADUser = 1,
        /// <summary>
        /// search group in AD
        /// </summary>
        IncludeADGroup = 2,
        /// <summary>
        /// search user in SharePoint
        /// </summary>
        IncludeSharePointUser = 4,
        /// <summary>
        /// search group in SharePoint
        /// </summary>
        IncludeSharePointGroup = 8,
        /// <summary>
        /// search group in FormBased SharePoint
        /// </summary>
        IncludeFormUser = 16,
        /// <summary>
        /// search Parent AD Group of User in SharePoint Group
        /// </summary>
        IncludeParentADGroup = 32,
    }

    public interface IAccountManager
    {
        bool CheckUser(string username);
        bool CheckUser(string username, AccountSearchFlag flag);
        bool ExtractUserName(string username, ref string loginName);
        bool ExtractUserName(string username, ref string loginName, AccountSearchFlag flag);
        UserDetail GetUser(string username);
        UserDetail GetUser(string username, AccountSearchFlag flag);
        List<UserDetail> GetUsers(string username);
        List<UserDetail> GetUsers(string username, AccountSearchFlag flag);
        bool IsMemeberAlive(string accountName);
    }

    public class UserDetail : IComparer<UserDetail>
    {
        public string displayName;
        /// <summary>
        /// login name instead of windows name
        /// </summary>
        public string loginName;
        public string email;
        /// <summary>
        /// user account type
        /// </summary>
        public AccountType accountType;
        

        /// <summary>
        /// Two details are equal when their login names match, ignoring case. loginName must not be
        /// null, or this call throws.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is UserDetail)
                return loginName.Equals((obj as UserDetail).loginName, StringComparison.OrdinalIgnoreCase);
            return false;
        }
        /// <summary>
        /// Case-folded to go with the case-insensitive Equals. A null loginName throws here too.
        /// </summary>
        public override int GetHashCode()
        {
            return loginName.ToLower().GetHashCode();
        }

        #region IComparer<UserDetail>


        /// <summary>
        /// Uses no instance state, so any UserDetail can act as the comparer. A null sorts after a
        /// non-null: (null, a) gives 1, and (a, null) gives -1.
        /// </summary>
        public int Compare(UserDetail x, UserDetail y)
        {
            if (x == null || y == null)
            {
                if (x == y)
                    return 0;
                if (x != null)
                    return -1;
                else
                    return 1;
            }
            else
            {
                //If this point is reached, compare the loginName in two objects
                return string.Compare(x.loginName, y.loginName, true);
            }
        }

        #endregion
    }
}
