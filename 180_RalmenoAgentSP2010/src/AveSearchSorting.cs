using Microsoft.SharePoint;

using Ralmeno.Common;
using Ralmeno.DBUtil;

namespace Ralmeno.AgentSP2010
{
    /// <summary>
    /// AveSearchSorting is used to take sorting.
    /// </summary>
    class AveSearchSorting
    {
        /// <summary>
        /// No field has an initializer, so strings start null and the ints start at 0.
        /// </summary>
        private string mPath;

        private string mSortColumn;

        private string mSortType;

        private int mPage;

        private int mPerPage;
    }
}
