/*
 * Holds string constants only, with no logic. They cover ASMX endpoint file names, report display
 * titles, epoch texts, and key and element names. They also hold remote class and method name
 * pairs for the index, search usage, network and export calls. Further groups are Java collection
 * type names, fully qualified DTO names, and field names for index, crawl and status data. Every
 * field is static readonly, so values are fixed once the type is initialized. Several constants
 * share a value, for example "RemotingDto" and "value" each appear twice.
 */
using System;
using System.Collections.Generic;

namespace ElsaRio
{
    class RequestConst
    {
        #region reportservice
        /// <summary>
        /// ASMX web service endpoint file names, lower case and without any host or path part, so a
        /// caller has to supply the base address.
        /// </summary>
        internal static readonly String REPORTING_SERVICE2005_STRING = "reportservice2005.asmx";
        internal static readonly String REPORTING_SERVICE2006_STRING = "reportservice2006.asmx";
        internal static readonly String REPORTING_EXECUTION2005_STRING = "reportexecution2005.asmx";
        /// <summary>
        /// Camel-case keys, unlike the file names above and the spaced display titles that follow.
        /// </summary>
        internal static readonly String UPDATE_DATABASE_STRING = "updateDatabase";
        internal static readonly String EXPORT_TYPE_STRING = "exportType";
        /// <summary>
        /// Nineteen report titles, stored as they are displayed with spaces and mixed case, so any
        /// lookup against them must match case and spacing exactly.
        /// </summary>
        internal static readonly String NORREZO_REPORT_RDL_ACTIVITY_HISTORY = "Activity History";
        internal static readonly String NORREZO_REPORT_RDL_CPU_MEMORY_USAGE = "CPU Memory Usage";
        internal static readonly String NORREZO_REPORT_RDL_DISK_SPACE_MONITOR_BY_PLAN = "Disk Space Monitor BY PLAN";
        internal static readonly String NORREZO_REPORT_RDL_DISK_SPACE_MONITOR_BY_TIME = "Disk Space Monitor BY TIME";
        internal static readonly String NORREZO_REPORT_RDL_MIGRATION_USAGE = "Migration Usage";
        internal static readonly String NORREZO_REPORT_RDL_MOST_ACTIVE_USERS = "Most Active Users";
        internal static readonly String NORREZO_REPORT_RDL_NETWORKING = "NetWorking";
        internal static readonly String NORREZO_REPORT_RDL_PAGE_TRAFFIC = "Page Traffic";
        internal static readonly String NORREZO_REPORT_RDL_SHAREPOINT_SERVICES = "Sharepoint Services";
        internal static readonly String NORREZO_REPORT_RDL_SITE_ACTIVITY = "Site Activity";
        internal static readonly String NORREZO_REPORT_RDL_SITE_USAGE = "Site Usage";
        internal static readonly String NORREZO_REPORT_RDL_STORAGE_TRENDS = "Storage Trends";
        internal static readonly String NORREZO_REPORT_RDL_USER_STORAGE_SIZING = "User Storage Sizing";
        internal static readonly String NORREZO_REPORT_RDL_CONTENT_CONTRIBUTORS = "Content Contributors";
        internal static readonly String NORREZO_REPORT_RDL_SEARCH_USAGE_TERM = "Search Usage Term";
        internal static readonly String NORREZO_REPORT_RDL_SEARCH_USAGE_SCOPE = "Search Usage Scope";
        internal static readonly String NORREZO_REPORT_RDL_CHECK_OUT_DOCUMENTS = "Check Out Documents";
        internal static readonly String NORREZO_REPORT_RDL_LAST_ACCESSED_TIME = "Last Accessed Time";
        internal static readonly String NORREZO_REPORT_RDL_BLOB_CALCULATOR = "BLOB Calculator";
        /// <summary>
        /// Japanese variants are the English titles plus the suffix " JP". Only fifteen exist:
        /// Content Contributors, Search Usage Term, Search Usage Scope and BLOB Calculator have no
        /// JP counterpart here.
        /// </summary>
        internal static readonly String NORREZO_REPORT_RDL_JP_ACTIVITY_HISTORY = "Activity History JP";
        internal static readonly String NORREZO_REPORT_RDL_JP_CPU_MEMORY_USAGE = "CPU Memory Usage JP";
        internal static readonly String NORREZO_REPORT_RDL_JP_DISK_SPACE_MONITOR_BY_PLAN = "Disk Space Monitor BY PLAN JP";
        internal static readonly String NORREZO_REPORT_RDL_JP_DISK_SPACE_MONITOR_BY_TIME = "Disk Space Monitor BY TIME JP";
        internal static readonly String NORREZO_REPORT_RDL_JP_MIGRATION_USAGE = "Migration Usage JP";
        internal static readonly String NORREZO_REPORT_RDL_JP_MOST_ACTIVE_USERS = "Most Active Users JP";
        internal static readonly String NORREZO_REPORT_RDL_JP_NETWORKING = "NetWorking JP";
        internal static readonly String NORREZO_REPORT_RDL_JP_PAGE_TRAFFIC = "Page Traffic JP";
        internal static readonly String NORREZO_REPORT_RDL_JP_SHAREPOINT_SERVICES = "Sharepoint Services JP";
        internal static readonly String NORREZO_REPORT_RDL_JP_SITE_ACTIVITY = "Site Activity JP";
        internal static readonly String NORREZO_REPORT_RDL_JP_SITE_USAGE = "Site Usage JP";
        internal static readonly String NORREZO_REPORT_RDL_JP_STORAGE_TRENDS = "Storage Trends JP";
        internal static readonly String NORREZO_REPORT_RDL_JP_USER_STORAGE_SIZING = "User Storage Sizing JP";
        internal static readonly String NORREZO_REPORT_RDL_JP_CHECK_OUT_DOCUMENTS = "Check Out Documents JP";
        internal static readonly String NORREZO_REPORT_RDL_JP_LAST_ACCESSED_TIME = "Last Accessed Time JP";
        #endregion


