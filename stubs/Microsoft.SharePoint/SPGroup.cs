// Stand-in for Microsoft.SharePoint.SPGroup and SPGroupCollection: a group of a site collection (a Group
// element of a Site, its members listed by user id).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.SharePoint
{
    public class SPGroup : SPPrincipal
    {
        internal string name;
        internal string description;
        internal SPSite site;
        internal readonly List<int> members = new List<int>();

        public string Name
        {
            get { return name; }
        }

        public string Description
        {
            get { return description; }
        }

        public SPUserCollection Users
        {
            get { return new SPUserCollection(() => site.users.Where(u => members.Contains(u.id)), u => members.Remove(u.id)); }
        }

        public void RemoveUser(SPUser user)
        {
            members.Remove(user.id);
            SPStandIn.Save();
        }

        internal static SPGroup Load(XElement e, SPSite site)
        {
            SPGroup group = new SPGroup { id = int.Parse(SPStandIn.Str(e, "id")), name = SPStandIn.Str(e, "name", ""),
                description = SPStandIn.Str(e, "description", ""), site = site };
            group.members.AddRange(SPStandIn.Str(e, "members", "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse));
            return group;
        }

        internal XElement Write()
        {
            return new XElement("Group", new XAttribute("id", id), new XAttribute("name", name), new XAttribute("description", description),
                new XAttribute("members", string.Join(",", members)));
        }
    }

    public class SPGroupCollection : SPBaseCollection<SPGroup>
    {
        private readonly SPSite mSite;

        internal SPGroupCollection(SPSite site, Func<IEnumerable<SPGroup>> source) : base(source)
        {
            mSite = site;
        }

        public SPGroup this[string name]
        {
            get
            {
                SPGroup group = Source().FirstOrDefault(g => string.Equals(g.name, name, StringComparison.OrdinalIgnoreCase));
                if (group == null)
                    throw new ArgumentException("Group cannot be found.");
                return group;
            }
        }

        public SPGroup GetByID(int id)
        {
            SPGroup group = Source().FirstOrDefault(g => g.id == id);
            if (group == null)
                throw new ArgumentException("Group cannot be found.");
            return group;
        }

        public void RemoveByID(int id)
        {
            mSite.groups.Remove(GetByID(id));
            SPStandIn.Save();
        }
    }
}
