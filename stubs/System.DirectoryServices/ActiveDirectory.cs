// Stand-in for System.DirectoryServices.ActiveDirectory: domains, their forest, domain controller and
// trusts, as the directory file of the stand-in (Directory.cs) holds them. Called members only.
using System.Collections;

namespace System.DirectoryServices.ActiveDirectory
{
    public enum DirectoryContextType
    {
        Domain = 0,
    }

    public enum TrustDirection
    {
        Inbound = 1,
        Outbound = 2,
        Bidirectional = 3,
    }

    public class DirectoryContext
    {
        internal readonly string Name;

        public DirectoryContext(DirectoryContextType contextType, string name)
        {
            Name = name;
        }
    }

    public class ActiveDirectoryObjectNotFoundException : Exception
    {
        public ActiveDirectoryObjectNotFoundException(string message) : base(message)
        {
        }
    }

    public class DomainController
    {
        internal DomainController(DirectoryDomain domain)
        {
            Name = domain.DcName;
            IPAddress = domain.Address;
        }

        public string Name { get; private set; }

        public string IPAddress { get; private set; }
    }

    public class TrustRelationshipInformation
    {
        internal TrustRelationshipInformation(string target, string direction)
        {
            TargetName = target;
            TrustDirection = (TrustDirection)Enum.Parse(typeof(TrustDirection), direction, true);
        }

        public string TargetName { get; private set; }

        public TrustDirection TrustDirection { get; private set; }
    }

    public class TrustRelationshipInformationCollection : ReadOnlyCollectionBase
    {
        internal TrustRelationshipInformationCollection(DirectoryDomain domain)
        {
            if (domain != null)
            {
                foreach (var t in domain.Trusts)
                {
                    InnerList.Add(new TrustRelationshipInformation(t.Key, t.Value));
                }
            }
        }
    }

    public class DomainCollection : ReadOnlyCollectionBase
    {
        internal DomainCollection(string forest)
        {
            foreach (DirectoryDomain d in Directory.Domains)
            {
                if (string.Equals(d.Forest, forest, StringComparison.OrdinalIgnoreCase))
                {
                    InnerList.Add(new Domain(d));
                }
            }
        }
    }

    public class Domain
    {
        private readonly DirectoryDomain domain;

        internal Domain(DirectoryDomain domain)
        {
            this.domain = domain;
        }

        /// <summary>The domain named by its DNS or NetBIOS name; one the directory lacks cannot be contacted.</summary>
        public static Domain GetDomain(DirectoryContext context)
        {
            DirectoryDomain d = Directory.FindDomain(context.Name);
            if (d == null || string.IsNullOrEmpty(context.Name))
            {
                throw new ActiveDirectoryObjectNotFoundException("The specified domain does not exist or cannot be contacted.");
            }
            return new Domain(d);
        }

        /// <summary>The domain this computer belongs to: the directory's computerDomain.</summary>
        public static Domain GetComputerDomain()
        {
            DirectoryDomain d = string.IsNullOrEmpty(Directory.ComputerDomain) ? null : Directory.FindDomain(Directory.ComputerDomain);
            if (d == null)
            {
                throw new ActiveDirectoryObjectNotFoundException("Current security context is not associated with an Active Directory domain or forest.");
            }
            return new Domain(d);
        }

        public string Name { get { return domain.Name; } }

        public Forest Forest { get { return new Forest(domain.Forest); } }

        public DomainController PdcRoleOwner { get { return new DomainController(domain); } }

        public TrustRelationshipInformationCollection GetAllTrustRelationships()
        {
            return new TrustRelationshipInformationCollection(domain);
        }
    }

    public class Forest
    {
        internal Forest(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public DomainCollection Domains { get { return new DomainCollection(Name); } }

        /// <summary>The forest's trusts: those of its root domain.</summary>
        public TrustRelationshipInformationCollection GetAllTrustRelationships()
        {
            return new TrustRelationshipInformationCollection(Directory.Domains.Find(d => string.Equals(d.Name, Name, StringComparison.OrdinalIgnoreCase)));
        }
    }
}