        /// <summary>
        /// The Unix epoch, the zero point of Java time values, written as date and time text with
        /// no zone.
        /// </summary>
        internal static readonly String JAVA_BASIS_TIME_STRING = "1970-01-01 00:00:00";

        /// <summary>
        /// The text form of the .NET DateTime minimum, the zero point of DateTime ticks. It uses
        /// the same layout as the Java epoch string above.
        /// </summary>
        internal static readonly String DOTNET_BASIS_TIME_STRING = "0001-01-01 00:00:00";

        /// <summary>
        /// Lower-case key names. VALUE holds the same text as REMOTING_DTO_VALUE further down.
        /// </summary>
        internal static readonly String NAME = "name";
        internal static readonly String TYPE = "type";
        internal static readonly String VALUE = "value";
        internal static readonly String STRING_TYPE = "String";
        internal static readonly String INTEGTER_TYPE = "int";

        /// <summary>
        /// Static fields are initialized in textual order, so these aliases copy the values of
        /// STRING_TYPE and INTEGTER_TYPE only because those are declared earlier. Moving these two
        /// lines above them would leave both aliases null.
        /// </summary>
        internal static readonly String STRING = STRING_TYPE;
        internal static readonly String INT = INTEGTER_TYPE;
        /// <summary>
        /// Same value as REMOTING_DTO_NAME, so either constant yields "RemotingDto".
        /// </summary>
        internal static readonly String DOT_NET_REMOTING_DTO = "RemotingDto";
        internal static readonly String WEB_PART_REQUEST = "WebPartRequest";
        internal static readonly String URL = "url";
        internal static readonly String USER = "user";
        internal static readonly String GROUP = "group";
        internal static readonly String JOB_ID = "jobId";

        /// <summary>
        /// Element-style names in capitalized form (Request, Arguments, Argument) sit beside
        /// camel-case keys (className, methodName). Case matters if these are compared as XML
        /// names.
        /// </summary>
        internal static readonly String REQUEST = "Request";
        internal static readonly String CLIENT_WEBPART_REQUEST = "ClientWebPartRequest";
        internal static readonly String CLASS_NAME = "className";
        internal static readonly String METHOD_NAME = "methodName";
        internal static readonly String ARGUMENTS = "Arguments";
        internal static readonly String ARGUMENT = "Argument";

        /// <summary>
        /// Camel-case identifier keys, matching the style of jobId above.
        /// </summary>
        internal static readonly String AGENT_ID = "agentId";
        internal static readonly String SESSION_ID = "sessionId";

        /// <summary>
        /// A class name and method name pair for the export option. The class name is a simple name
        /// with no package prefix.
        /// </summary>
        internal static readonly String EXPORT_TO_DATASHEET_OPTION_CLASS_NAME = "AveReportingServiceImpl";
        internal static readonly String EXPORT_TO_DATASHEET_OPTION_METHOD_NAME = "getSqlReportService";

