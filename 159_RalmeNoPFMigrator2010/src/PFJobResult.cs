/*
 * Writes job result output through parallel arrays of writers, backup writers and file paths.
 * Logging and server settings come in through properties that outside code can only set.
 */
using System.Net.Sockets;
using Microsoft.SharePoint.Utilities;
using System.IO;
using System.Runtime.CompilerServices;

namespace RalmeNo.PFMigrator2010
{
	public class PFJobResult
	{
		private StreamWriter[] mAllWriters;
		private StreamWriter[] mAllBackupWriters;
		private string[] mAllFilePath;
		private static string mReportTypeFormat;
		public int LogLevel
		{
			// The getter is private, so outside code can assign these settings but only this class
			// can read them back.
			private get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}
		public string ServerName
		{
			private get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}
		public int Port
		{
			private get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}
		public string JobID
		{
			private get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}
		public string AgentFullName
		{
			private get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}
	}
}
