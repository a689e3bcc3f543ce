/*
 * Groups four string constants for conflict handling: overwrite, skip, append, and no conflicts.
 */
namespace Ralmeno.AgentSiteLevelDeployManager
{
	internal struct RestoreAction
	{
		public const string CONFLICTS_OVER_WRITE = "Overwrite";

		public const string CONFLICTS_SKIP = "Skip";

		public const string CONFLICTS_APPEND = "Append";

		public const string NO_CONFLICTS = "No conflicts";
	}
}
