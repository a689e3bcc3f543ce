/*
 * Unknown is -1, so Deploy to Delete take 0 to 3, unlike SolutionOperation's numbers.
 */
namespace Ralmeno.Service.DeployManager
{
	using Ralmeno.Common;

	public enum SolutionRequestType
	{
		Unknown = -1,
		Deploy,
		Add,
		Retract,
		Delete
	}
}
