/*
 * Declares the state of one backup worker: its configuration, output file, index identity, error
 * details and an XML document.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using Ralmeno.Common;
using Microsoft.Win32.SafeHandles;
using System.Xml;

using Ralmeno.VCSPFarm;

namespace Ralmeno.VCSPFarm
{
	internal class DBBackupWorker
	{

		private static EvtaBex mLog;

		private DbBackupConfig mConfig;

		private string mOutputFile;

		private static int monitorQuitInterval;

		private bool isIndex;

		private Guid indexGuid;

        /// <summary>
        /// Static, so every worker instance shares this single mutex reference, along with the
        /// logger and quit interval.
        /// </summary>
        private static System.Threading.Mutex mMutex;

		private string mErrorMess;

		private bool IsSimpleDBException;

		private XmlDocument mHAInfo;
	}
}
