using System;

namespace Ralmeno.AgentSP2010
{
    /// <summary>
    /// Specifies the type of managed properties. This information is used by the engine to combine or sort the results from several search applications.
    /// </summary>
    public enum PropertyType
    {
        /// <summary>
        /// Specifies a managed property of type integer.
        /// </summary>
        Numeric,
        /// <summary>
        /// Specifies a managed property of type string.
        /// </summary>
        Text,
        /// <summary>
        /// Specifies a managed property of type Boolean.
        /// </summary>
        Boolean,
        /// <summary>
        /// Specifies a managed property of type DateTime.
        /// </summary>
        DateTime,
        
    }
}
