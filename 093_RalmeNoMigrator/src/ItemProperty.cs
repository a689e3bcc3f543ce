/*
 * Maps one Exchange property to a target type and list, with a value hashtable and a ProString
 * macro list.
 */
using System.Collections;
using System.Collections.Generic;

namespace RalmeNo.Migrator
{
    [Ralmeno.Common.AveVersionAttribute("$Revision: 103701 $")]
    public class ItemProperty
    {
        public string mPropertyName;            //Exchange column internal name.
        public string mTargetType;
        public string mTargetList;
        public Hashtable mPropertyCollection;
        /// <summary>
        /// Starts empty rather than null, unlike mPropertyCollection.
        /// </summary>
        public List<ProString> mMacroCollection = new List<ProString>();
    }
}
