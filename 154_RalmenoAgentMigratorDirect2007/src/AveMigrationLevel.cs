/*
 * Lists the two migration levels; Full is zero, the default value.
 */
namespace Ralmeno.AgentMigratorDirect2007
{
	public enum AveMigrationLevel
	{
		Full=	0,
		Incremental = 1
	}
}
