using System.Collections;
using System.Collections.Generic;
using Ralmeno.Common;

namespace RalmeNo.PFMigrator2010
{
    /// <summary>
    /// Property for macro and constant.
    /// </summary>
    [AveVersionAttribute("$Revision: 103701 $")]
    public class ItemProperty
    {
        /// <summary>
        /// PropertyName
        /// </summary>
        public string mPropertyName;
        /// <summary>
        /// Constant or Macro
        /// </summary>
        public string mTargetType;
        /// <summary>
        /// TargetList
        /// </summary>
        public string mTargetList;

        /// <summary>
        /// For Constant
        /// PropertyFieldName  PropertyValue
        /// </summary>
        public Hashtable mPropertyCollection;

        /// <summary>
        /// For Macro
        /// </summary>
        public List<ProString> mMacroCollection;
    }
}
