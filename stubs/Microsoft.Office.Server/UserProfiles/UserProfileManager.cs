// Stand-in for Microsoft.Office.Server.UserProfiles (UserProfileManager, UserProfile, its value
// collections, the profile property definitions and Privacy): the user profile store of a shared
// services provider, kept in the provider's element of the SSP file (see ServerStandIn):
// <ProfileProperty name= displayName= type= length= privacy= isAlias= isUserEditable= isVisibleOnEditor=
// isVisibleOnViewer= /> and <UserProfile account=><Value property=>text</Value></UserProfile>.
// Each Commit and CreateUserProfile writes the file back. Called members only.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.Office.Server.UserProfiles
{
    public enum Privacy
    {
        Public = 1,
        Private = 16
    }

    public class UserProfileManager
    {
        private readonly XElement mProvider;

        public UserProfileManager(ServerContext context)
        {
            mProvider = context.SharedResourceProvider.element;
        }

        public PropertyCollection Properties
        {
            get { return new PropertyCollection(mProvider); }
        }

        public bool UserExists(string accountName)
        {
            return Find(accountName) != null;
        }

        public UserProfile CreateUserProfile(string accountName)
        {
            if (UserExists(accountName))
                throw new InvalidOperationException("A user profile for " + accountName + " already exists.");
            XElement element = new XElement("UserProfile", new XAttribute("account", accountName));
            mProvider.Add(element);
            ServerStandIn.Save();
            return new UserProfile(this, element);
        }

        public UserProfile GetUserProfile(string accountName)
        {
            XElement element = Find(accountName);
            if (element == null)
                throw new ArgumentException("No user profile for " + accountName + " exists.");
            return new UserProfile(this, element);
        }

        private XElement Find(string accountName)
        {
            return mProvider.Elements("UserProfile").FirstOrDefault(u =>
                string.Equals((string)u.Attribute("account"), accountName, StringComparison.OrdinalIgnoreCase));
        }
    }

    public class UserProfile
    {
        private readonly UserProfileManager mManager;
        private readonly XElement mElement;
        private readonly Dictionary<string, UserProfileValueCollection> mValues = new Dictionary<string, UserProfileValueCollection>(StringComparer.OrdinalIgnoreCase);

        internal UserProfile(UserProfileManager manager, XElement element)
        {
            mManager = manager;
            mElement = element;
        }

        public UserProfileValueCollection this[string strPropName]
        {
            get
            {
                UserProfileValueCollection values;
                if (!mValues.TryGetValue(strPropName, out values))
                {
                    Property property = mManager.Properties.GetPropertyByName(strPropName);
                    if (property == null)
                        throw new ArgumentException("The property " + strPropName + " does not exist.");
                    values = new UserProfileValueCollection(property, ValuesOf(strPropName).Select(v => (object)v.Value));
                    mValues[strPropName] = values;
                }
                return values;
            }
        }

        /// <summary>The profile's Value elements of the property.</summary>
        private IEnumerable<XElement> ValuesOf(string property)
        {
            return mElement.Elements("Value").Where(v => string.Equals((string)v.Attribute("property"), property, StringComparison.OrdinalIgnoreCase));
        }

        public void Commit()
        {
            foreach (KeyValuePair<string, UserProfileValueCollection> pair in mValues)
            {
                ValuesOf(pair.Key).Remove();
                mElement.Add(pair.Value.Select(v => new XElement("Value", new XAttribute("property", pair.Key), Convert.ToString(v))));
            }
            ServerStandIn.Save();
        }
    }

    public class UserProfileValueCollection : List<object>
    {
        private readonly Property mProperty;

        internal UserProfileValueCollection(Property property, IEnumerable<object> values) : base(values)
        {
            mProperty = property;
        }

        public Property Property
        {
            get { return mProperty; }
        }

        /// <summary>The first value; setting it leaves that one value.</summary>
        public object Value
        {
            get { return Count == 0 ? null : this[0]; }
            set
            {
                Clear();
                if (value != null)
                    Add(value);
            }
        }
    }

    public class PropertyCollection
    {
        private readonly XElement mProvider;

        internal PropertyCollection(XElement provider)
        {
            mProvider = provider;
        }

        public Property GetPropertyByName(string name)
        {
            XElement element = mProvider.Elements("ProfileProperty").FirstOrDefault(p =>
                string.Equals((string)p.Attribute("name"), name, StringComparison.OrdinalIgnoreCase));
            return element == null ? null : new Property(element);
        }

        public Property Create(bool bIsSection)
        {
            return new Property(null);
        }

        public void Add(Property property)
        {
            if (string.IsNullOrEmpty(property.Name) || GetPropertyByName(property.Name) != null)
                throw new ArgumentException("The property name is empty or already in use.");
            property.element = new XElement("ProfileProperty");
            mProvider.Add(property.element);
            property.Commit();
        }
    }

    public class Property
    {
        internal XElement element;

        internal Property(XElement element)
        {
            this.element = element;
            if (element == null)
                return;
            Name = (string)element.Attribute("name");
            DisplayName = (string)element.Attribute("displayName");
            Type = (string)element.Attribute("type");
            Length = (int?)element.Attribute("length") ?? 0;
            DefaultPrivacy = element.Attribute("privacy") == null ? Privacy.Public : (Privacy)Enum.Parse(typeof(Privacy), (string)element.Attribute("privacy"));
            IsAlias = (bool?)element.Attribute("isAlias") ?? false;
            IsUserEditable = (bool?)element.Attribute("isUserEditable") ?? false;
            IsVisibleOnEditor = (bool?)element.Attribute("isVisibleOnEditor") ?? false;
            IsVisibleOnViewer = (bool?)element.Attribute("isVisibleOnViewer") ?? false;
        }

        public string Name { get; set; }

        public string DisplayName { get; set; }

        public string Type { get; set; }

        public int Length { get; set; }

        public Privacy DefaultPrivacy { get; set; }

        public bool IsAlias { get; set; }

        public bool IsUserEditable { get; set; }

        public bool IsVisibleOnEditor { get; set; }

        public bool IsVisibleOnViewer { get; set; }

        public void Commit()
        {
            if (element == null)
                throw new InvalidOperationException("The property " + Name + " is not in the profile store.");
            element.ReplaceAttributes(new XAttribute("name", Name), new XAttribute("displayName", DisplayName ?? ""),
                new XAttribute("type", Type ?? "string"), new XAttribute("length", Length), new XAttribute("privacy", DefaultPrivacy),
                new XAttribute("isAlias", IsAlias), new XAttribute("isUserEditable", IsUserEditable),
                new XAttribute("isVisibleOnEditor", IsVisibleOnEditor), new XAttribute("isVisibleOnViewer", IsVisibleOnViewer));
            ServerStandIn.Save();
        }
    }
}
