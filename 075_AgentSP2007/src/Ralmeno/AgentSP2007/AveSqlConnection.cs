/*
 * Wraps one SQL Server connection for disposal, keeping its connection string, a command timeout,
 * and public connection, command and reader objects that callers use directly.
 */
using Ralmeno.Common;
using System;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;

namespace Ralmeno.AgentSP2007
{
	public partial class AveSqlConnection : IDisposable
	{
		private static EvtaBex mLog;

		private int CommandTimeOut;

		private string mConnectionString;

		public SqlConnection mConn;

		public SqlCommand mCmd;

		public SqlDataReader mDataReader;
	}
}
