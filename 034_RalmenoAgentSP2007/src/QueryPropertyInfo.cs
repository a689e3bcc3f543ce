/*
 * Describes one property condition: name, value type, value, operator, connection, managed
 * property name and SSP name.
 */
using System;

namespace Ralmeno.AgentSP2007
{
    public class QueryPropertyInfo
    {
        public String PropertyName;
        /// <summary>
        /// The field shares its type's name; C# resolves PropertyType here to the enum.
        /// </summary>
        public PropertyType PropertyType;
        public String PropertyValue;
        public String PropertyOperation;
        public String Connection;
        public String ManagePropertyName;
        public String SSPName;
    }
}
