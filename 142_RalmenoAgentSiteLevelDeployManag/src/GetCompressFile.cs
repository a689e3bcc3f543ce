/*
 * Holds the state of a receiver that implements IFileReceiver and IDataTransfer: head and content
 * file names, a zlib input stream, an open FileStream, two ArrayLists, an index, and a
 * first-content-read flag.
 */
using System.IO;
using System.Collections;
using Ralmeno.Common;
using Ralmeno.DataTransfer;
using System.Net.Sockets;

namespace Ralmeno.AgentSiteLevelDeployManager
{
	[AveVersion("$Revision: 103703 $")]
	public class GetCompressFile : IFileReceiver, IDataTransfer
	{
		public const int MAX_CONNECTION_RETRY = 30;

		private static EvtaBex mLog;

		public string headFileName;

		public string contentFileName;

		private string mErrorMsg;

		private string mJobDir;

		private bool isStopBackup;

		private ZlibCommonInputStream zipInPutStream;

		private ArrayList sourceList;

		private ArrayList realList;

		private int index;

		private FileStream fs;

		private bool isFirstReadContent;
	}
}
