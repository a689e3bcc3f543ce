/*
 * Defines a private constant EMPTY_MASK of -1000 for use inside this class.
 */
using Microsoft.SharePoint;

namespace Ralmeno.AgentMigratorDirect2007
{
	public class AveSPSecurity
	{
		private const int EMPTY_MASK = -1000;
	}
}
