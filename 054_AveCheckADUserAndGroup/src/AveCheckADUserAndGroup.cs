/*
 * Checks whether an Active Directory user or group exists, lists matching users or groups across a
 * forest and its trusts, or confirms that a login belongs to one of a list of groups and that its
 * password is right. Main reads the mode and names from the command line through InitialVar, runs
 * one branch, and writes one outcome string to a result file through WriteResult. Lookups bind
 * over LDAP to a domain controller address with the supplied admin credentials and keep the
 * current searcher in the shared mSearcher field. Each result's SID is resolved to a domain name
 * to decide whether the result belongs to the requested domain. Group membership is walked
 * recursively through member lists, and a password is checked first by a Windows network logon and
 * then by an LDAP bind as the user.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.DirectoryServices;
using System.DirectoryServices.ActiveDirectory;
using System.Runtime.InteropServices;
using System.IO;
using System.Diagnostics;
using System.Threading;
using System.ComponentModel;
using Ralmeno.Common;

namespace AveCheckADUserAndGroup
{
    /// <summary>
    /// A static console program. All state lives in static fields that Main sets up once through
    /// InitialVar and that the search helpers read and overwrite as they run, so the helpers depend
    /// on being called in the order Main uses.
    /// </summary>
    class AveCheckADUserAndGroup
    {
        /// <summary>
        /// Mirrors the Win32 SID_NAME_USE values, starting at 1, so that LookupAccountSid can fill
        /// it through its last ref parameter. The code passes it in but never reads the type that
        /// comes back.
        /// </summary>
        private enum SID_NAME_USE
        {
            SidTypeUser = 1,
            SidTypeGroup,
            SidTypeDomain,
            SidTypeAlias,
            SidTypeWellKnownGroup,
            SidTypeDeletedAccount,
            SidTypeInvalid,
            SidTypeUnknown,
            SidTypeComputer
        }
        /// <summary>
        /// Values of the Active Directory groupType attribute. A stored groupType is unboxed to
        /// this enum and compared only against the three distribution values, so that distribution
        /// lists are skipped and only security groups count as matches.
        /// </summary>
        public enum ADGROUP_TYPE
        {
            GLOBALSECURITY = -2147183646,
            LOCALSECURITY = -2147483644,
            BUILTINSECURITY = -2147483643,
            UNIVERSALSECURITY = -2147483640,
            GLOBALDISTRIBUTION = 2,
            LOCALDISTRIBUTION = 4,
            UNIVERSALDISTRIBUTION = 8,
        }
        /// <summary>
        /// Logger keyed to this class. The reflection call runs inside the static initializer, so
        /// its declaring type is this class.
        /// </summary>
        private static EvtaBex mLog =
            EvtaBex.GetInstance(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Domain part of the requested name, taken from before the last backslash. CheckUserGroups
        /// overwrites it with each domain it searches, and the search helpers compare SID domains
        /// and build account names against whatever value it holds at that moment.
        /// </summary>
        private static string mFindDomain = string.Empty;
        /// <summary>
        /// Account or group name taken from after the last backslash; in login mode it holds the
        /// login name instead.
        /// </summary>
        private static string mFindUser = string.Empty;

        /// <summary>
        /// Credentials for every LDAP bind made by the search helpers. The password arrives
        /// encrypted in args[2] and is decrypted in InitialVar.
        /// </summary>
        private static string mLocalAdmin = string.Empty;
        private static string mLocalPass = string.Empty;
        /// <summary>
        /// Mode names compared against args[0]. Any args[0] that matches none of the four check
        /// modes runs the login-confirmation branch.
        /// </summary>
        const string CHECKUSER = "AgentCheckUser";
        const string CHECKGROUP = "AgentCheckGroup";
        const string CHECKLOGIN = "AgentConfirmLogin";
        /// <summary>
        /// The result file is written under mPath. The mutex name is system-wide, so it serializes
        /// writes to that file between separate processes.
        /// </summary>
        const string RESULTFILE = "CheckADUserAndGroup.ret";
        const string RESULTMUTEX = "WriteResult";

        const string CHECKUSERS = "AgentCheckUsers";
        const string CHECKGROUPS = "AgentCheckGroups";
        /// <summary>
        /// Mode flags set by InitialVar. Main tests them in this order and runs only the first one
        /// that is true, falling back to login confirmation when none is set.
        /// </summary>
        static bool mCheckUser = false;
        static bool mCheckGroup = false;
        static bool mCheckUsers = false;
        static bool mCheckGroups = false;
        /// <summary>
        /// Directory that holds the result file. WriteResult writes nothing while this is empty.
        /// </summary>
        static string mPath = string.Empty;

        /// <summary>
        /// Login being confirmed in the fallback mode. CheckLoginName and FindGroupUser compare
        /// samaccountname values to it, ignoring case.
        /// </summary>
        static string mLoginName = string.Empty;
        static string mLoginPass = string.Empty;

        /// <summary>
        /// Raw name argument from args[3]. In login mode it is a semicolon-separated list of
        /// DOMAIN\group entries.
        /// </summary>
        static string mName = string.Empty;
        /// <summary>
        /// Password to verify. It stays empty unless one is supplied, and CheckUserPass reads it
        /// together with mFindUser and mFindDomain.
        /// </summary>
        static string mPass = string.Empty;

        /// <summary>
        /// Searcher bound by the latest LDAPSearchResult or LDAPSearchResults call. CheckLoginName
        /// and FindGroupUser reuse it and overwrite its Filter, so they must run after a
        /// CheckUserGroup call has bound it.
        /// </summary>
        static DirectorySearcher mSearcher = null;
        /// <summary>
        /// Group name that Main reports. It is the matched samaccountname when a search returns
        /// exactly one result, and otherwise the name as requested.
        /// </summary>
        static string mFindGroupName = string.Empty;
        /// <summary>
        /// Groups already expanded by FindGroupUser, compared ignoring case. It stops groups that
        /// contain each other from recursing forever, and it is never cleared during a run.
        /// </summary>
        static HashSet<string> mVisitedGroups = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Domain object for mFindDomain. It is null when InitialVar could not resolve the domain,
        /// and CheckUserGroup then finds nothing.
        /// </summary>
        static Domain mDomain = null;
        /// <summary>
        /// samaccountname of the user matched by LDAPSearchResult, which Main reports in user mode.
        /// </summary>
        static string mFindUserName = string.Empty;
        /// <summary>
        /// Win32 LogonUser returns nonzero on success and writes a token to phToken. SetLastError
        /// lets Marshal.GetLastWin32Error report why a logon failed.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern int LogonUser(string lpszUsername, string lpszDomain, string lpszPassword,
        int dwLogonType, int dwLogonProvider, ref IntPtr phToken);

        /// <summary>
        /// Win32 LookupAccountSid resolves a binary SID to an account name and the name of its
        /// domain. Each name goes into a caller-sized buffer whose length is passed by reference,
        /// and a null system name makes the lookup run from the local computer.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        static extern bool LookupAccountSid(
           string SystemName,
           Byte[] bSid,
           System.Text.StringBuilder Name,
           ref int cbName,
           System.Text.StringBuilder DomainName,
           ref int cbDomainName,
           ref SID_NAME_USE peUse);
        /// <summary>
        /// Runs the one mode chosen by InitialVar and ends in one WriteResult call. Any exception
        /// that escapes a branch, including argument errors rethrown by InitialVar, is logged and
        /// written as Error: followed by its message.
        /// </summary>
        static void Main(string[] args)
        {
            try
            {
                mLog.Log(JallaZa.Info, "AveSPCACommonLog003", "Start Checking ADUser and Group.");
                InitialVar(args);
                SearchResult reVal = null;

                string result = string.Empty;
                StringBuilder netBios = new StringBuilder();
                // Single-user check: the user must first be found in mDomain. Without a password,
                // the result carries the lowercased domain name filled in by the lookup and the
                // matched samaccountname, for example Succeed:###netBioscorp###netBiosuser1.
                if (mCheckUser)
                {
                    reVal = CheckUserGroup(mFindUser, false, netBios);
                    // With a password, the user must both be found and pass CheckUserPass; both
                    // kinds of failure write the same not-found message.
                    if (!string.IsNullOrEmpty(mPass) && reVal != null)
                    {
                        if (CheckUserPass())
                            WriteResult("Succeed");
                        else
                        {
                            WriteResult("Cannot Find the specified user");
                        }
                    }
                    else if (reVal != null)
                    {
                        WriteResult(
                            "Succeed:###netBios" + netBios.ToString().ToLower() + "###netBios" + mFindUserName);
                    }
                    else
                    {
                        WriteResult("Cannot Find the specified user");
                    }
                }
                else if (mCheckGroup)
                {
                    // Single-group check. The reported name is mFindGroupName, which
                    // LDAPSearchResult sets to the exact samaccountname only when one group
                    // matched.
                    reVal = CheckUserGroup(mFindUser, true, netBios);
                    if (reVal != null)
                    {
                        WriteResult(
                            "Succeed:###netBios" + netBios.ToString().ToLower() + "###netBios" + mFindGroupName);
                    }
                    else
                    {
                        WriteResult("Cannot Find the specified group");
                    }
                }
                else if (mCheckUsers)
                {
                    // No domain was given because the name began with a backslash. Every domain of
                    // this computer's forest is searched, then every domain in each forest reached
                    // through an outbound or two-way trust, and the records returned by each
                    // CheckUserGroups call are concatenated.
                    if (string.IsNullOrEmpty(mFindDomain))
                    {
                        Domain currDomain = Domain.GetComputerDomain();
                        DomainCollection domains = currDomain.Forest.Domains;
                        foreach (Domain domain in domains)
                        {
                            result += CheckUserGroups(domain, mFindUser, false);
                        }
                        TrustRelationshipInformationCollection trusts = null;
                        // From the forest root domain, the forest-level trusts are listed; from a
                        // child domain, only that domain's own trusts are listed.
                        if (currDomain.Name.Equals(currDomain.Forest.Name))
                        {
                            trusts = currDomain.Forest.GetAllTrustRelationships();
                        }
                        else
                        {
                            trusts = currDomain.GetAllTrustRelationships();
                        }
                        foreach (TrustRelationshipInformation tri in trusts)
                        {
                            // Inbound-only trusts are skipped, which leaves outbound and
                            // bidirectional ones.
                            if (tri.TrustDirection != TrustDirection.Inbound)
                            {
                                try
                                {
                                    // Resolving the trust target as a domain gives access to its
                                    // forest, and every domain in that forest is searched.
                                    Domain d = Domain.GetDomain(new DirectoryContext(DirectoryContextType.Domain, tri.TargetName));
                                    domains = d.Forest.Domains;
                                    foreach (Domain domain in domains)
                                    {
                                        result += CheckUserGroups(domain, mFindUser, false);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // A trusted domain that cannot be reached is logged and
                                    // skipped, so the remaining trusts are still searched.
                                    mLog.Info("Error: Get trust domain.\n" + ex.ToString());
                                }
                            }
                        }
                    }
                    else
                        result = CheckUserGroups(mDomain, mFindUser, false);

                    // Any record at all counts as success, and the records follow the Succeed:
                    // prefix unchanged.
                    if (!string.IsNullOrEmpty(result))
                        WriteResult("Succeed:" + result);
                    else
                    {
                        WriteResult("Cannot Find the specified user");
                    }
                }
                else if (mCheckGroups)
                {
                    // The same forest-and-trust walk as the user listing, but it matches security
                    // groups instead of users.
                    if (string.IsNullOrEmpty(mFindDomain))
                    {
                        Domain currDomain = Domain.GetComputerDomain();
                        DomainCollection domains = currDomain.Forest.Domains;
                        foreach (Domain domain in domains)
                        {
                            result += CheckUserGroups(domain, mFindUser, true);
                        }
                        TrustRelationshipInformationCollection trusts = null;
                        if (currDomain.Name.Equals(currDomain.Forest.Name))
                        {
                            trusts = currDomain.Forest.GetAllTrustRelationships();
                        }
                        else
                        {
                            trusts = currDomain.GetAllTrustRelationships();
                        }
                        foreach (TrustRelationshipInformation tri in trusts)
                        {
                            if (tri.TrustDirection != TrustDirection.Inbound)
                            {
                                try
                                {
                                    Domain d = Domain.GetDomain(new DirectoryContext(DirectoryContextType.Domain, tri.TargetName));
                                    domains = d.Forest.Domains;
                                    foreach (Domain domain in domains)
                                    {
                                        result += CheckUserGroups(domain, mFindUser, true);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    mLog.Info("Error: Get trust domain.\n" + ex.ToString());
                                }
                            }
                        }
                    }
                    else
                        result = CheckUserGroups(mDomain, mFindUser, true);

                    if (!string.IsNullOrEmpty(result))
                        WriteResult("Succeed:" + result);
                    else
                    {
                        WriteResult("Cannot Find the specified group");
                    }
                }
                else
                {
                    // Login confirmation. Each non-empty entry of the semicolon list names a
                    // group, and only the part after its last backslash is searched, always in
                    // mDomain, which InitialVar took from the first entry.
                    string[] finegrained = mName.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    bool hasFound = false;
                    string account = string.Empty;
                    // count ends as the index of the entry being checked, and starting at -1 makes
                    // the first entry 0. Example: with D\g1;;D\g2 and the login found in g2, the
                    // result is Succeed:1, because the empty entry is removed before counting.
                    int count = -1;
                    foreach (string s in finegrained)
                    {
                        ++count;
                        // CheckUserGroup binds mSearcher, which CheckLoginName then reuses. A
                        // group that is not found gives null, and CheckLoginName returns false for
                        // it without touching mSearcher.
                        reVal = CheckUserGroup(s.Substring(s.LastIndexOf('\\') + 1), true, netBios);
                        // Membership is checked first. The password is checked once, for the
                        // first group that contains the login, and that entry decides the result.
                        if (CheckLoginName(reVal))
                        {
                            hasFound = CheckUserPass();
                            break;
                        }
                    }
                    if (hasFound)
                        WriteResult("Succeed:" + count);
                    else
                        WriteResult("Cannot Find");
                }
            }
            catch (Exception ex)
            {
                // Any exception from a branch ends up here. The full trace is logged, and the
                // result file receives only the message.
                mLog.Log(JallaZa.Error, "AveSPCACommonLog004", "Check ADUser And Group", ex.ToString());
                WriteResult("Error: " + ex.Message);
            }
        }
        /// <summary>
        /// Parses args in this order: mode, admin account, encrypted admin password, name, then
        /// optional extras. A missing argument or a name without a backslash throws, and the
        /// exception is logged and rethrown so that Main writes an Error result. A domain that
        /// cannot be resolved is only logged and leaves mDomain null.
        /// </summary>
        static void InitialVar(string[] args)
        {
            try
            {
                mLocalAdmin = args[1];
                mLocalPass = args[2];
                AveCrypto crypto = new AveCrypto();
                mLocalPass = crypto.Decrypt(mLocalPass);
                mName = args[3];
                if (args[0] == CHECKUSER)
                {
                    mFindDomain = mName.Substring(0, mName.LastIndexOf('\\'));
                    mFindUser = mName.Substring(mName.LastIndexOf('\\') + 1);
                    // Any argument beyond args[3] means the last argument is the password to
                    // check.
                    if (args.Length > 4)
                        mPass = args[args.Length - 1];
                    mCheckUser = true;
                }
                else if (args[0] == CHECKGROUP)
                {
                    mFindDomain = mName.Substring(0, mName.LastIndexOf('\\'));
                    mFindUser = mName.Substring(mName.LastIndexOf('\\') + 1);
                    mCheckGroup = true;
                }
                else if (args[0] == CHECKUSERS)
                {
                    mFindDomain = mName.Substring(0, mName.LastIndexOf('\\'));
                    mFindUser = mName.Substring(mName.LastIndexOf('\\') + 1);
                    if (args.Length > 4)
                        mPass = args[args.Length - 1];
                    mCheckUsers = true;
                }
                else if (args[0] == CHECKGROUPS)
                {
                    mFindDomain = mName.Substring(0, mName.LastIndexOf('\\'));
                    mFindUser = mName.Substring(mName.LastIndexOf('\\') + 1);
                    mCheckGroups = true;
                }
                else
                {
                    // Login mode. The domain comes from the first list entry, cut at its first
                    // backslash, and args[4] and args[5] give the login and password, which are
                    // also copied into the fields that CheckUserPass reads.
                    string[] finegrained = mName.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    string s = finegrained[0];
                    mFindDomain = s.Substring(0, s.IndexOf('\\'));
                    mLoginName = args[4];
                    mLoginPass = args[5];
                    mFindUser = args[4];
                    mPass = args[5];
                    mCheckUser = false;
                    mCheckGroup = false;
                }
                // The result path is set only after parsing succeeds. An exception above leaves
                // mPath empty, so Main's Error message is not written to any file.
                GetCurrentPath();
                try
                {
                    // Resolves the domain by name. With an empty name or an unreachable domain,
                    // the failure is only logged and mDomain stays null.
                    DirectoryContext domainContext = new DirectoryContext(DirectoryContextType.Domain, mFindDomain);
                    Domain domain = Domain.GetDomain(domainContext);
                    mDomain = domain;
                }
                catch (Exception ex)
                {
                    mLog.Info("Invalid Domain." + ex.ToString());
                }
            }
            catch (Exception ex)
            {
                mLog.Log(JallaZa.Warn, "AveSPCACommonLog005", "Initialize Var", ex.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Verifies mFindUser's password in mFindDomain in two stages: a Windows network logon,
        /// and, if that fails, an LDAP bind as the user to a domain controller. Returns true if
        /// either stage succeeds; any other failure is logged and returns false.
        /// </summary>
        static bool CheckUserPass()
        {
            try
            {
                mLog.Info("start to check user password");
                IntPtr checkHandle = new System.IntPtr(0);
                int result = 0;
                // Logon type 3 is a network logon, and provider 0 is the default provider. The
                // token handle is written to checkHandle.
                result = LogonUser(mFindUser, mFindDomain, mPass, 3, 0, ref checkHandle);
                // The error code is read right after the call and before logging, so that no other
                // Win32 call can overwrite it.
                int error = Marshal.GetLastWin32Error();
                mLog.Info("Result = " + result);
                if (result == 0)
                {
                    Win32Exception ex = new Win32Exception(error);
                    mLog.Info("Logon failed. Because " + ex.ToString());
                    DirectoryEntry entry = null;
                    try
                    {
                        string path = "LDAP://";
                        string ip = string.Empty;
                        // A server address stored in LDAPConfig.Info overrides the lookup of the
                        // primary domain controller. The file is read whole from the working
                        // directory.
                        if (File.Exists("LDAPConfig.Info"))
                        {
                            using (StreamReader sr = new StreamReader("LDAPConfig.Info"))
                            {
                                ip = sr.ReadToEnd();
                            }
                        }
                        else
                        {
                            Domain d = Domain.GetComputerDomain();
                            ip = d.PdcRoleOwner.IPAddress;
                            if (ip.Split('.').Length != 4)//The case if Invaild DNS.
                            {
                                IPHostEntry hostEntry;
                                hostEntry = Dns.GetHostEntry(d.PdcRoleOwner.Name);
                                for (int i = 0; i < hostEntry.AddressList.Length; ++i)
                                {
                                    ip = hostEntry.AddressList[i].ToString();
                                    if (ip.Split('.').Length == 4)
                                        break;
                                }

                                // When no four-part address exists, the loop leaves the last
                                // address in ip. The check therefore fails again and throws, and
                                // the catch below turns that into false.
                                if (ip.Split('.').Length != 4)
                                {
                                    mLog.Info("We cannot support the ipv6. The current ip is " + ip);
                                    throw new Exception("We cannot support the ipv6. The current ip is " + ip);
                                }
                            }
                        }
                        // Binds as the user being checked, qualified with the domain when one is
                        // known. Reading Name forces the bind, so a wrong password throws here and
                        // the method returns false.
                        entry = new DirectoryEntry(path + ip,
                            string.IsNullOrEmpty(mFindDomain) ? mFindUser : mFindDomain + @"\" + mFindUser, mPass);
                        string name = entry.Name;
                        return true;
                    }
                    catch (Exception exLDAP)
                    {
                        mLog.Warn("Failed to check UserPass: " + exLDAP.ToString());
                        return false;
                    }
                    finally
                    {
                        if (entry != null)
                            entry.Dispose();
                    }

                }
                else
                {
                    mLog.Info("CheckUserPass correct");
                    return true;
                }
            }
            catch (Exception ex)
            {
                mLog.Warn("a exception occured when check the user password" + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Decides whether mLoginName is a member of the group in sr, either directly or through
        /// nested groups. Returns false for null input, a distribution group or any exception. A
        /// member that fails to parse or search is logged, and the next member is tried.
        /// </summary>
        static bool CheckLoginName(SearchResult sr)
        {
            try
            {
                if (sr == null)
                    return false;

                DirectoryEntry entry = sr.GetDirectoryEntry();

                try
                {
                    if (entry.Properties.Contains("groupType"))
                    {
                        object grouptype = entry.Properties["groupType"].Value;
                        if ((ADGROUP_TYPE)grouptype == ADGROUP_TYPE.GLOBALDISTRIBUTION
                            || (ADGROUP_TYPE)grouptype == ADGROUP_TYPE.LOCALDISTRIBUTION
                            || (ADGROUP_TYPE)grouptype == ADGROUP_TYPE.UNIVERSALDISTRIBUTION)
                        {
                            mLog.Warn("This is a distribution group." + entry.Path);
                            return false;
                        }
                    }

                    // Each value of member is a distinguished name, such as CN=Sales\,
                    // East,OU=Staff,DC=corp,DC=local.
                    PropertyValueCollection memebers = entry.Properties["member"];

                    mLog.Info("Membmer count is " + memebers.Count);
                    for (int i = 0; i < memebers.Count; ++i)
                    {
                        try
                        {
                            mLog.Info("PVC is " + memebers[i]);
                            // Rebuilds the member's common name from the comma-split DN: the first
                            // piece without its CN= prefix, plus each following piece until one
                            // starts with CN, OU or DC. For the example DN, the pieces CN=Sales\
                            // and  East join into Sales\, East, and the join stops at OU=Staff.
                            string[] groupParas = memebers[i].ToString().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                            string item = groupParas[0].Substring(3);
                            for (int num = 1; num < groupParas.Length; ++num)
                            {
                                if (groupParas[num].StartsWith("CN") || groupParas[num].StartsWith("cn")
                                    || groupParas[num].StartsWith("OU") || groupParas[num].StartsWith("ou")
                                    || groupParas[num].StartsWith("DC") || groupParas[num].StartsWith("dc"))
                                    break;

                                item = item + "," + groupParas[num];
                            }
                            // Removes DN escapes, turning Sales\, East into Sales, East, before
                            // the name is escaped again for the LDAP filter.
                            item = ReplaceSpecialString(item);
                            mLog.Info("Find " + item + " as a user");

                            // Tries the member as a user first. Only an exact samaccountname match
                            // with the login counts, ignoring case; a match on cn alone does not.
                            mSearcher.Filter = string.Format(
                 "(&(&(objectCategory=person)(objectClass=user))(|(cn={0})(samaccountname={0})))",
                 EscapeLdapFilter(item));

                            SearchResultCollection srs = mSearcher.FindAll();
                            try
                            {
                                foreach (SearchResult r in srs)
                                {
                                    string tAccountName = r.Properties["samaccountname"][0].ToString();
                                    if (string.Compare(mLoginName.ToLower(), tAccountName.ToLower()) == 0)
                                    {
                                        return true;
                                    }
                                }
                            }
                            finally
                            {
                                if (srs != null) srs.Dispose();
                            }

                            // A member that is not the login is then searched as a group, whether
                            // or not it matched some other user. FindGroupUser returns false for a
                            // name that finds no group.
                            mLog.Info("Find " + item + " as a group");
                            if (FindGroupUser(item))
                            {
                                mLog.Info("Find this user.");
                                return true;
                            }
                        }
                        catch (Exception e)
                        {
                            mLog.Warn("Traverse members of group exception: " + e.ToString());
                        }
                    }
                }
                finally
                {
                    if (entry != null)
                        entry.Dispose();
                }
            }
            catch (Exception ex)
            {
                mLog.Log(JallaZa.Warn, "AveSPCACommonLog005", "Check Login Name", ex.ToString());
                return false;
            }
            return false;
        }
        /// <summary>
        /// Undoes DN backslash escaping for the characters a distinguished name escapes, so that a
        /// cn taken from a member DN matches the stored attribute value.
        /// </summary>
        static string ReplaceSpecialString(string SpecialStr)
        {
            SpecialStr = SpecialStr.Replace("\\,", ",");
            SpecialStr = SpecialStr.Replace("\\#", "#");
            SpecialStr = SpecialStr.Replace("\\+", "+");
            SpecialStr = SpecialStr.Replace("\\<", "<");
            SpecialStr = SpecialStr.Replace("\\>", ">");
            SpecialStr = SpecialStr.Replace("\\\"", "\"");
            SpecialStr = SpecialStr.Replace("\\;", ";");
            SpecialStr = SpecialStr.Replace("\\=", "=");
            SpecialStr = SpecialStr.Replace("\\\\", "\\");
            return SpecialStr;
        }
        /// <summary>
        /// Escapes filter metacharacters as a backslash plus two hex digits, as LDAP filter strings
        /// require. Backslash is replaced first so that the backslashes added for parentheses and
        /// NUL are not escaped a second time; a(b) becomes a\28b\29. Null or empty input is
        /// returned unchanged.
        /// </summary>
        static string EscapeLdapFilter(string value)
        {
            if (string.IsNullOrEmpty(value))
                return value;
            return value.Replace("\\", "\\5c").Replace("(", "\\28").Replace(")", "\\29").Replace("\0", "\\00");
        }
        /// <summary>
        /// Finds security groups named name and searches their members, recursively, for
        /// mLoginName. Each member is tried as a user by cn or samaccountname, and a member that
        /// matches no user is tried as a group. Any exception returns false.
        /// </summary>
        static bool FindGroupUser(string name)
        {
            // Add returns false for a name already seen, so a group that nests its own ancestor
            // ends the recursion instead of looping.
            if (!mVisitedGroups.Add(name))
                return false;
            SearchResultCollection srs = null;
            try
            {
                mSearcher.Filter = string.Format(
             "(&(&(objectCategory=group)(objectClass=group))(|(cn={0})(samaccountname={0})))",
             EscapeLdapFilter(name));

                srs = mSearcher.FindAll();
                foreach (SearchResult sr in srs)
                {
                    // A distribution group is skipped by continue, and the finally block still
                    // disposes its entry.
                    DirectoryEntry entry = sr.GetDirectoryEntry();

                    try
                    {
                        if (entry.Properties.Contains("groupType"))
                        {
                            object grouptype = entry.Properties["groupType"].Value;
                            if ((ADGROUP_TYPE)grouptype == ADGROUP_TYPE.GLOBALDISTRIBUTION
                                || (ADGROUP_TYPE)grouptype == ADGROUP_TYPE.LOCALDISTRIBUTION
                                || (ADGROUP_TYPE)grouptype == ADGROUP_TYPE.UNIVERSALDISTRIBUTION)
                            {
                                mLog.Warn("This is a distribution group." + entry.Path);
                                continue;
                            }
                        }

                        PropertyValueCollection memebers = entry.Properties["member"];
                        for (int i = 0; i < memebers.Count; ++i)
                        {
                            // Takes only the first comma-separated piece of the member DN, minus
                            // CN=, and does not undo escapes.
                            string groupName = memebers[i].ToString().Split(new char[] { ',' })[0].Substring(3);
                            bool isFind = false;

                            mSearcher.Filter = string.Format(
                     "(&(&(objectCategory=person)(objectClass=user))(|(cn={0})(samaccountname={0})))",
                     EscapeLdapFilter(groupName));

                            SearchResultCollection srs_p = mSearcher.FindAll();
                            try
                            {

                                foreach (SearchResult r in srs_p)
                                {
                                    string tAccountName = r.Properties["samaccountname"][0].ToString();
                                    // isFind records that the member name matched some user, even
                                    // a different one, and such a member is not searched as a
                                    // group.
                                    isFind = true;
                                    if (string.Compare(mLoginName.ToLower(), tAccountName.ToLower()) == 0)
                                    {
                                        return true;
                                    }
                                }

                            }
                            finally
                            {
                                if (srs_p != null) srs_p.Dispose();
                            }
                            // Recursion depth is bounded by mVisitedGroups, because each group
                            // name is expanded at most once per run.
                            if (!isFind && FindGroupUser(groupName))
                            {
                                mLog.Info("Foind this user");
                                return true;
                            }
                        }
                    }
                    finally
                    {
                        if (entry != null)
                            entry.Dispose();
                    }
                }
            }
            catch (Exception e)
            {
                mLog.Warn("FindGroupUser exception: " + e.ToString());
                return false;
            }
            finally
            {
                if (srs != null) srs.Dispose();
            }
            return false;
        }
        /// <summary>
        /// get current running path.
        /// </summary>
        static void GetCurrentPath()
        {
            try
            {
                // TEMP is the starting value and is also what the catch falls back to.
                mPath = Environment.GetEnvironmentVariable("TEMP");
                // The program's own file: under Mono the process's main module is mono itself.
                string processName = System.Reflection.Assembly.GetEntryAssembly().Location;
                // Cuts the assembly path at the last occurrence of bin and appends temp, so
                // C:\Tool\bin\Check.exe gives C:\Tool\temp. A path without bin makes Substring
                // throw, and the catch falls back to TEMP.
                mPath = processName.Substring(0, processName.LastIndexOf("bin")) + "temp";
            }
            catch (Exception ex)
            {
                mLog.Log(JallaZa.Warn, "AveSPCACommonLog005", "Get the Current Path", ex.ToString());
                mLog.Log(JallaZa.Warn, "AveSPCACommonLog002", "Use the temp path of windows.");
                mPath = Environment.GetEnvironmentVariable("TEMP");
            }
        }
        /// <summary>
        /// Replaces the result file's content with msg under a named mutex, so the file holds only
        /// the most recent result. Failures are logged, not thrown, and nothing is written while
        /// mPath is empty.
        /// </summary>
        static void WriteResult(string msg)
        {
            Mutex mutex = null;
            try
            {
                if (string.IsNullOrEmpty(mPath))
                    return;

                string resultFileName = mPath + @"\" + RESULTFILE;

                bool mutexIsUnClear;
                // Asks for ownership at creation. mutexIsUnClear is true only when this call
                // created the mutex and so already owns it; otherwise WaitOne blocks until the
                // other holder releases it.
                mutex = new Mutex(true, RESULTMUTEX, out mutexIsUnClear);
                if (!mutexIsUnClear)
                    mutex.WaitOne();

                // Deleting and then appending leaves the file containing just this message.
                if (File.Exists(resultFileName))
                {
                    File.Delete(resultFileName);
                }

                File.AppendAllText(resultFileName, msg);
            }
            catch (Exception e)
            {
                mLog.Log(JallaZa.Error, "AveSPCACommonLog004", "Write Result", e.ToString());
            }
            finally
            {
                // The mutex is released whenever it was created, including after a failed write.
                if (mutex != null)
                {
                    mutex.ReleaseMutex();
                    mutex = null;
                }
            }
        }

        /// <summary>
        /// Looks up one user or group in mDomain through its primary domain controller and returns
        /// the matched search result, or null. It binds mSearcher as a side effect and writes the
        /// domain name found for the match into netBios.
        /// </summary>
        static SearchResult CheckUserGroup(string chkObj, bool isGroup, StringBuilder netBios)
        {
            mLog.Log(JallaZa.Info, "AveSPCACommonLog003", "Start checking...");
            SearchResult result = null;
            // With no resolved domain, nothing is searched, mSearcher is left as it was, and null
            // is returned.
            if (mDomain != null)
            {
                string strIp = mDomain.PdcRoleOwner.IPAddress;
                // When the controller's address is not four-part IPv4, the domain's DNS name is
                // resolved and its first address is used, whatever its address family.
                if (strIp.Split('.').Length != 4)
                {
                    IPHostEntry hostEntry = Dns.GetHostByName(mDomain.Name);
                    IPAddress ip = hostEntry.AddressList[0];
                    result = LDAPSearchResult(ip.ToString(), isGroup, chkObj, netBios);
                }
                else
                {
                    result = LDAPSearchResult(strIp, isGroup, chkObj, netBios);
                }
            }
            return result;
        }
        /// <summary>
        /// Lists every match of chkObj in one domain as formatted records, or returns an empty
        /// string. It sets mFindDomain to the domain's name first, because LDAPSearchResults
        /// compares SID domains against it and prefixes account names with it.
        /// </summary>
        static string CheckUserGroups(Domain domain, string chkObj, bool isGroup)
        {
            mLog.Log(JallaZa.Info, "AveSPCACommonLog003", "Start checking...");
            string result = string.Empty;
            if (domain != null)
            {
                string strIp = string.Empty;
                mFindDomain = domain.Name;
                try
                {
                    // If the controller's address cannot be read, strIp stays empty. An empty
                    // string splits into one part, so the DNS path below is taken.
                    strIp = domain.PdcRoleOwner.IPAddress;
                }
                catch { }
                if (strIp.Split('.').Length != 4)
                {
                    IPHostEntry hostEntry = Dns.GetHostByName(domain.Name);
                    IPAddress ip = hostEntry.AddressList[0];
                    result = LDAPSearchResults(ip.ToString(), isGroup, chkObj);
                }
                else
                {
                    result = LDAPSearchResults(strIp, isGroup, chkObj);
                }
            }
            return result;
        }
        /// <summary>
        /// Searches through the searcher from LDAPDomainCheck and returns the first user or
        /// security group whose SID domain equals the first label of mFindDomain, for example corp
        /// for corp.local. Returns null when nothing matches or the search fails, and it replaces
        /// mSearcher.
        /// </summary>
        static SearchResult CheckForestUser(string chkObj, bool isGroup)
        {
            mLog.Info("Start Check Forest User");
            mSearcher = LDAPDomainCheck();
            if (!isGroup)
            {
                mSearcher.Filter = string.Format(
                    "(&(&(objectCategory=person)(objectClass=user))(|(cn={0})(samaccountname={0})))",
                    EscapeLdapFilter(chkObj));
            }
            else
            {
                mSearcher.Filter = string.Format(
                    "(&(&(objectCategory=group)(objectClass=group))(|(cn={0})(samaccountname={0})))",
                    EscapeLdapFilter(chkObj));
            }

            if (mLog.IsDebugEnabled)
                mLog.Log(JallaZa.Info, "AveSPCACommonLog003", mSearcher.Filter);

            SearchResultCollection searchResults = null;
            try
            {
                bool hasFound = false;
                searchResults = mSearcher.FindAll();
                SearchResult tResult = null;
                // With several matches, the requested name is kept as the group name, because no
                // single samaccountname identifies the group.
                if (searchResults.Count > 1)//can't determine the exactly group
                {
                    if (isGroup)
                        mFindGroupName = chkObj;
                }
                foreach (SearchResult result in searchResults)
                {
                    if (mLog.IsDebugEnabled)
                        mLog.Log(JallaZa.Info, "AveSPCACommonLog003", "reuslt: " + result.Path);

                    if (isGroup)
                    {
                        try
                        {
                            // Distribution groups are skipped. If reading groupType fails, the
                            // result is still checked by its SID.
                            DirectoryEntry entry = result.GetDirectoryEntry();
                            try
                            {
                                if (entry.Properties.Contains("groupType"))
                                {
                                    object grouptype = entry.Properties["groupType"].Value;
                                    if ((ADGROUP_TYPE)grouptype == ADGROUP_TYPE.GLOBALDISTRIBUTION
                                        || (ADGROUP_TYPE)grouptype == ADGROUP_TYPE.LOCALDISTRIBUTION
                                        || (ADGROUP_TYPE)grouptype == ADGROUP_TYPE.UNIVERSALDISTRIBUTION)
                                    {
                                        mLog.Warn("This is a distribution group." + entry.Path);
                                        continue;
                                    }
                                }
                            }
                            finally { if (entry != null) entry.Dispose(); }
                        }
                        catch (Exception ex)
                        {
                            mLog.Warn("Check group type exception: " + ex.ToString());
                        }
                    }

                    SID_NAME_USE snu = SID_NAME_USE.SidTypeUnknown;
                    int cbName = 0;
                    int cbDomainName = 0;
                    StringBuilder name = new StringBuilder(256);
                    StringBuilder domainName = new StringBuilder(256);
                    cbName = 256;
                    cbDomainName = 256;
                    // objectsid holds the binary SID. LookupAccountSid resolves it from this
                    // computer and fills domainName with the account's domain; each buffer holds
                    // 256 characters.
                    byte[] bSid = (byte[])result.Properties["objectsid"][0];
                    if (LookupAccountSid(null, bSid, name, ref cbDomainName,
                         domainName, ref cbName, ref snu))
                    {
                        if (mLog.IsDebugEnabled)
                            mLog.Log(JallaZa.Info, "AveSPCACommonLog003", "The domain of the checked user or group: " + domainName.ToString());
                        // Only the first match whose domain fits is kept, because the loop breaks
                        // on it.
                        if (string.Compare(domainName.ToString(), mFindDomain.Split('.')[0], true) == 0)
                        {
                            tResult = result;
                            hasFound = true;
                            mLog.Log(JallaZa.Info, "AveSPCACommonLog003", "Final Result: " + tResult.Path);
                            if (searchResults.Count <= 1)//Can determine the exactly group
                            {
                                if (isGroup)
                                    mFindGroupName = result.Properties["samaccountname"][0].ToString();
                            }
                            break;
                        }
                    }
                }
                // tResult is set only together with hasFound, so a null return means that no
                // result had a matching domain.
                if (hasFound)
                {
                    mLog.Log(JallaZa.Info, "AveSPCACommonLog003", "\"" + chkObj + "\" has been found.");
                    return tResult;
                }
                else
                {
                    mLog.Log(JallaZa.Info, "AveSPCACommonLog003", "\"" + chkObj + "\" has not been found.");
                    return null;
                }
            }
            catch (Exception ex)
            {
                mLog.Log(JallaZa.Error, "AveSPCACommonLog004", "Check Forest User", ex.ToString());
                return null;
            }
            finally
            {
                if (searchResults != null)
                {
                    searchResults.Dispose();
                }
            }
        }

        /// <summary>
        /// Returns the first non-empty dot-separated label, so corp.local gives corp and a name
        /// without dots comes back whole. Empty or null input makes the indexing throw, and the
        /// catch returns an empty string.
        /// </summary>
        static string SplitDomainName(string sDomain)
        {
            try
            {
                return sDomain.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries)[0];
            }
            catch (Exception ex)
            {
                mLog.Log(JallaZa.Warn, "AveSPCACommonLog005", "Split Domain Name", ex.ToString());
                return string.Empty;
            }
        }
        /// <summary>
        /// Searches a domain that this computer's domain trusts directly. It finds a trust whose
        /// target name, or the first label of that name, equals mFindDomain, binds to that target
        /// with the admin credentials, and returns the first user or security group whose SID
        /// domain matches. Returns null when no trust matches, nothing is found or anything fails.
        /// </summary>
        static SearchResult CheckTrustUser(string chkObj, bool isGroup)
        {
            try
            {
                Domain currentDomain = Domain.GetComputerDomain();
                TrustRelationshipInformationCollection trusts = currentDomain.GetAllTrustRelationships();
                bool isInTrustDomain = false;
                string trustDomainName = string.Empty;
                foreach (TrustRelationshipInformation tri in trusts)
                {
                    string tTargetName = tri.TargetName;
                    // CORP matches a trust target corp.local through its first label, and both
                    // comparisons ignore case.
                    if (string.Compare(tTargetName, mFindDomain, true) == 0
                        || string.Compare(SplitDomainName(tTargetName), mFindDomain, true) == 0)
                    {
                        isInTrustDomain = true;
                        trustDomainName = tri.TargetName;
                        break;
                    }
                }

                if (mLog.IsDebugEnabled)
                    mLog.Log(JallaZa.Info, "AveSPCACommonLog003", "Is In TrustDomain: " + isInTrustDomain.ToString());

                if (isInTrustDomain)
                {
                    string tPath = "LDAP://" + trustDomainName;
                    // The bind uses the admin credentials from the command line, not the account
                    // being checked.
                    DirectoryEntry entry = new DirectoryEntry(tPath, mLocalAdmin, mLocalPass);
                    try
                    {
                        mLog.Log(JallaZa.Debug, "AveSPCACommonLog006", "Entry Name is " + entry.Name);
                    }
                    catch (Exception ex)
                    {
                        mLog.Log(JallaZa.Warn, "AveSPCACommonLog005", "Get Entry Name", ex.ToString());
                    }
                    // This read of Name is outside a try, so a failed bind throws to the outer
                    // catch and the method returns null.
                    string strEntryName = entry.Name;
                    DirectorySearcher searcher = new DirectorySearcher(entry);
                    if (!isGroup)
                    {
                        searcher.Filter = string.Format(
                             "(&(&(objectCategory=person)(objectClass=user))(|(cn={0})(samaccountname={0})))",
                             EscapeLdapFilter(chkObj));
                    }
                    else
                    {
                        searcher.Filter = string.Format(
                             "(&(&(objectCategory=group)(objectClass=group))(|(cn={0})(samaccountname={0})))",
                             EscapeLdapFilter(chkObj));
                    }

                    if (mLog.IsDebugEnabled)
                        mLog.Log(JallaZa.Info, "AveSPCACommonLog003", searcher.Filter);

                    SearchResultCollection searchResults = null;
                    try
                    {
                        bool hasFound = false;
                        searchResults = searcher.FindAll();
                        SearchResult tResult = null;
                        if (searchResults.Count > 1)//can't determine the exactly group
                        {
                            if (isGroup)
                                mFindGroupName = chkObj;
                        }
                        foreach (SearchResult result in searchResults)
                        {
                            mLog.Log(JallaZa.Info, "AveSPCACommonLog003", "reuslt: " + result.Path);

                            if (isGroup)
                            {
                                try
                                {
                                    DirectoryEntry cEntry = result.GetDirectoryEntry();
                                    try
                                    {
                                        if (cEntry.Properties.Contains("groupType"))
                                        {
                                            object grouptype = cEntry.Properties["groupType"].Value;
                                            if ((ADGROUP_TYPE)grouptype == ADGROUP_TYPE.GLOBALDISTRIBUTION
                                                || (ADGROUP_TYPE)grouptype == ADGROUP_TYPE.LOCALDISTRIBUTION
                                                || (ADGROUP_TYPE)grouptype == ADGROUP_TYPE.UNIVERSALDISTRIBUTION)
                                            {
                                                mLog.Warn("This is a distribution group." + cEntry.Path);
                                                continue;
                                            }
                                        }
                                    }
                                    finally { if (cEntry != null) cEntry.Dispose(); }
                                }
                                catch (Exception ex)
                                {
                                    mLog.Warn("Check group type exception: " + ex.ToString());
                                }
                            }

                            SID_NAME_USE snu = SID_NAME_USE.SidTypeUnknown;
                            int cbName = 0;
                            int cbDomainName = 0;
                            StringBuilder name = new StringBuilder(256);
                            StringBuilder domainName = new StringBuilder(256);
                            cbName = 256;
                            cbDomainName = 256;
                            byte[] bSid = (byte[])result.Properties["objectsid"][0];
                            if (LookupAccountSid(null, bSid, name, ref cbDomainName,
                                 domainName, ref cbName, ref snu))
                            {
                                if (mLog.IsDebugEnabled)
                                    mLog.Log(JallaZa.Info, "AveSPCACommonLog003", "The domain of the checked user or group: " + domainName.ToString());
                                // The SID domain may be a short name or a dotted name; either the
                                // whole name or its first label must equal mFindDomain.
                                if (string.Compare(domainName.ToString(), mFindDomain, true) == 0
                                    || string.Compare(SplitDomainName(domainName.ToString()), mFindDomain, true) == 0)
                                {
                                    tResult = result;
                                    hasFound = true;
                                    mLog.Log(JallaZa.Info, "AveSPCACommonLog003", "Final Result: " + tResult.Path);
                                    if (searchResults.Count <= 1)//Can determine the exactly group
                                    {
                                        if (isGroup)
                                            mFindGroupName = result.Properties["samaccountname"][0].ToString();
                                    }
                                    break;
                                }
                            }
                        }
                        if (hasFound)
                        {
                            mLog.Log(JallaZa.Info, "AveSPCACommonLog003", "\"" + chkObj + "\" has been found.");
                            return tResult;
                        }
                        else
                        {
                            mLog.Log(JallaZa.Info, "AveSPCACommonLog003", "\"" + chkObj + "\" has not been found.");
                            return null;
                        }
                    }
                    catch (Exception ex)
                    {
                        mLog.Log(JallaZa.Error, "AveSPCACommonLog004", "Find All with filter when Check Trust User", ex.ToString());
                        return null;
                    }
                    finally
                    {
                        if (entry != null) entry.Dispose();
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                mLog.Log(JallaZa.Error, "AveSPCACommonLog004", "Check Trust User", ex.ToString());
                return null;
            }
        }
        /// <summary>
        /// Builds a searcher rooted at a domain controller and bound with the admin credentials.
        /// The server comes from LDAPConfig.Info or from the computer's primary domain controller,
        /// falling back to a resolved IPv4 address, and the method returns null when no such
        /// address exists. Other failures are logged and rethrown.
        /// </summary>
        static DirectorySearcher GetLDAPSearcher()
        {
            try
            {
                string path = "LDAP://";
                string ip = string.Empty;
                if (File.Exists("LDAPConfig.Info"))
                {
                    using (StreamReader sr = new StreamReader("LDAPConfig.Info"))
                    {
                        ip = sr.ReadToEnd();
                    }
                }
                else
                {
                    Domain d = Domain.GetComputerDomain();
                    ip = d.PdcRoleOwner.IPAddress;
                    // Same four-part IPv4 test as in CheckUserPass, but here a missing IPv4
                    // address returns null instead of throwing.
                    if (ip.Split('.').Length != 4)//The case if Invaild DNS.
                    {
                        IPHostEntry hostEntry;
                        hostEntry = Dns.GetHostEntry(d.PdcRoleOwner.Name);
                        for (int i = 0; i < hostEntry.AddressList.Length; ++i)
                        {
                            ip = hostEntry.AddressList[i].ToString();
                            if (ip.Split('.').Length == 4)
                                break;
                        }
                        if (ip.Split('.').Length != 4)
                        {
                            mLog.Log(JallaZa.Warn, "AveSPCACommonLog002", "We only support the ipv4. The current ip is " + ip);
                            return null;
                        }
                    }
                }
                DirectoryEntry localEntry = new DirectoryEntry(path + ip, mLocalAdmin, mLocalPass);
                try
                {
                    mLog.Log(JallaZa.Debug, "AveSPCACommonLog006", "Entry Name is " + localEntry.Name);
                }
                catch (Exception ex)
                {
                    mLog.Log(JallaZa.Debug, "AveSPCACommonLog006", "Failed to get Entry Name: " + ex.ToString());
                }
                // This read of Name is outside the try, so a failed bind throws, which lets
                // LDAPDomainCheck fall back to the global catalog.
                string strEntryName = localEntry.Name;
                return new DirectorySearcher(localEntry);
            }
            catch (Exception ex)
            {
                mLog.Log(JallaZa.Warn, "AveSPCACommonLog005", "Get LDAP Searcher", ex.ToString());
                throw;
            }
        }
        /// <summary>
        /// Returns the searcher from GetLDAPSearcher. Only when that call throws does it build one
        /// rooted at the first child of the GC: root, and it returns null if that also fails. A
        /// null returned by GetLDAPSearcher is passed on unchanged.
        /// </summary>
        static DirectorySearcher LDAPDomainCheck()
        {
            try
            {
                return GetLDAPSearcher();
            }
            catch (Exception e)
            {
                mLog.Info("LDAP Exception " + e.ToString());
                try
                {
                    string GCPath = "GC:";
                    DirectoryEntry entryGC = new DirectoryEntry(GCPath);
                    // The first child of the GC: root is taken as the search root.
                    IEnumerator en = entryGC.Children.GetEnumerator();
                    en.MoveNext();
                    DirectoryEntry CurrDomain = (DirectoryEntry)en.Current;
                    return new DirectorySearcher(CurrDomain);
                }
                catch (Exception ex)
                {
                    mLog.Log(JallaZa.Warn, "AveSPCACommonLog005", "Check LDAP Domain", ex.ToString());
                    return null;
                }
            }
        }
        /// <summary>
        /// Turns a domain name given in either form, such as CORP, into the domain's DNS name, such
        /// as corp.local, by asking the directory. Returns an empty string when the domain cannot
        /// be resolved.
        /// </summary>
        static string GetFullDomainName(string netBios)
        {
            string fullDomainName = string.Empty;
            try
            {
                DirectoryContext directoryContext = new DirectoryContext(DirectoryContextType.Domain, netBios);
                Domain domain = Domain.GetDomain(directoryContext);
                fullDomainName = domain.Name;
            }
            catch (Exception ex)
            {
                mLog.Info("GetDomainName exception: " + ex.ToString());
            }
            return fullDomainName;
        }
        /// <summary>
        /// Binds to the controller at ip with the admin credentials, stores a searcher for it in
        /// mSearcher, and returns the first user or security group named chkObj whose SID domain
        /// matches mFindDomain. Users match on userPrincipalName, displayName, cn or
        /// samaccountname; groups match only on cn or samaccountname. Returns null when nothing
        /// matches or the search throws.
        /// </summary>
        static SearchResult LDAPSearchResult(string ip, bool isGroup, string chkObj, StringBuilder netBios)
        {
            string path = "LDAP://" + ip;
            // The log line names the admin account and the LDAP path but not the password.
            mLog.Info("mLocalAdmin is " + mLocalAdmin + "; LDAP Path is " + path);
            using (DirectoryEntry localEntry = new DirectoryEntry(path, mLocalAdmin, mLocalPass))
            {
                try
                {
                    mLog.Info("Entry Name is " + localEntry.Name);
                }
                catch (Exception ex)
                {
                    mLog.Info("Get Entry Name failed: " + ex.ToString());
                }
                // This second read of Name is outside the try, so a failed bind throws out of the
                // method and Main reports an Error.
                string strEntryName = localEntry.Name;
                mSearcher = new DirectorySearcher(localEntry);
                if (!isGroup)
                {
                    mSearcher.Filter = string.Format(
                         "(&(&(objectCategory=person)(objectClass=user))(|(userprincipalname={0})(|(displayname={0})(|(cn={0})(samaccountname={0})))))",
                         EscapeLdapFilter(chkObj));
                }
                else
                {
                    mSearcher.Filter = string.Format(
                         "(&(&(objectCategory=group)(objectClass=group))(|(cn={0})(samaccountname={0})))",
                         EscapeLdapFilter(chkObj));
                }

                mLog.Info(mSearcher.Filter);

                SearchResultCollection searchResults = null;
                try
                {
                    bool hasFound = false;
                    searchResults = mSearcher.FindAll();
                    SearchResult tResult = null;
                    if (searchResults.Count > 1)//can't determine the exactly group
                    {
                        if (isGroup)
                            mFindGroupName = chkObj;
                    }
                    // Distribution groups are skipped before the SID check. A failure while
                    // reading groupType is logged, and the result is still checked.
                    foreach (SearchResult result in searchResults)
                    {
                        mLog.Info("result: " + result.Path);
                        if (isGroup)
                        {
                            try
                            {
                                DirectoryEntry entry = result.GetDirectoryEntry();
                                try
                                {
                                    if (entry.Properties.Contains("groupType"))
                                    {
                                        object grouptype = entry.Properties["groupType"].Value;
                                        if ((ADGROUP_TYPE)grouptype == ADGROUP_TYPE.GLOBALDISTRIBUTION
                                            || (ADGROUP_TYPE)grouptype == ADGROUP_TYPE.LOCALDISTRIBUTION
                                            || (ADGROUP_TYPE)grouptype == ADGROUP_TYPE.UNIVERSALDISTRIBUTION)
                                        {
                                            mLog.Info("This is a distribution group." + entry.Path);
                                            continue;
                                        }
                                    }
                                }
                                finally { if (entry != null) entry.Dispose(); }
                            }
                            catch (Exception ex)
                            {
                                mLog.Info("Check group type exception: " + ex.ToString());
                            }
                        }

                        SID_NAME_USE snu = SID_NAME_USE.SidTypeUnknown;
                        int cbName = 0;
                        int cbDomainName = 0;
                        StringBuilder name = new StringBuilder(256);
                        StringBuilder domainName = new StringBuilder(256);
                        cbName = 256;
                        cbDomainName = 256;
                        byte[] bSid = (byte[])result.Properties["objectsid"][0];
                        // The domain name of each result is written straight into the caller's
                        // netBios builder, which is then used for the comparison. After a match,
                        // netBios keeps that domain's name for Main to report.
                        if (LookupAccountSid(null, bSid, name, ref cbDomainName,
                             netBios, ref cbName, ref snu))
                        {
                            mLog.Info("The domain of the checked user or group: " + domainName.ToString());
                            domainName = netBios;
                            // There are three ways to match, all ignoring case: the names are
                            // equal, the returned name CORP resolves to the requested DNS name
                            // corp.local, or both names share a first label, as CORP and
                            // corp.local do.
                            if (string.Compare(domainName.ToString(), mFindDomain, true) == 0
                                || string.Compare(GetFullDomainName(domainName.ToString()), mFindDomain, true) == 0
                                || string.Compare(SplitDomainName(domainName.ToString()), SplitDomainName(mFindDomain), true) == 0)
                            {
                                tResult = result;
                                hasFound = true;
                                mLog.Info("Final Result: " + tResult.Path);
                                if (searchResults.Count <= 1)//Can determine the exactly group
                                {
                                    if (isGroup)
                                        mFindGroupName = result.Properties["samaccountname"][0].ToString();
                                }
                                // For a user, the matched samaccountname is stored in
                                // mFindUserName before leaving the loop; a group keeps the name
                                // set above.
                                if (isGroup)
                                    break;
                                mFindUserName = result.Properties["samaccountname"][0].ToString();
                                break;
                            }
                        }
                    }
                    // A match anywhere in the results returns it; otherwise null tells
                    // CheckUserGroup's caller that nothing was found.
                    if (hasFound)
                    {
                        mLog.Info("\"" + mFindUser + "\" has been found.");
                        return tResult;
                    }
                    else
                    {
                        mLog.Info("\"" + mFindUser + "\" has not been found.");
                        return null;
                    }
                }
                catch (Exception ex)
                {
                    mLog.Info("CheckTrustUser exception: " + ex.ToString());
                    return null;
                }
                finally
                {
                    if (searchResults != null)
                    {
                        searchResults.Dispose();
                    }
                }
            }
        }
        /// <summary>
        /// Works like LDAPSearchResult but collects every match in the domain instead of stopping
        /// at the first, returning one record per match or an empty string. A failed bind returns
        /// an empty string at once, and users match on displayName, cn or samaccountname.
        /// </summary>
        static string LDAPSearchResults(string ip, bool isGroup, string chkObj)
        {
            string path = "LDAP://" + ip;
            mLog.Info("mLocalAdmin is " + mLocalAdmin + "; LDAP Path is " + path);
            using (DirectoryEntry localEntry = new DirectoryEntry(path, mLocalAdmin, mLocalPass))
            {
                try
                {
                    mLog.Info("Entry Name is " + localEntry.Name);
                }
                catch (Exception ex)
                {
                    mLog.Info("Get Entry Name failed: " + ex.ToString());
                    return string.Empty;
                }
                // Replaces mSearcher on every call, so after a listing it points at the last
                // domain searched.
                mSearcher = new DirectorySearcher(localEntry);
                if (!isGroup)
                {
                    mSearcher.Filter = string.Format(
                         "(&(&(objectCategory=person)(objectClass=user))(|(displayname={0})(|(cn={0})(samaccountname={0}))))",
                         EscapeLdapFilter(chkObj));
                }
                else
                {
                    mSearcher.Filter = string.Format(
                         "(&(&(objectCategory=group)(objectClass=group))(|(cn={0})(samaccountname={0})))",
                         EscapeLdapFilter(chkObj));
                }

                mLog.Info(mSearcher.Filter);

                SearchResultCollection searchResults = null;
                try
                {
                    bool hasFound = false;
                    searchResults = mSearcher.FindAll();
                    string strResult = string.Empty;
                    foreach (SearchResult result in searchResults)
                    {
                        mLog.Info("result: " + result.Path);
                        if (isGroup)
                        {
                            try
                            {
                                DirectoryEntry entry = result.GetDirectoryEntry();
                                try
                                {
                                    if (entry.Properties.Contains("groupType"))
                                    {
                                        object grouptype = entry.Properties["groupType"].Value;
                                        if ((ADGROUP_TYPE)grouptype == ADGROUP_TYPE.GLOBALDISTRIBUTION
                                            || (ADGROUP_TYPE)grouptype == ADGROUP_TYPE.LOCALDISTRIBUTION
                                            || (ADGROUP_TYPE)grouptype == ADGROUP_TYPE.UNIVERSALDISTRIBUTION)
                                        {
                                            mLog.Info("This is a distribution group." + entry.Path);
                                            continue;
                                        }
                                    }
                                }
                                finally { if (entry != null) entry.Dispose(); }
                            }
                            catch (Exception ex)
                            {
                                mLog.Info("Check group type exception: " + ex.ToString());
                            }
                        }

                        SID_NAME_USE snu = SID_NAME_USE.SidTypeUnknown;
                        int cbName = 0;
                        int cbDomainName = 0;
                        StringBuilder name = new StringBuilder(256);
                        StringBuilder domainName = new StringBuilder(256);
                        cbName = 256;
                        cbDomainName = 256;
                        byte[] bSid = (byte[])result.Properties["objectsid"][0];
                        // Accounts whose SID lookup names the Builtin domain are skipped,
                        // comparing without regard to case.
                        if (LookupAccountSid(null, bSid, name, ref cbDomainName,
                             domainName, ref cbName, ref snu)
                            && string.Compare(domainName.ToString(), "builtin", true) != 0)
                        {
                            mLog.Info("The domain of the checked user or group: " + domainName.ToString());
                            // Matches either the whole name or its DNS form against mFindDomain,
                            // which CheckUserGroups set to this domain's name.
                            if (string.Compare(domainName.ToString(), mFindDomain, true) == 0
                                || string.Compare(GetFullDomainName(domainName.ToString()), mFindDomain, true) == 0)
                            {
                                hasFound = true;
                                mLog.Info("Final Result: " + result.Path);
                                string accountName = mFindDomain + @"\" + result.Properties["samaccountname"][0].ToString();
                                string dName = string.Empty;
                                try
                                {
                                    // The display name falls back to cn, and a missing value
                                    // leaves the displayName field empty.
                                    if (result.Properties.Contains("displayname"))
                                    {
                                        dName = result.Properties["displayName"][0].ToString();
                                    }
                                    else
                                    {
                                        dName = result.Properties["cn"][0].ToString();
                                    }
                                    strResult = strResult + "###displayName:" + dName;
                                }
                                catch
                                {
                                    strResult += "###displayName:";
                                }
                                try
                                {
                                    // The title field is written with no value, so every record
                                    // has the same fields in the same order.
                                    strResult += "###title:";
                                }
                                catch
                                {
                                }
                                try
                                {
                                    // A result without mail throws on the index, and the catch
                                    // writes an empty email field.
                                    dName = result.Properties["mail"][0].ToString();
                                    strResult = strResult + "###email:" + dName;
                                }
                                catch
                                {
                                    strResult += "###email:";
                                }
                                strResult = strResult + "###accountName:" + accountName;
                            }
                        }
                    }
                    // hasFound is set only when a record was appended, so an empty return means
                    // that no result passed the domain checks.
                    if (hasFound)
                    {
                        mLog.Info("\"" + mFindUser + "\" has been found.");
                        return strResult;
                    }
                    else
                    {
                        mLog.Info("\"" + mFindUser + "\" has not been found.");
                        return string.Empty;
                    }
                }
                catch (Exception ex)
                {
                    mLog.Info("CheckTrustUser exception: " + ex.ToString());
                    return string.Empty;
                }
                finally
                {
                    if (searchResults != null)
                    {
                        searchResults.Dispose();
                    }
                }
            }
        }
    }
}
