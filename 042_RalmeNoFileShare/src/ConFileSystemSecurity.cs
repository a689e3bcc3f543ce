using System;
using System.Collections;
using System.Security.Principal;

namespace RalmeNo.FileShare
{
    /// <summary>
    /// Account lookups for the connector's permission checks on shared folders: names to
    /// security identifiers and back, and the groups an account belongs to (Windows accounts).
    /// </summary>
    public static class ConFileSystemSecurity
    {
        /// <summary>"DOMAIN\user".</summary>
        public static string GetFullNameByUserName(string userName, string domainName)
        {
            return string.IsNullOrEmpty(domainName) ? userName : domainName + "\\" + userName;
        }

        /// <summary>The account's SID, or an empty string when the account is unknown.</summary>
        public static string GetSIDByUserName(string userName, string domainName)
        {
            try
            {
                return new NTAccount(GetFullNameByUserName(userName, domainName)).Translate(typeof(SecurityIdentifier)).Value;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>The "DOMAIN\name" of a SID.</summary>
        public static string GetFullNameBySID(string domainName, string sid)
        {
            return new SecurityIdentifier(sid).Translate(typeof(NTAccount)).Value;
        }

        /// <summary>The groups of the account ("DOMAIN\user"), by "DOMAIN\group" name (case ignored).</summary>
        public static Hashtable GetGroupsForThisUser(string domainName, string userFullName)
        {
            Hashtable groups = new Hashtable(StringComparer.OrdinalIgnoreCase);
            string user = userFullName.Substring(userFullName.IndexOf('\\') + 1);
            using (WindowsIdentity identity = new WindowsIdentity(user + "@" + domainName))
            {
                foreach (IdentityReference group in identity.Groups)
                {
                    try
                    {
                        string name = group.Translate(typeof(NTAccount)).Value;
                        groups[name] = group.Value;
                    }
                    catch (IdentityNotMappedException)
                    {
                    }
                }
            }
            return groups;
        }

        /// <summary>True when the account belongs to one of the groups (by "DOMAIN\group" name).</summary>
        public static bool CheckPermisionInGroupBelongTo(Hashtable groups, string domainName, string userFullName)
        {
            foreach (DictionaryEntry group in GetGroupsForThisUser(domainName, userFullName))
            {
                if (groups.ContainsKey(group.Key))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
