/*
 * Keeps the state of a restore report: the temporary and final report file names, a writer, and
 * several XML documents for the report, its items, errors and failures. Ok and bad counters cover
 * sites, webs, lists and items, alongside a byte total. progressLock is an object meant for lock
 * statements, and lastprocess is static, so all instances share it.
 */
using Ralmeno.Common;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using System.IO;
using System.Runtime.CompilerServices;
using System.Xml;

namespace Ralmeno.AgentSP2007
{
	[AveVersion("$Revision: 103707 $")]
	public class RestoreReport
	{
		private const string TEMP_REPORT_FILE_NAME = "archtempReport.txt";

		private const string REPORT_FILE_NAME = "archReport.txt";

		private static EvtaBex mLog;

		private RestoreConfig mConfig;

		private static RestoreReport mReport;

		private object progressLock;

		private int mProcess;

		private StreamWriter mReportWriter;

		private XmlDocument mReportDoc;

		private XmlDocument mReportItemDoc;

		private XmlDocument mReportErrorDoc;

		private XmlDocument mReportItemErrorDoc;

		private XmlDocument mReportTempDoc;

		private bool isFirstSummary;

		private bool isNoSummary;

		private int okSite;

		private int badSite;

		private int okWeb;

		private int badWeb;

		private int okList;

		private int badList;

		private int okItem;

		private int badItem;

		private long dataSize;

		private XmlDocument failedXmlDoc;

		private static int lastprocess;
	}
}
