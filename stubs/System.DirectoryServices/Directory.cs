// Stand-in for the Active Directory behind ADSI's LDAP:// paths and the ActiveDirectory classes: domains
// (DNS and NetBIOS names, forest, domain controller, trusts) with their users and groups, read from the
// XML file named by ADSTANDIN_DIRECTORY on first use. File layout:
//   <Directory computerDomain="corp.example.com">
//     <Domain name="corp.example.com" netbios="CORP" forest="corp.example.com" dc="dc1.corp.example.com" address="127.0.0.1">
//       <Trust target="other.example.com" direction="Bidirectional" />
//       <User account="jdoe" sid="S-1-5-21-1-2-3-1105" password="pw" cn="John Doe" displayName="John Doe" mail="..." upn="..." />
//       <Group account="Staff" sid="S-1-5-21-1-2-3-1200" groupType="-2147483646"><Member account="jdoe" /></Group>
//     </Domain></Directory>
// forest defaults to the domain's own name, cn to the account, address to 127.0.0.1. Windows' account
// lookup by SID (advapi32 LookupAccountSid, see advapi32standin.c) is answered from the same accounts.
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Xml;

namespace System.DirectoryServices
{
    internal class DirectoryDomain
    {
        public string Name;
        public string NetBios;
        public string Forest;
        public string DcName;
        public string Address;
        public List<KeyValuePair<string, string>> Trusts = new List<KeyValuePair<string, string>>();
        public List<DirectoryObject> Objects = new List<DirectoryObject>();

        /// <summary>"corp.example.com" gives "DC=corp,DC=example,DC=com".</summary>
        public string DistinguishedName
        {
            get { return "DC=" + string.Join(",DC=", Name.Split('.')); }
        }
    }

    internal class DirectoryObject
    {
        public DirectoryDomain Domain;
        public string Account;
        public string Password;
        public string Sid;
        public bool IsGroup;
        public List<string> Members = new List<string>();
        public Dictionary<string, ArrayList> Properties = new Dictionary<string, ArrayList>(StringComparer.OrdinalIgnoreCase);

        public string DistinguishedName
        {
            get { return "CN=" + ((string)Properties["cn"][0]).Replace("\\", "\\\\").Replace(",", "\\,") + ",CN=Users," + Domain.DistinguishedName; }
        }
    }

    internal static class Directory
    {
        private static readonly object sLock = new object();
        private static List<DirectoryDomain> sDomains;
        private static string sComputerDomain;
        private static AccountLookup sLookup;

        private static string FilePath { get { return Environment.GetEnvironmentVariable("ADSTANDIN_DIRECTORY"); } }

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate int AccountLookup(IntPtr sid, IntPtr name, ref int cchName, IntPtr domain, ref int cchDomain, ref int use);

        [DllImport("advapi32standin")]
        private static extern void SetAccountLookup(AccountLookup lookup);

        public static List<DirectoryDomain> Domains
        {
            get
            {
                lock (sLock)
                {
                    Load();
                    return sDomains;
                }
            }
        }

        public static string ComputerDomain
        {
            get
            {
                lock (sLock)
                {
                    Load();
                    return sComputerDomain;
                }
            }
        }

