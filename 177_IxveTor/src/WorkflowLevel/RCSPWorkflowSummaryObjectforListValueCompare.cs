/*
 * Orders workflow summaries for lists by the sum of their completed and in-progress counts,
 * ascending or descending according to the flag given to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace IxveTor.WorkflowLevel
{
    /// <summary>
    /// Method: Compare Object of WorkflowSummaryObjectforList.
    /// </summary>
    public class RCSPWorkflowSummaryObjectforListValueCompare : IComparer<RCSPWorkflowSummaryObjectforList>
    {
        #region Private Property

        private bool sortType;

        #endregion

        #region Constructor

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RCSPWorkflowSummaryObjectforListValueCompare(bool isAsc)
        {
            this.sortType = isAsc;
        }
        #endregion

        #region Public Property
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Compare(RCSPWorkflowSummaryObjectforList other, RCSPWorkflowSummaryObjectforList another)
        {
            int c1 = 0;
            int c2 = 0;

            // Example: 3 completed plus 2 in progress gives 5, against 4 plus 0 giving 4;
            // ascending returns a positive value so the first item sorts after, and descending
            // swaps the operands so it sorts first.
            c1 = other.CompletedCount + other.ProgressCount;
            c2 = another.CompletedCount + another.ProgressCount;

            if (this.sortType)
            {
                return c1.CompareTo(c2);
            }
            else
            {
                return c2.CompareTo(c1);
            }
        }
        #endregion
    }
}
