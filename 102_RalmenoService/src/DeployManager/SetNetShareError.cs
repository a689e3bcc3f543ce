/*
 * Failure kinds when setting a network share: logon, path check or timeout.
 */
namespace Ralmeno.Service.DeployManager
{
	public enum SetNetShareError
	{
		LogonFailed,
		CheckPathFailed,
		Timeout
	}
}