        /// <summary>A domain by its DNS or NetBIOS name, or by its domain controller's name or address.</summary>
        public static DirectoryDomain FindDomain(string name)
        {
            foreach (DirectoryDomain d in Domains)
            {
                if (string.Equals(d.Name, name, StringComparison.OrdinalIgnoreCase) || string.Equals(d.NetBios, name, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(d.DcName, name, StringComparison.OrdinalIgnoreCase) || d.Address == name)
                {
                    return d;
                }
            }
            return null;
        }

        /// <summary>An account named "DOMAIN\name", "name@upn" or plain "name" (in the given domain).</summary>
        public static DirectoryObject FindAccount(string name, DirectoryDomain inDomain)
        {
            int slash = name.IndexOf('\\');
            if (slash >= 0)
            {
                inDomain = FindDomain(name.Substring(0, slash));
                name = name.Substring(slash + 1);
            }
            foreach (DirectoryDomain d in Domains)
            {
                foreach (DirectoryObject o in d.Objects)
                {
                    if (!o.IsGroup && ((d == inDomain && string.Equals(o.Account, name, StringComparison.OrdinalIgnoreCase))
                        || (slash < 0 && o.Properties["userprincipalname"].Count > 0 && string.Equals((string)o.Properties["userprincipalname"][0], name, StringComparison.OrdinalIgnoreCase))))
                    {
                        return o;
                    }
                }
            }
            return null;
        }

        /// <summary>LookupAccountSid as the stand-in of advapi32 hands it on: the account and its domain's NetBIOS name.</summary>
        private static int LookupSid(IntPtr sid, IntPtr name, ref int cchName, IntPtr domain, ref int cchDomain, ref int use)
        {
            byte[] binary = new byte[8 + 4 * Marshal.ReadByte(sid, 1)];
            Marshal.Copy(sid, binary, 0, binary.Length);
            string text = new SecurityIdentifier(binary, 0).Value;
            foreach (DirectoryDomain d in Domains)
            {
                foreach (DirectoryObject o in d.Objects)
                {
                    if (o.Sid == text)
                    {
                        if (o.Account.Length >= cchName || d.NetBios.Length >= cchDomain)
                        {
                            cchName = o.Account.Length + 1;
                            cchDomain = d.NetBios.Length + 1;
                            return -122;
                        }
                        Marshal.Copy((o.Account + "\0").ToCharArray(), 0, name, o.Account.Length + 1);
                        Marshal.Copy((d.NetBios + "\0").ToCharArray(), 0, domain, d.NetBios.Length + 1);
                        cchName = o.Account.Length;
                        cchDomain = d.NetBios.Length;
                        use = o.IsGroup ? 2 : 1;
                        return 1;
                    }
                }
            }
            return -1332;
        }

        private static void Load()
        {
            if (sDomains != null)
            {
                return;
            }
            sDomains = new List<DirectoryDomain>();
            try
            {
                sLookup = LookupSid;
                SetAccountLookup(sLookup);
            }
            catch (DllNotFoundException)
            {
                // A program that does not look up accounts by SID runs without advapi32's stand-in.
            }
            if (string.IsNullOrEmpty(FilePath) || !IO.File.Exists(FilePath))
            {
                return;
            }
            XmlDocument doc = new XmlDocument();
            doc.Load(FilePath);
            sComputerDomain = doc.DocumentElement.GetAttribute("computerDomain");
            foreach (XmlElement e in doc.DocumentElement.SelectNodes("Domain"))
            {
                DirectoryDomain d = new DirectoryDomain
                {
                    Name = e.GetAttribute("name"),
                    NetBios = e.GetAttribute("netbios"),
                    Forest = e.HasAttribute("forest") ? e.GetAttribute("forest") : e.GetAttribute("name"),
                    DcName = e.GetAttribute("dc"),
                    Address = e.HasAttribute("address") ? e.GetAttribute("address") : "127.0.0.1",
                };
                foreach (XmlElement t in e.SelectNodes("Trust"))
                {
                    d.Trusts.Add(new KeyValuePair<string, string>(t.GetAttribute("target"), t.GetAttribute("direction")));
                }
                foreach (XmlElement o in e.SelectNodes("User|Group"))
                {
                    d.Objects.Add(Read(d, o));
                }
                sDomains.Add(d);
            }
            // Members are named by account; the group's member property holds their distinguished names.
            foreach (DirectoryDomain d in sDomains)
            {
                foreach (DirectoryObject o in d.Objects)
                {
                    ArrayList member = new ArrayList();
                    foreach (string account in o.Members)
                    {
                        DirectoryObject m = d.Objects.Find(x => string.Equals(x.Account, account, StringComparison.OrdinalIgnoreCase));
                        if (m != null)
                        {
                            member.Add(m.DistinguishedName);
                        }
                    }
                    o.Properties["member"] = member;
                    o.Properties["distinguishedName"] = new ArrayList { o.DistinguishedName };
                }
            }
        }

        private static DirectoryObject Read(DirectoryDomain d, XmlElement e)
        {
            DirectoryObject o = new DirectoryObject { Domain = d, Account = e.GetAttribute("account"), Password = e.GetAttribute("password"), IsGroup = e.Name == "Group" };
            Set(o, "samaccountname", o.Account);
            Set(o, "cn", e.HasAttribute("cn") ? e.GetAttribute("cn") : o.Account);
            Set(o, "displayName", e.HasAttribute("displayName") ? e.GetAttribute("displayName") : null);
            Set(o, "mail", e.HasAttribute("mail") ? e.GetAttribute("mail") : null);
            Set(o, "userprincipalname", e.HasAttribute("upn") ? e.GetAttribute("upn") : null);
            Set(o, "objectCategory", o.IsGroup ? "group" : "person");
            o.Properties["objectClass"] = o.IsGroup ? new ArrayList { "top", "group" } : new ArrayList { "top", "person", "organizationalPerson", "user" };
            if (e.HasAttribute("groupType"))
            {
                o.Properties["groupType"] = new ArrayList { int.Parse(e.GetAttribute("groupType"), Globalization.CultureInfo.InvariantCulture) };
            }
            SecurityIdentifier sid = new SecurityIdentifier(e.GetAttribute("sid"));
            o.Sid = sid.Value;
            byte[] binary = new byte[sid.BinaryLength];
            sid.GetBinaryForm(binary, 0);
            o.Properties["objectsid"] = new ArrayList { binary };
            foreach (XmlElement m in e.SelectNodes("Member"))
            {
                o.Members.Add(m.GetAttribute("account"));
            }
            return o;
        }

        private static void Set(DirectoryObject o, string property, string value)
        {
            o.Properties[property] = value == null ? new ArrayList() : new ArrayList { value };
        }
    }
}
