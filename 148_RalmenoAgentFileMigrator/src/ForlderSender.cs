/*
 * Declares the fields of a sender class: a database reader, settings and three hashtables, with
 * one static logger shared by all instances.
 */
using System.Collections;
using System.Threading;
using System.Timers;
using System.Web.UI;
using Ralmeno.Common;
using DocAveFileMigratorCommon;
using Setting = FileMigratorCommon.Setting;
using Thread = System.Threading.Thread;
using DataTable = System.Data.DataTable;

namespace Ralmeno.AgentFileMigrator
{
	public class ForlderSender
	{
		#region PrivateField
		static EvtaBex mLog;
		private System.Data.Common.DbDataReader mReader;
        /// <summary>
        /// Setting resolves through the alias to FileMigratorCommon.Setting.
        /// </summary>
        private Setting mSetting;
		private Hashtable mMatchTable;
		private Hashtable mPropertyTable;
		private Hashtable mPropertyMappingTable;
        #endregion
	}
}
