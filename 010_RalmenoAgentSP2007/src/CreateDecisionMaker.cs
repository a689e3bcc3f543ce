/*
 * Holds per-instance SharePoint state (a list, a Hashtable of items and one list item) and two
 * static fields shared by all code in the AppDomain: an instance of the class and a SqlCommand.
 */
#region Using

using System.Collections;
using System.Data.SqlClient;
using Ralmeno.Common;

using Microsoft.SharePoint;

#endregion

namespace Ralmeno.AgentSP2007
{
    public class CreateDecisionMaker
    {
        public SPListItem MilestoneItem
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(SPListItem);
            }
        }

        private SPList mNowList;

        /// <summary>
        /// A Hashtable lookup of an absent key returns null rather than throwing, and values come
        /// back as object, needing a cast.
        /// </summary>
        private Hashtable mListItems;

        private SPListItem mMilestoneItem;

        private static CreateDecisionMaker instance;

        /// <summary>
        /// Static, so every instance and caller works through this one command object.
        /// </summary>
        private static SqlCommand mSqlCommand;
    }
}