        //ShaePointIndex
        internal static readonly String SHARE_POINE_INDET_DWR_CLASS_NAME = "SPIndexStatusServiceImpl";
        /// <summary>
        /// Method names paired with the simple class name on the line above. All four end in "WP".
        /// </summary>
        internal static readonly String SHARE_POINT_INDEX_DWR_GET_ALL_UNIQUE_FARM_METHOD_NAME = "getAllUniqueFarmNamesWP";
        internal static readonly String SHARE_POINT_INDEX_DWR_GET_FARM_SHAREPOINT_INDEX_STATUS_METHOD_NAME = "getFarmSPIndexStatusWP";
        internal static readonly String SHARE_POINT_INDEX_DWR_GET_FARM_SHAREPOINT_PROVIDER_NAMES_METHOD_NAME = "getFarmSSPNamesWP";
        internal static readonly String SHARE_POINT_INDEX_DWR_GET_FARM_SHAREPOINT_CRAWLING_SPEED_METHOD_NAME = "getCrawlingSpeedWP";
        /// <summary>
        /// Short keys for index data. SHARE_POINT_INDEX_SHORT_ID has the same value "id" as
        /// SHARE_POINT_CONTENT_SOURCE_ID.
        /// </summary>
        internal static readonly String SHARE_POINT_INDEX_SHORT_NAME = "sspName";
        internal static readonly String SHARE_POINT_INDEX_SHORT_SPVERSION = "spVersion";
        internal static readonly String SHARE_POINT_INDEX_SHORT_ID = "id";
        internal static readonly String SHARE_POINT_INDEX_CRAWLING_SPEED = "crawlingSpeed";

        // search usage remote dwr constants information
        internal static readonly String SEARCH_USAGE_REMOTE_DWR_CLASS = "com.ralmeno.zeus.report.service.impl.usageanalytics.usage.SearchUsageServiceImpl";
        /// <summary>
        /// Method names for the fully qualified search usage class above. Five of the six end in
        /// "WP", while loadTableValues does not.
        /// </summary>
        internal static readonly String SEARCH_USAGE_REMOTE_DWR_CLASS_GET_ALL_FRAMS_METHODNAME = "getAllFarmNamesWP";
        internal static readonly String SEARCH_USAGE_REMOTE_DWR_CLASS_GET_SEARCH_USAGE_BY_TIME_METHODNAME = "getSearchUsageByTimeWP";
        internal static readonly String SEARCH_USAGE_REMOTE_DWR_CLASS_GET_SEARCH_USAGE_BY_TYPE_METHODNAME = "getSearchUsageByTypeWP";
        internal static readonly String SEARCH_USAGE_REMOTE_DWR_CLASS_INSERT_TERM_DATA_FOR_EXPORT_METHODNAME = "insertTermDataForExportWP";
        internal static readonly String SEARCH_USAGE_REMOTE_DWR_CLASS_INSERT_SCOPE_DATA_FOR_EXPORT_METHODNAME = "insertScopeDataForExportWP";
        internal static readonly String SEARCH_USAGE_REMOTE_DWR_CLASS_LOAD_TABLE_DATA_METHODNAME = "loadTableValues";


        // Remoting Return list class Name
        internal static readonly String REMOTING_RESULT_TYPE_JAVE_LANG_LIST_NAME = "java.util.List";
        /// <summary>
        /// Java collection type names given fully qualified. Both LinkedList and ArrayList
        /// implement java.util.List, so all three name list types that differ only in the concrete
        /// class.
        /// </summary>
        internal static readonly String REMOTING_RESULT_TYPE_JAVE_LANG_LINKEDLIST_NAME = "java.util.LinkedList";
        internal static readonly String REMOTING_RESULT_TYPE_JAVE_LANG_ARRAY_LIST_NAME = "java.util.ArrayList";


        // Remoting server handle class name prefix
        internal static readonly String SERVER_HANLDE_CLASS_NAME_PREFIX = "com.ralmeno.zeus.report.service.impl.infrastructure.realtimemonitor.";

