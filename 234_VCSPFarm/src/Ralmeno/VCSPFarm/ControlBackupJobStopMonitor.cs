/*
 * Holds the settings for a farm control backup: plan and job identifiers, working directories,
 * service and local message endpoints, info XML strings, backup level and media connection
 * strings. A stop monitor keeps a job path, a process id and one such config.
 */
using System.Xml.Serialization;
using Ralmeno.Common;

namespace Ralmeno.VCSPFarm
{
	internal class ControlBackupJobStopMonitor
	{
		private EvtaBex mLog;
		private string m_JobFullPath;
		private int m_Pid;
		private FarmControlBackupConfig m_config;
	}

	public class FarmControlBackupConfig
	{
		public EvtaBex mLog;
		public string PlanId;
		public string JobId;

		public bool SPVersionChanged;

		public string TempDir;
		public string WorkingDir;
		public string PlanDir;
		public string JobDir;

		/// <summary>
		/// Both flags start false unless the creator sets them.
		/// </summary>
		public bool lsnForceFull = false;
		public bool showSimpleDBError = false;


		public string ServiceHost;
		public int ServicePort;

		public string LocalMessageHost;
		public int LocalMessagePort;
		public int LocalMessagePortPoolStart;
		public int LocalMessagePortPoolSize;

		
		public string ControlAgentInfoXml;
		public string MediaServerInfoXml;
		public string BackupPlanInfoXml;

		public BackupLevels BackupLevel;

		public AgentInstallChecker AgentChecker;

		/// <summary>
		/// 虚机的
		/// </summary>
		public string FirstMediaConnString;

		/// <summary>
		/// 非虚机的
		/// </summary>
		public string OtherMediaConnString;

		public string DataMode;

		public string PassWord;

		public string Invoice;
	}
}
