/*
 * Deploy manager request kinds numbered from 0 in order, so FEWBrowse is 0, StartFEWReplication 3
 * and Test 12.
 */
namespace Ralmeno.Service.DeployManager
{
	public enum RequestMessageType
	{
		FEWBrowse = 0,
		FarmSolutionsBrowse,
		SolutionFilesBrowse,
		StartFEWReplication,
		PauseFEWReplication,
		ResumeFEWReplication,
		StartFEWSecondary,
		PauseFEWSecondary,
		ResumeFEWSecondary,
		StartFEWRollback,
		SolutionControl,
		SolutionSecondary,
		Test
	}
}