        // Remoting content value type
        internal static readonly String REMOTING_DTO_VALUE = "value";
        /// <summary>
        /// Fully qualified DTO type names. All nine entries after REMOTING_DTO_NAME share one
        /// dotted package prefix and differ only in the final class name, whose spelling (such as
        /// PartitionTopogySettingDto) must match exactly.
        /// </summary>
        internal static readonly String REMOTING_DTO_NAME = "RemotingDto";
        internal static readonly String REMOTING_DTO_TYPE_COM_RALMENO_ZEUS_RPC_DTO = "com.ralmeno.zeus.rpc.dto.SPIndexStatusDto";
        internal static readonly String REMOTING_DTO_TYPE_JAVA_DTO_SPINDEX_CONTENT_SOURCE_DTO = "com.ralmeno.zeus.rpc.dto.SPIndexContentSourceDto";
        internal static readonly String REMOTING_DTO_TYPE_JAVA_DTO_SPINDEX_CRAWL_SETTING_DTO = "com.ralmeno.zeus.rpc.dto.SPIndexCrawlSettingsDto";
        internal static readonly String REMOTING_DTO_TYPE_JAVA_DTO_ADMIN_TOPOLOGY_SETTING_DTO = "com.ralmeno.zeus.rpc.dto.AdminTopologySettingDto";
        internal static readonly String REMOTING_DTO_TYPE_JAVA_DTO_CRAWL_TOPOLOGY_SETTING_DTO = "com.ralmeno.zeus.rpc.dto.CrawlTopologySettingDto";
        internal static readonly String REMOTING_DTO_TYPE_JAVA_DTO_SEARCH_APP_TOPOLOGY_DTO = "com.ralmeno.zeus.rpc.dto.SearchAppTopologyDto";
        internal static readonly String REMOTING_DTO_TYPE_JAVA_DTO_STORAGE_SETTING_DTO = "com.ralmeno.zeus.rpc.dto.StorageSettingDto";
        internal static readonly String REMOTING_DTO_TYPE_JAVA_DTO_PARTITION_TOPOGY_SETTING_DTO = "com.ralmeno.zeus.rpc.dto.PartitionTopogySettingDto";
        internal static readonly String REMOTING_DTO_TYPE_JAVA_DTO_SEARCH_APP_TOPOLOGY_COMPONENT = "com.ralmeno.zeus.rpc.dto.SearchAppTopologyComponent";


        // Remoting prefix for exporting dto to file class name;
        internal static readonly String REMOTING_DTO_CALASS_NAME_FOR_EXPORTING_CLASS_RREFIX = "com.ralmeno.zeus.report.service.impl.reportservice.";



        // Share Point Index
        internal static readonly String SHARE_POINT_CONTENT_SOURCE_TYPE = "type";
        /// <summary>
        /// Field names for a content source entry. The "type", "id" and "name" values repeat TYPE,
        /// SHARE_POINT_INDEX_SHORT_ID and NAME.
        /// </summary>
        internal static readonly String SHARE_POINT_CONTENT_SOURCE_NUMBER = "number";
        internal static readonly String SHARE_POINT_CONTENT_SOURCE_SERVERNAME = "serverName";
        internal static readonly String SHARE_POINT_CONTENT_SOURCE_ID = "id";
        internal static readonly String SHARE_POINT_CONTENT_SOURCE_FULLNAME = "fullName";
        internal static readonly String SHARE_POINT_CONTENT_SOURCE_NAME = "name";
        internal static readonly String SHARE_POINT_CONTENT_SOURCE_STATUS = "status";
        internal static readonly String SHARE_POINT_CONTENT_SOURCE_NEXT_FILL_CRAWL_TIME = "nextFullCrawlTime";
        internal static readonly String SHARE_POINT_CONTENT_SOURCE_NEXT_INCREMENTAL_CRAWL_TIME = "nextIncrementalCrawlTime";
        internal static readonly String SHARE_POINT_CONTENT_SOURCE_EDIT_URL = "editUrl";

        /// <summary>
        /// Crawl setting field names. Four of them have a matching "...Url" name in the next group.
        /// The "Acount" spelling here differs from "Account" in
        /// SHARE_POINT_DEFAULT_CONTENT_ACCESS_ACCOUNT and its URL form, so the two pairs of strings
        /// are not interchangeable.
        /// </summary>
        internal static readonly String SHARE_POINT_CRAWL_SETTING_PROPAGATION_STATUS = "propagationStatus";
        internal static readonly String SHARE_POINT_CRAWL_SETTING_SEARCH_ALERTS_STATUS = "searchAlertsStatus";
        internal static readonly String SHARE_POINT_CRAWL_SETTING_MANAGED_PROPERTIES = "managedProperties";
        internal static readonly String SHARE_POINT_CRAWL_SETTING_DEFAULT_CONTENT_ACCESS_ACOUNT = "defaultContentAccessAcount";
        internal static readonly String SHARE_POINT_CRAWL_SETTING_CRAWL_RULES = "crawlRules";
        internal static readonly String SHARE_POINT_CRAWL_SETTING_ERRORS_IN_LOG = "errorsInLog";
        internal static readonly String SHARE_POINT_CRAWL_SETTING_ITEMS_IN_INDEX = "itemsInIndex";
        internal static readonly String SHARE_POINT_CRAWL_SETTING_INDEXING_STATUS = "indexingStatus";
        internal static readonly String SHARE_POINT_CRAWL_SETTING_INDEX_SERVER_DEFAULT_FILE_LOCATION = "indexServerDefaultFileLocation";

