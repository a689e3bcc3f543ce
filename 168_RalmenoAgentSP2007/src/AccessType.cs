/*
 * Declares the two access modes, Open and Edit, used by the agent.
 */
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

namespace Ralmeno.AgentSP2007
{
	public enum AccessType{ Open, Edit };
	
}
