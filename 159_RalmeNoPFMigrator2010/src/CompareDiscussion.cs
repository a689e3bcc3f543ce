/*
 * Compares Exchange items only by the length of their ThreadIndex, so an ascending sort puts
 * shorter indexes first.
 */
using System.Runtime.CompilerServices;

namespace RalmeNo.PFMigrator2010
{
	[Ralmeno.Common.AveVersionAttribute("$Revision: 115144 $")]
	public partial class CompareDiscussion
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int Compare(RalmeNo.PFMigrator2010.ExchangeItem x, RalmeNo.PFMigrator2010.ExchangeItem y)
		{
			// Two different indexes of the same length return 0, which leaves their relative order
			// to the sort algorithm.
			if (x.ThreadIndex.Length > y.ThreadIndex.Length)
				return 1;
			if (x.ThreadIndex.Length == y.ThreadIndex.Length)
				return 0;
			return -1;
		}
	}
}
