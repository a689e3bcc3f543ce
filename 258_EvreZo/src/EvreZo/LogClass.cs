/*
 * Declares a private static log path that nothing in the class reads.
 */
using Microsoft.SharePoint;

namespace EvreZo
{
	public class LogClass 
	{
		private static string mLogPath;
	}
}
