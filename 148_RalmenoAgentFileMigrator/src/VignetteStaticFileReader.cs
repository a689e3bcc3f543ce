/*
 * Declares an IFileDataReader holding an XML reader, property tables, and destination and export
 * paths; none of them is initialized here, so all start null.
 */
using System.Xml;

using CommonUtility;
using Ralmeno.Common;
using FileMigratorReaderResource;
using DocAveFileMigratorCommon;
using System.Collections;

namespace Ralmeno.AgentFileMigrator
{
	class VignetteStaticFileReader : IFileDataReader
	{
		private static EvtaBex mLog;
		private Setting mSetting;
		private Hashtable mPropertyMappingTable;
		private Hashtable mPropertyTable;
		private XmlReader xmlReader;

		private string VCMSDestUrl;
		private string VCMSExportXMLPath;
		private string VCMSExportDataPath;
	}
}
