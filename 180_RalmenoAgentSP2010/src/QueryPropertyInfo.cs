/*
 * Holds one property condition for a search: property and managed property names, a PropertyType,
 * the value and operation as strings, a connection string and an SSP name.
 */
namespace Ralmeno.AgentSP2010
{
    public class QueryPropertyInfo
    {
        public string PropertyName;
        /// <summary>
        /// Defaults to Numeric, the first enum member, when not set.
        /// </summary>
        public PropertyType PropertyType;
        public string PropertyValue;
        public string PropertyOperation;
        public string Connection;
        public string ManagePropertyName;
        public string SSPName;
    }
}
