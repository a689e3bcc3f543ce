/*
 * Declares the per-instance state of an IFileDataReader backed by a database reader, with
 * settings, match and property tables, and two traversal flags.
 */
using System.Collections;
using System.Data.Common;
using System.Data.SqlClient;
using System.IO;
using CommonUtility;
using Ralmeno.Common;
using DocAveFileMigratorCommon;
using FileMigratorReaderResource;
using Microsoft.Win32;
using File = System.IO.File;

namespace Ralmeno.AgentFileMigrator
{
	[AveVersion("$Revision: 113886 $")]
	public class FileSystemDataReader : IFileDataReader
	{
		#region privateField

		private static EvtaBex mLog;
		private DbDataReader mReader;
		private Setting mSetting;
		private Hashtable mMatchTable;
		/// <summary>
		/// Both flags start false, the bool default.
		/// </summary>
		private bool isTopFolder;
		private bool isFristTime;
		private Hashtable mPropertyTable;
		private Hashtable mPropertyMappingTable;
		#endregion


	}
}
