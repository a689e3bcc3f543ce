/*
 * Holds the per-instance state of an IFileDataReader that works with an ExcelDirectory, a
 * ForlderSender and a database reader, along with counters and flags; only field declarations
 * appear here.
 */
using Ralmeno.Cloud.Api.Models;
using Ralmeno.Cloud.Api.Models.IndexItem;
using Ralmeno.Common;
using Ralmeno.O365.Resources;
using CommonUtility;
using DocAveFileMigratorCommon;
using FileMigratorReaderResource;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Web;
using DataTable = System.Data.DataTable;

namespace Ralmeno.AgentFileMigrator
{
	[AveVersion("$Revision: 109906 $")]
	public class ExcelFileDataReader : IFileDataReader
	{
		#region privateField
		private static EvtaBex mLog;
		private Setting mSetting;
		private Hashtable mMatchTable;

		private ExcelDirectory mExcelDirectory = null;
		private ForlderSender folderSender = null;
		private bool needTraversing = false;
		private bool ifEndOperator = false;
		/// <summary>
		/// Starts at -1 rather than the int default of 0.
		/// </summary>
		private int tempID = -1;
		private string tempSourceFolderURL = "";
		private bool wrkJump = false;
		private DbDataReader wrkDBReader = null;


		#region statistic task properties
		/// <summary>
		/// Left at the int default of 0, as is step.
		/// </summary>
		private int mWriteReadCount;
		private int step;
		private Hashtable mPropertyMappingTable;
		#endregion

		#endregion
	}
}
