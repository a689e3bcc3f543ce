/*
 * Two sort orders. HoldItemComparer sorts hold items in descending order by site, then web, then
 * list, then folder. SearchItemComparer sorts search items in ascending order by site URL. Both
 * place null items after non-null ones.
 */
using System;
using System.Collections.Generic;

namespace Ralmeno.AgentSP2010
{
    class HoldItemComparer : IComparer<AveHoldItem>
    {
        #region IComparer<AveHoldItem> Members

        /// <summary>
        /// Each string comparison is written as y against x, which reverses the order: site "b"
        /// sorts before site "a". When sites tie, the web decides, then the list, then the folder.
        /// On y, the string being compared must not be null, or CompareTo throws.
        /// </summary>
        int IComparer<AveHoldItem>.Compare(AveHoldItem x, AveHoldItem y)
        {
            if (x == null)
            {
                if (y == null)
                {
                    return 0;
                }

                return 1;
            }
            else
            {
                if (y == null)
                {
                    return -1;
                }
                
                int result = y.site.CompareTo(x.site);
                if (result == 0)
                {
                    if (y.web.CompareTo(x.web) == 0)
                    {
                        if (y.list.CompareTo(x.list) == 0)
                        {
                            return y.folder.CompareTo(x.folder);
                        }

                        return y.list.CompareTo(x.list);
                    }

                    return y.web.CompareTo(x.web);
                }
                else
                {
                    return result;
                }
            }
        }

        #endregion
    }

    class SearchItemComparer : IComparer<AveSearchItem>
    {
        #region IComparer<AveSearchItem> Members

        /// <summary>
        /// Uses String.CompareTo on mSiteURL, so "/sites/a" sorts before "/sites/b". x.mSiteURL
        /// must not be null.
        /// </summary>
        int IComparer<AveSearchItem>.Compare(AveSearchItem x, AveSearchItem y)
        {
            if (x == null)
            {
                if (y == null)
                {
                    return 0;
                }

                return 1;
            }
            else
            {
                if (y == null)
                {
                    return -1;
                }

                return x.mSiteURL.CompareTo(y.mSiteURL);
            }
        }

        #endregion
    }
}
