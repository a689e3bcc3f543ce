// Stand-in for System.DirectoryServices.PropertyValueCollection: the values of one property.
using System.Collections;

namespace System.DirectoryServices
{
    public class PropertyValueCollection : IEnumerable
    {
        private readonly ArrayList values;

        internal PropertyValueCollection(ArrayList values)
        {
            this.values = values;
        }

        /// <summary>Null when empty, the value when single, an array when several; setting replaces all.</summary>
        public object Value
        {
            get
            {
                if (values.Count == 0)
                {
                    return null;
                }
                return values.Count == 1 ? values[0] : values.ToArray();
            }
            set
            {
                values.Clear();
                if (value != null)
                {
                    values.Add(value);
                }
            }
        }

        public int Count { get { return values.Count; } }

        public object this[int index] { get { return values[index]; } }

        public int Add(object value)
        {
            return values.Add(value);
        }

        public void Remove(object value)
        {
            values.Remove(value);
        }

        public IEnumerator GetEnumerator()
        {
            return values.GetEnumerator();
        }
    }
}
