/*
 * Holds the settings of one restore job: job id, guid and directories, agent, server and media
 * endpoints, restore and stub options, the site collections to work on and a queue of stub items.
 * Almost every setting is a get-only property, so outside code can read it but can change only
 * MediaHost and MediaPort. itemQueue is public and first-in first-out, so items leave in the order
 * they were queued. The static mConfig field is one slot shared by all instances.
 */
using Ralmeno.Common;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Ralmeno.AgentSP2007
{
	public class RestoreConfig
	{
		private static EvtaBex mLog;

		private static RestoreConfig mConfig;

		private string mJobId;

		private string mJobDir;

		private string mContentXmlPath;

		private string mAgentHost;

		private int mAgentPort;

		private string mRootDir;

		private string mServerHost;

		private int mServerPort;

		private int mRestoreOption;

		private string mMediaHost;

		private int mMediaPort;

		private bool mPromoteDelete;

		private Guid mJobGuid;

		/// <summary>
		/// Starts as an empty string rather than null.
		/// </summary>
		private string stubRestoreCheckPath = "";

		/// <summary>
		/// Created with the object, so it is empty, not null, before any site is added; keys are
		/// site guids, so each site can appear only once.
		/// </summary>
		private Dictionary<Guid, string> siteCollection = new Dictionary<Guid, string>();

		private int mRestoreStubType;

		private bool mDisableEventReceiver;

		/// <summary>
		/// Public and mutable, so callers enqueue and dequeue directly; Dequeue on an empty queue
		/// throws InvalidOperationException.
		/// </summary>
		public Queue<StubRestoreItem> itemQueue = new Queue<StubRestoreItem>();

		private bool mRunWithElevatedPrivileges;

		public string jobInfo;

		/// <summary>
		/// Get-only auto-property: it can be assigned only in a constructor, so it stays null
		/// unless a constructor sets it.
		/// </summary>
		public Dictionary<Guid, string> SiteCollectionIDs
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}

		public bool DisableEventReceiver
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}

		public Guid JobGuid
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}

		public bool ExtensionStubRestoreEnabled
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}

		public bool RealTimeStubRestoreEnabled
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}

		public bool PromoteDelete
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}

		public string ServerHost
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}

		public int ServerPort
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}

		public string AgentHost
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}

		public int AgentPort
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}

		public string JobDir
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}

		public string JobId
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}

		public string ContentXmlPath
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}

		public string RootDir
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}

		/// <summary>
		/// One of only two settable properties, so the media endpoint can be changed after
		/// construction.
		/// </summary>
		public string MediaHost
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;

			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}

		public int MediaPort
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;

			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}

		public int RestoreOption
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}

		public bool RunWithElevatedPrivileges
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}
	}
}
