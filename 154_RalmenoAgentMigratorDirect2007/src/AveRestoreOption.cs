/*
 * Flags enum whose options combine bitwise, e.g. OverWrite | SecurityChecked is 9; NotOverWrite is
 * zero.
 */
using System;

namespace Ralmeno.AgentMigratorDirect2007
{
	[Flags]
	public enum AveRestoreOption
	{
		NotOverWrite = 0,
		OverWrite = 1,
		Append = 2,
		PropertyChecked=4,
		SecurityChecked = 8
	}
}
