/*
 * Three failure kinds for setting a network share, valued 0, 1 and 2 in order.
 */
namespace Ralmeno.DeploymentManager
{
    public enum SetNetShareError
    {
        LogonFailed,
        CheckPathFailed,
        Timeout
    }
}