        internal static readonly String SHARE_POINT_CRAWL_SETTING_SEARCH_ALERTS_STATUS_URL = "searchAlertsStatusUrl";
        internal static readonly String SHARE_POINT_CRAWL_SETTING_MANAGED_PROPERTIES_URL = "managedPropertiesUrl";
        internal static readonly String SHARE_POINT_CRAWL_SETTING_DEFAULT_CONTENT_ACCESS_ACOUNT_URL = "defaultContentAccessAcountUrl";
        internal static readonly String SHARE_POINT_CRAWL_SETTING_CRAWL_RULES_URL = "crawlRulesUrl";


        /// <summary>
        /// Status field names. Several come in pairs with a "Url" suffix, such as
        /// contactEmailAddress and contactEmailAddressUrl.
        /// </summary>
        internal static readonly String SHARE_POINT_CRAWL_STATUS = "crawlStatus";
        internal static readonly String SHARE_POINT_BACK_GROUND_ACTIVITY = "backgroundActivity";
        internal static readonly String SHARE_POINT_RECENT_CRAWL_RATE = "recentCrawlRate";
        internal static readonly String SHARE_POINT_SEARCHABLE_ITEMS = "searchableItems";
        internal static readonly String SHARE_POINT_RECENT_QUERY_RATE = "recentQueryRate";
        internal static readonly String SHARE_POINT_DEFAULT_CONTENT_ACCESS_ACCOUNT_URL = "defaultContentAccessAccountUrl";
        internal static readonly String SHARE_POINT_CONTACT_EMAIL_ADDRESS = "contactEmailAddress";
        internal static readonly String SHARE_POINT_CONTACT_EMAIL_ADDRESS_URL = "contactEmailAddressUrl";
        internal static readonly String SHARE_POINT_PROXY_SERVER = "proxyServer";
        internal static readonly String SHARE_POINT_PROXY_SERVER_URL = "proxyServerUrl";
        internal static readonly String SHARE_POINT_SCOPES_UPDATE_STATUS = "scopesUpdateStatus";
        internal static readonly String SHARE_POINT_SCOPES_UPDATE_SCHEDULE = "scopesUpdateSchedule";
        internal static readonly String SHARE_POINT_SCOPES_UPDATE_SCHEDULE_URL = "scopesUpdateScheduleUrl";
        internal static readonly String SHARE_POINT_SCOPES_NEEDING_UPDATE = "scopesNeedingUpdate";
        internal static readonly String SHARE_POINT_QUERY_LOGGING = "queryLogging";
        internal static readonly String SHARE_POINT_DEFAULT_CONTENT_ACCESS_ACCOUNT = "defaultContentAccessAccount";


        // Network report
        internal static readonly String NETWORK_REMOTE_HANDLE_CALSSNAME = "NetWorkingServiceImpl";
        /// <summary>
        /// Method names paired with the simple network class name above. Two end in "WP", while
        /// exportData does not.
        /// </summary>
        internal static readonly String NETWORK_REMOTE_HANDLE_AGENT_METHOD_NAME = "getActiveReportCenterAgentsWP";
        internal static readonly String NETWORK_REMOTE_HANDLE_DETAIL_METHOD_NAME = "getNetWorkingDetailWP";
        internal static readonly String NETWORK_REMOTE_HANDLE_EXPORT_DATA_METHOD_NAME = "exportData";
        /// <summary>
        /// Lower-case key, in the same style as the other single-word keys.
        /// </summary>
        internal static readonly String MESSAGE = "message";

        #region For NorreZoWebpart
        /// <summary>
        /// Holds the same text as this namespace's name.
        /// </summary>
        internal static readonly String NORREZO_REPORT_CENTER_WEBPART = "ElsaRio";
        #endregion


    }
}
