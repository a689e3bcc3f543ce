using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace RalmeNo.PFMigrator2010
{
	[Ralmeno.Common.AveVersionAttribute("$Revision: 109970 $")]
	public class CompareString : IComparer<string>
	{
		/// <summary>
		/// Longer strings sort first and equal lengths tie, so "abc" sorts before "ab". Null input
		/// throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int Compare(string x, string y)
		{
			string xx = x;
			string yy = y;
			if (xx.Length < yy.Length)
				return 1;
			if (xx.Length == yy.Length)
				return 0;
			return -1;
		}
	}
}
