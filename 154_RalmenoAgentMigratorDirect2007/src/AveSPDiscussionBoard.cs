/*
 * Keeps discussion-board values in static fields, so they persist between calls and are shared
 * across the process; only isReply is public, and it starts false.
 */
using System.Collections;
using Ralmeno.Common;
using Microsoft.SharePoint;
#pragma warning disable 219

namespace Ralmeno.AgentMigratorDirect2007
{
    public class AveSPDiscussionBoard
	{
		
        static string disTitle;
		static string disBody;
		static string disOrdering;
		public static bool isReply = false;
		
		static string mItemOrdering;
		static Hashtable mSubjects;
    }

}
