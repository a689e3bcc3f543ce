using Ralmeno.Common;

namespace RalmeNo.PFMigrator2010
{
    /// <summary>
    /// Macro info in Macro dictionary
    /// Target field which is the property of item on SharePoint.  Name which is the function name of the Macro.
    /// </summary>
    [AveVersionAttribute("$Revision: 103701 $")]
    public class ProString
    {
        /// <summary>
        /// indicate the field which the property mapped to
        /// </summary>
        public string targetField;
        /// <summary>
        /// indicate the macro function to be applied when transfer the property
        /// </summary>
        public string name;
        /// <summary>
        /// indicate the source property of the macro
        /// </summary>
        public string targetType;
    }
}
