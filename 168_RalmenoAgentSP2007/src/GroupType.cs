/*
 * Three group kinds, BuiltInGroup, ADGroup and CustomerGroup, numbered 0 to 2.
 */
namespace Ralmeno.AgentSP2007
{
	public enum GroupType{BuiltInGroup, ADGroup, CustomerGroup};
}
