/*
 * Exposes one public static hashtable, RelatedIssue, which stays null until assigned.
 */
using System.Collections;
using Microsoft.SharePoint;

namespace Ralmeno.AgentMigratorDirect2007
{
    internal class AveSPIssueList
	{
		public static Hashtable RelatedIssue;
	}
}
