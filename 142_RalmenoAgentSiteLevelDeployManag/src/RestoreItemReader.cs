/*
 * Keeps the state for reading items from a RestoreStream: a stack of remaining items, the last
 * item read, level counters, a workflow flag, an XmlDocument and a running send size.
 */
using System.Collections.Generic;
using System.Xml;
using System.Runtime.CompilerServices;
using Ralmeno.Common;
using Ralmeno.AgentSP2007;

namespace Ralmeno.AgentSiteLevelDeployManager
{
	[AveVersion("$Revision: 103703 $")]
	public class RestoreItemReader
	{
		private static EvtaBex mLog;

		private Ralmeno.AgentSP2007.RestoreStream reader;

		public bool mGetFolderLevel;

		private bool mIsWorkflow;

		private int lastLevel;

		public int mPreLastLevel;

		private Stack<Ralmeno.AgentSP2007.RestoreItem> mRemainItems;

		private Ralmeno.AgentSP2007.RestoreItem mLastRestoreItem;

		private long mCurrentFileSendSize;

		private XmlDocument xdoc;

		/// <summary>
		/// Read-only to callers; the value changes only through the private mCurrentFileSendSize
		/// inside this class.
		/// </summary>
		public long CurrentFileSendSize {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return mCurrentFileSendSize;
			}
		}
	}
}
