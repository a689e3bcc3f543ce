/*
 * Holds the path state for restoring content to a location other than its source. It keeps
 * destination virtual server, site, web, list and folder paths, along with the matching source
 * paths. Only fields are shown, and all of them start empty, false or zero.
 */
using System.Web;
using System.Collections;
using Microsoft.SharePoint;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Workflow;
using Ralmeno.Common;
using System.Data.SqlClient;
using Ralmeno.AgentSP2007.Utility;
using Ralmeno.AgentSP2007.Utility.CheckPoint;

namespace Ralmeno.AgentSP2007
{
	/// <summary>
	/// Summary description for OutOfPlaceRestore.
	/// </summary>
	public class OutOfPlaceRestore
	{
		private string mDestVSPath = "";
		private string mDestSitePath = "";
		private string mDestWebPath = "";
		private string mDestListPath = "";
		private string mDestFolderPath = "";

		private string mSitePath = "";
		private string mListPath = "";
		private string mListRootFolderPath = "";
		public string mDestWebName = "";

		public bool isNullDestWebPath = false;
		public int mListPathLength = 0;
		public bool flag1 = false;
		/// <summary>
		/// Untyped ArrayList, so readers must cast each entry they take out.
		/// </summary>
		private System.Collections.ArrayList SourcePathList = new System.Collections.ArrayList();
	}
}
