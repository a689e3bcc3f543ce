/*
 * AveSPObject subclass whose only state of its own is a private SPListItem reference.
 */
using Ralmeno.Common;
using Microsoft.SharePoint;
#pragma warning disable 414

namespace Ralmeno.AgentMigratorDirect2007
{
	public class AveSPAlert: AveSPObject
	{
		SPListItem mListItem;
	}
}
