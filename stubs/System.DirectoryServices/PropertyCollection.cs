// Stand-in for System.DirectoryServices.PropertyCollection: an entry's properties by name.
using System.Collections;
using System.Collections.Generic;

namespace System.DirectoryServices
{
    public class PropertyCollection
    {
        internal readonly Dictionary<string, ArrayList> Values;

        internal PropertyCollection(Dictionary<string, ArrayList> values)
        {
            Values = values;
        }

        public bool Contains(string propertyName)
        {
            ArrayList list;
            return Values.TryGetValue(propertyName, out list) && list.Count > 0;
        }

        public PropertyValueCollection this[string propertyName]
        {
            get
            {
                ArrayList list;
                if (!Values.TryGetValue(propertyName, out list))
                {
                    list = new ArrayList();
                    Values[propertyName] = list;
                }
                return new PropertyValueCollection(list);
            }
        }
    }
}
