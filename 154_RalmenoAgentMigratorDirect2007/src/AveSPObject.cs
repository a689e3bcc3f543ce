namespace Ralmeno.AgentMigratorDirect2007
{
	/// <summary>
	/// Base of the migrated SharePoint objects (alert, item, list, web application); they use none of
	/// its members.
	/// </summary>
	public class AveSPObject
	{
	}
}
