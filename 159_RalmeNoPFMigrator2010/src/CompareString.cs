/*
 * Orders strings longest first by length alone; for example, "abc" against "xyz" returns 0, so
 * equal-length strings count as equal.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace RalmeNo.PFMigrator2010
{
	[Ralmeno.Common.AveVersionAttribute("$Revision: 109970 $")]
	public class CompareString : IComparer<string>
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int Compare(string x, string y)
		{
			if (x.Length < y.Length)
				return 1;
			if (x.Length == y.Length)
				return 0;
			return -1;
		}
	}
}
