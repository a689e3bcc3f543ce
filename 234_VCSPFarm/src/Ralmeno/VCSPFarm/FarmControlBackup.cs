using Microsoft.Win32;
using Ralmeno.Common;

namespace Ralmeno.VCSPFarm
{	
	/// <summary>
	/// Summary description for FarmControlBackup.
	/// </summary>
	public class FarmControlBackup
	{
		/// <summary>
		/// Static, so every instance in the process shares one logger.
		/// </summary>
		public static EvtaBex mLog;

	}
}
