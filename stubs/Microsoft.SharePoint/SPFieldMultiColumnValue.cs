// Stand-in for Microsoft.SharePoint.SPFieldMultiColumnValue: the parts of a multi-column value, stored
// as one string ";#a;#b;#".
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.SharePoint
{
    public class SPFieldMultiColumnValue
    {
        private readonly List<string> mValues;

        public SPFieldMultiColumnValue(string fieldValue)
        {
            mValues = (fieldValue ?? "").Split(new[] { ";#" }, System.StringSplitOptions.None).ToList();
            if (mValues.Count > 1)
                mValues = mValues.Skip(1).Take(mValues.Count - 2).ToList();
        }

        public int Count
        {
            get { return mValues.Count; }
        }

        public string this[int index]
        {
            get { return mValues[index]; }
        }

        public override string ToString()
        {
            return ";#" + string.Join(";#", mValues) + ";#";
        }
    }
}
