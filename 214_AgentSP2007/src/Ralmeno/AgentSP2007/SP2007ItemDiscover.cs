/*
 * Declares state for walking SharePoint content and has fields only. ContentTree is a node with an
 * offset, flags, name, id, type and a list of children. SP2007ItemDiscover holds a tree root, a
 * view, SQL connection and command, a writer for the discover file, a reader for the content file,
 * and a stack.
 */
using System;
using System.IO;
using System.Data.SqlClient;

using System.Collections;
using Ralmeno.Common;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.Win32;
using System.Security.Principal;
using System.Security.AccessControl;
using System.Net.NetworkInformation;

namespace Ralmeno.AgentSP2007{
	public class ContentTree
	{
		public int  mOffset;
		public char mFlag;
		//To judge item is in which folder (normal content fold or Forarch folder)
		public char mForArchFlag;
		public string mName;
		public Guid mId;
		public int  mType;
		/// <summary>
		/// Has no initializer, so it is null until a list is assigned.
		/// </summary>
		public ArrayList mChildren;
		public int checkNum=0;
		/// <summary>
		/// Static, so one comparer instance serves every ContentTree.
		/// </summary>
		public static ContentTreeComparer CTC = new ContentTreeComparer();
	}
}

namespace Ralmeno.AgentSP2007
{
	[AveVersionAttribute("$Revision: 118595 $")]
	public class SP2007ItemDiscover
	{
		/// <summary>
		/// Static and null here, shared by all instances.
		/// </summary>
		private static EvtaBex mLog=null;
		
		public  static string mWorkingDir=null;
		public SP2007View mViewer=null;
		public int ioffset = 0;
		
		private ContentTree mTree;
		private StreamWriter mDiscoverFile = null;
		public Stack tempStack = null;
		private bool mSiteDiscover;
		private bool ignoreCase;
		private bool mArchiveDiscover;
		private SqlConnection mConn = null;
		private SqlCommand mCmd = null;
		private StreamReader mContentFile = null;
		private string mLastLine;
		private string mJobControlFile;
		/// <summary>
		/// Static, so one value is shared across the whole process.
		/// </summary>
		private static SP2007ItemDiscover mWorker = null;
	}
}
