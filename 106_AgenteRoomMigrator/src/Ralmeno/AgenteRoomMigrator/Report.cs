/*
 * Declares the connection settings, logger and type constants for a report, with fields only.
 */
using eRoom.eRoomAPI;
using Ralmeno.Common;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;

namespace Ralmeno.AgenteRoomMigrator 
{
	/// <summary>
	/// Report.
	/// </summary>
	internal class Report
	{
		#region Variables
		/// <summary>
		/// 0x80000000 is bit 31, and as a long it stays positive.
		/// </summary>
		private const long mEroomAgentType = 0x80000000;
		private const string mPreScanProgressType = "50";
		private static EvtaBex mLog;
		private AveNetwork network;
		private string mServerName;
		private int mServerPort;
		private string mAgentHost;
		#endregion
	}
}
