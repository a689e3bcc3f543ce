/*
 * Holds the state for discovering SharePoint 2003 items. The log and working directory are static,
 * so all instances share them, while streams, the SQLite connection and the lock object belong to
 * each instance. insertNode pairs an SP2003Node with an int offset.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Microsoft.SharePoint;
using System.Data.SqlClient;
using Microsoft.SharePoint.Administration;
using Ralmeno.Common;
using System.Data.SQLite;

namespace Ralmeno.AgentSP2003
{
	internal class SP2003ItemDiscover
	{
		public static EvtaBex mLog;
		public static string mWorkingDir;
		public SP2003View mViewer;
		
		public int ioffset = 0;
		private ContentTree mTree;
		private StreamWriter mDiscoverFile;
		public Stack tempStack = new Stack();
		private bool mSiteDiscover = false;
		private bool ignoreCase = false;
		private SQLiteConnection sqliteConn = null;
		private object mSyncObject = new object();
		StreamWriter mTempContentFile = null;
		/// <summary>
		/// Created empty with each instance, unlike the reader and writers, which start null or
		/// unset.
		/// </summary>
		ArrayList mSubWebList = new ArrayList();

		private ArrayList mCommandLineErrorList = new ArrayList();
		private StreamReader mContentFile;
		private string mLastLine;
	}

	internal class insertNode
	{
		public SP2003Node Node;
		public int offset;
	}
}
