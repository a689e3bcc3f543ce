using System.Collections;
using System.Collections.Generic;
using System.Web.Script.Serialization;

namespace AveJSAnalyzer
{
    /// <summary>
    /// Reads and writes the JSON of the web parts' client callbacks: an object becomes a
    /// Dictionary&lt;string, object&gt;, an array a JavaScriptArray.
    /// </summary>
    public static class JavaScriptConvert
    {
        public static object DeserializeObject(string value)
        {
            return Wrap(new JavaScriptSerializer().DeserializeObject(value));
        }

        public static string SerializeObject(object value)
        {
            return new JavaScriptSerializer().Serialize(value);
        }

        private static object Wrap(object value)
        {
            IDictionary<string, object> map = value as IDictionary<string, object>;
            if (map != null)
            {
                Dictionary<string, object> result = new Dictionary<string, object>();
                foreach (KeyValuePair<string, object> pair in map)
                {
                    result[pair.Key] = Wrap(pair.Value);
                }
                return result;
            }
            if (value is object[] || value is ArrayList)
            {
                JavaScriptArray array = new JavaScriptArray();
                foreach (object item in (IEnumerable)value)
                {
                    array.Add(Wrap(item));
                }
                return array;
            }
            return value;
        }
    }
}
