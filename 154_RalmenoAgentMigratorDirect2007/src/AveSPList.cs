/*
 * Derives from AveSPObject but keeps most state in static fields, so the list title, flags, field
 * collection, views, list reference and source and destination properties are shared by every
 * instance; only mSubjects and contentApproval belong to each instance.
 */
using System;
using System.Collections;
using System.Xml.XPath;

using Microsoft.SharePoint;
using Microsoft.SharePoint.WebControls;
using System.Data.OleDb;
using Ralmeno.Common;

namespace Ralmeno.AgentMigratorDirect2007
{
	public class AveSPList: AveSPObject
	{
		
		public static string ListTitle;

		/// <summary>
		/// Both flags start false for the whole process and stay at whatever value was last set.
		/// </summary>
		public static bool IsNewCreated = false;
		public static bool CreateOnTheFly = false;

		Hashtable mSubjects;

		public static AveSPFieldCollection FieldCollection;
		static bool RestoredProperties=false;
		static Hashtable mFormListTemplate;
		public static Hashtable mListViews;
		public static Hashtable mListBaseViewIds;
		Hashtable contentApproval;
		static Guid mOriginalWebId;
		static SPList mList;
		static bool mInList = false;
	    static AveSPListProperties mSrcProperties;
		static AveSPListProperties mDstProperties;
		
	}
}
