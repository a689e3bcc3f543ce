/*
 * Plain data holder for one list item's identifying, size and modification values.
 */
using System;

namespace Ralmeno.AgentMigratorDirect2007
{
	public class AveSPListItemProperties
	{
		public int ItemID;
		public string RelatedIssues;
		public string AttachmentsUrl;
		public DateTime ModifyTime;
		public int Size;
		public bool IsCurrent;
	}
}
