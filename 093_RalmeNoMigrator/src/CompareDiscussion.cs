using System.Collections.Generic;
using Ralmeno.Common;
using RalmeNo.Migrator;
using Microsoft.SharePoint;
using System.Security.Cryptography;

namespace RalmeNo.Migrator
{
    /// <summary>
    /// Compare the DiscussionItem instance.
    /// </summary>
    [AveVersion("$Revision: 111829 $")]
    public class CompareDiscussion : IComparer<ExchangeItem>
    {
        #region IComparer<ExchangeItem> Members

        /// <summary>
        /// Compares two DiscussionItem instances.
        /// </summary>
        /// <param name="x">The first instance.</param>
        /// <param name="y">The second instance.</param>
        /// <returns>The comparison result.</returns>
        public int Compare(ExchangeItem x, ExchangeItem y)
        {
            ExchangeItem x1 = x as ExchangeItem;
            ExchangeItem y1 = y as ExchangeItem;
            // Orders only by ThreadIndex length, shorter first. Equal lengths return 0, so
            // List.Sort leaves those items in no set order. A null argument throws.
            if (x1.ThreadIndex.Length > y1.ThreadIndex.Length)
            {
                return 1;
            }
            else if (x1.ThreadIndex.Length == y1.ThreadIndex.Length)
            {
                return 0;
            }
            else
            {
                return -1;
            }
        }

        #endregion
    }
}
