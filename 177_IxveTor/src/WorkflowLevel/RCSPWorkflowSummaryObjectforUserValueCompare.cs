/*
 * Orders workflow summaries for users by the sum of their completed and in-progress counts,
 * ascending when the constructor flag is true and descending otherwise.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace IxveTor.WorkflowLevel
{
    /// <summary>
    /// Method: Compare Object of WorkflowSummaryObjectforUser.
    /// </summary>
    public class RCSPWorkflowSummaryObjectforUserValueCompare : IComparer<RCSPWorkflowSummaryObjectforUser>
    {
        #region Private Property

        private bool sortType;

        #endregion  

        #region Constructor

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RCSPWorkflowSummaryObjectforUserValueCompare(bool isAsc)
        {
            this.sortType = isAsc;
        }
        #endregion

        #region Public Property

        /// <summary>
        /// Method: Customized comparing object
        /// </summary>
        /// <param name="other">Object1</param>
        /// <param name="another">Object2</param>
        /// <returns>Bigger/equal/smaller than 0</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Compare(RCSPWorkflowSummaryObjectforUser other, RCSPWorkflowSummaryObjectforUser another)
        {
            int c1 = 0;
            int c2 = 0;

            // Both arguments are dereferenced, so a null element throws NullReferenceException;
            // equal sums such as 2+3 and 5+0 return 0, so this comparer does not separate them.
            c1 = other.CompletedCount + other.ProgressCount;
            c2 = another.CompletedCount + another.ProgressCount;

            if (this.sortType)
            {
                return c1.CompareTo(c2);
            }
            else
            {
                // Swapping the operands reverses the order: with sums 5 and 4 this returns a
                // negative value, so the item with 5 comes first.
                return c2.CompareTo(c1);
            }
        }
        #endregion
    }
}
