/*
 * Holds one SharePoint item's type, id, name, time and list type, with one static comparer shared
 * by every node.
 */
using System;
using System.Collections;
using Microsoft.SharePoint;
using Ralmeno.Common;

namespace Ralmeno.AgentSP2007
{
	public class SP2007Node
	{
		public int     mType;
		public Guid    mId;
		public string  mName;
		public System.DateTime mTime;
		public int listType;
		public static IComparer mCompare = new ContentQuickSorter();
		public int checkNum=0;
	}
}
