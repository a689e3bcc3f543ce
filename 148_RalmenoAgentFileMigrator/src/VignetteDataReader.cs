/*
 * Declares an IFileDataReader that holds an XML reader, a stream reader and a database reader,
 * along with a destination URL, export paths, and channel, grant and default tables. DEFAULTXML is
 * a built-in mapping document that pairs each spColumn with a vcmsColumn for two lists.
 */
using System.Collections;
using System.Collections.Generic;
using System.Web.UI;
using System.Xml;
using System.Data.Common;
using System.Data.SqlClient;
using System.IO;

using Ralmeno.Common;
using CommonUtility;
using DocAveFileMigratorCommon;
using FileMigratorReaderResource;
using DocAveFileMigratorCommon.Common;
using System.Net.NetworkInformation;
using DocAveFileMigratorCommon.Entity;
using Ralmeno.Common.Exception;

using VDC;
using VDC.Common.Channels;
using VDC.Access.Objects;
using VDC.Common.Permissions;

namespace Ralmeno.AgentFileMigrator
{
	class VignetteDataReader : IFileDataReader
	{
		/// <summary>
		/// Two ListMapping elements, both rooted at "All Channel": ListType 100 with 4
		/// MappingItems, and ListType 850 with 10. One vcmsColumn can feed several spColumns:
		/// assoc_image feeds both PublishingRollupImage and PublishingPageImage, and
		/// publication_date_and_time feeds PublishingStartDate and ArticleStartDate. The purpose
		/// column appears in both lists.
		/// </summary>
		private const string DEFAULTXML = "<VignetteListMappings>" +
				"<ListMapping RootChannel=\"All Channel\" SPName=\"Vignette Link List\" ListType=\"100\">" +
					"<MappingItem spColumn=\"Title\" vcmsColumn=\"name\" itemType=\"1\"/>" +
					"<MappingItem spColumn=\"URL\" vcmsColumn=\"url\" itemType=\"1\"/>" +
					"<MappingItem spColumn=\"Publication Date\" vcmsColumn=\"publication_date_and_time\" itemType=\"1\"/>" +
					"<MappingItem spColumn=\"Templating Position\" vcmsColumn=\"purpose\" itemType=\"1\"/>" +
				"</ListMapping>" +
				"<ListMapping RootChannel=\"All Channel\" SPName=\"Pages\" ListType=\"850\">" +
					"<MappingItem spColumn=\"Title\" vcmsColumn=\"name\" itemType=\"1\"/>" +
					"<MappingItem spColumn=\"Comments\" vcmsColumn=\"abstract\" itemType=\"2\"/>" +
					"<MappingItem spColumn=\"PublishingStartDate\" vcmsColumn=\"publication_date_and_time\" itemType=\"7\"/>" +
					"<MappingItem spColumn=\"PublishingContactName\" vcmsColumn=\"author\" itemType=\"1\"/>" +
					"<MappingItem spColumn=\"PublishingRollupImage\" vcmsColumn=\"assoc_image\" itemType=\"10\"/>" +
					"<MappingItem spColumn=\"PublishingPageImage\" vcmsColumn=\"assoc_image\" itemType=\"10\"/>" +
					"<MappingItem spColumn=\"PublishingPageContent\" vcmsColumn=\"body\" itemType=\"2\"/>" +
					"<MappingItem spColumn=\"ArticleByLine\" vcmsColumn=\"purpose\" itemType=\"1\"/>" +
					"<MappingItem spColumn=\"ArticleStartDate\" vcmsColumn=\"publication_date_and_time\" itemType=\"7\"/>" +
					"<MappingItem spColumn=\"PublishingImageCaption\" vcmsColumn=\"alt\" itemType=\"2\"/>" +
				"</ListMapping>" +
			"</VignetteListMappings>";

		private static EvtaBex mLog;
		private Setting mSetting;
		private Hashtable mPropertyTable;
		private DbDataReader mReader;
		private XmlReader xmlReader = null;
		private StreamReader sr;
		/// <summary>
		/// Starts as an empty string while VCMSExportXMLPath starts null, so the two are unset in
		/// different ways.
		/// </summary>
		private string VCMSDestUrl = "";
		private string VCMSExportXMLPath = null;
		/// <summary>
		/// Starts true, unlike the other flags here, which keep the bool default of false.
		/// </summary>
		private bool isFristTime = true;
        private Hashtable mChannelId = null;
        private string VCMSExportDataPath = "";
        private int index = 0;
        private Hashtable mGrantTable = null;
        private bool isDefaultRole = false;
        private bool isDefaultProperty = false;
        private Hashtable mDefaultTable = null;
        private string mLinkRootChannelName = null;
	}

}
