/*
 * Holds the fixed exception message text for a name that is already in use.
 */
namespace Ralmeno.AgentSP2007
{
	public class ExceptionMsg
	{
		public const string AlreadyInUse = "The specified name is already in use";
	}
}
