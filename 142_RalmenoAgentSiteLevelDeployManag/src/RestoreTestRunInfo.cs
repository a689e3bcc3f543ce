/*
 * Holds the state for gathering test-run information. Beyond the fields RestoreTestRun carries, it
 * keeps an agent host, an error message and an XmlDocument. It also has tables that map feature
 * GUIDs and web part and field type assembly names to string lists, matching destination lists,
 * and collected lookup field nodes.
 */
using System;
using System.Collections.Generic;
using Ralmeno.AgentSP2007;
using Ralmeno.AgentSiteLevelDeployManager;
using Ralmeno.Common;
using Ralmeno.DataTransfer;
using System.Net.Sockets;
using System.Xml;
using System.Reflection;
using Microsoft.SharePoint;
using System.Runtime.CompilerServices;

namespace Ralmeno.AgentSiteLevelDeployManager
{
	internal class RestoreTestRunInfo
	{
		private static EvtaBex mLog;

		private RestoreConfig mConfig;

		private string errorMsg;

		private TestInfoReport mReport;

		private string mAgentFlag;

		private string mAgentHost;

		private string mdesPath;

		private string mPlanId;

		private string mJobId;

		private RestoreStream mRestoreStream;

		private TestRunReceiver mReceiver;

		private RestoreItemReader mReader;

		private OutOfPlaceFilter mFilter;

		private long mDataSize;

		private string mSPath;

		private XmlDocument xdoc;

		private Dictionary<Guid, List<string>> featureTable;

		/// <summary>
		/// AssemblyName does not override Equals, so as a key it compares by reference, and two
		/// separately built names for one assembly stay separate entries.
		/// </summary>
		private Dictionary<AssemblyName, List<string>> webpartTable;

		private Dictionary<AssemblyName, List<string>> fieldTypeTable;

		private List<Guid> desFeatures;

		private List<string> desWebParts;

		private List<string> desFieldTypes;

		private List<XmlNode> lookUpFields;

		/// <summary>
		/// Reads and writes errorMsg directly; null and empty strings are accepted.
		/// </summary>
		public string ErrorMsg {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return errorMsg;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				errorMsg = value;
			}
		}
	}
}
