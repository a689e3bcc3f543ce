/*
 * A content tree node holding a name, id, type, flag and offset, plus an untyped child list and
 * one shared comparer.
 */
using System;
using System.Collections;

namespace Ralmeno.AgentSP2003
{
	public class ContentTree
	{
		public int mOffset = 0;
		public char mFlag = '\0';
		public string mName = null;
		public Guid mId = Guid.Empty;
		public int mType = -1;
		public ArrayList mChildren = null;
		
		public static ContentTreeComparer CTC = new ContentTreeComparer();
	}
}
