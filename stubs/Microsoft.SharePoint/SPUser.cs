// Stand-in for Microsoft.SharePoint.SPUser and SPUserCollection: a user of a site collection (a User
// element of a Site); the collection is either the site's users or a group's members.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.SharePoint
{
    public class SPUser : SPPrincipal
    {
        internal string loginName;
        internal bool isSiteAdmin;

        public SPUserToken UserToken
        {
            get { return new SPUserToken(loginName); }
        }

        public string LoginName
        {
            get { return loginName; }
        }

        internal string name;
        internal SPSite site;

        public string Name
        {
            get { return name ?? loginName; }
        }

        /// <summary>The site's groups that have the user as a member.</summary>
        public SPGroupCollection Groups
        {
            get { return new SPGroupCollection(site, () => site.groups.Where(g => g.members.Contains(id))); }
        }

        public bool IsSiteAdmin
        {
            get { return isSiteAdmin; }
            set { isSiteAdmin = value; }
        }

        public void Update()
        {
            SPStandIn.Save();
        }

        internal XElement Write()
        {
            return new XElement("User", new XAttribute("id", id), new XAttribute("login", loginName), new XAttribute("siteAdmin", isSiteAdmin), SPStandIn.At("name", name));
        }
    }

    public class SPUserCollection : SPBaseCollection<SPUser>
    {
        private readonly Action<SPUser> mRemove;

        internal SPUserCollection(Func<IEnumerable<SPUser>> source, Action<SPUser> remove) : base(source)
        {
            mRemove = remove;
        }

        public SPUser GetByID(int id)
        {
            SPUser user = Source().FirstOrDefault(u => u.id == id);
            if (user == null)
                throw new ArgumentException("User cannot be found.");
            return user;
        }

        public void RemoveByID(int id)
        {
            mRemove(GetByID(id));
            SPStandIn.Save();
        }
    }

    /// <summary>The token of a user that a site collection can be opened as.</summary>
    public class SPUserToken
    {
        internal SPUserToken(string loginName)
        {
            LoginName = loginName;
        }

        internal string LoginName { get; private set; }
    }
}
