// Stand-in for Microsoft.SharePoint.SPFieldUserValue: the value of a user column, "id;#name"; User is
// the site user of that id, null when the id is a group's.
using System.Linq;

namespace Microsoft.SharePoint
{
    public class SPFieldUserValue
    {
        private readonly int mLookupId;
        private readonly SPUser mUser;

        public SPFieldUserValue(SPWeb web, string fieldValue)
        {
            int separator = fieldValue.IndexOf(";#");
            int.TryParse(separator < 0 ? fieldValue : fieldValue.Substring(0, separator), out mLookupId);
            mUser = web.SiteUsers.FirstOrDefault(u => u.ID == mLookupId);
        }

        public int LookupId
        {
            get { return mLookupId; }
        }

        public SPUser User
        {
            get { return mUser; }
        }
    }
}
