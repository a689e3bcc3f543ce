/*
 * Holds one shared static log handle and four log severity levels.
 */
using Ralmeno.Common;
#pragma warning disable 219
namespace Ralmeno.AgentMigratorDirect2007
{
	public class AveLog
	{
		static public EvtaBex mLog;
	}
	
    public enum AveLogLevel
	{
		Error,
		Warn,
		Info,
		Debug
	}
}
