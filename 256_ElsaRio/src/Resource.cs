/*
 * Holds a large, flat set of string values, each kept in a private field behind a plain get/set
 * property, plus a block of public string fields that callers read and write directly. Nothing in
 * the class fills these values. It declares no constructor and no field initializers, so every
 * string is null until outside code assigns it, and every setter stores whatever it is given
 * without checks. The one member with logic is NorreZoReportServer, which reads and refills a
 * cache kept on ReportCenterMessage rather than on the instance. Callers must therefore populate
 * an instance before reading it, and the strings of one instance are never seen by another.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Microsoft.SharePoint;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.WebPartPages;
using System.Xml.Serialization;
using System.Web.Services;
using System.Net.Security;
using Microsoft.Office.Server.Search.Administration;
using System.Security.Permissions;
using System.Security.Principal;
using Microsoft.Office.Server;
using System.Data.SqlClient;
using Microsoft.SharePoint.Administration;

namespace ElsaRio
{
    /// <summary>
    /// Sealed, so no subclass can add or override members; the only constructor is the implicit
    /// public parameterless one. A new instance starts with every string field null, and only the
    /// property setters or direct writes to the public fields change that.
    /// </summary>
    public sealed class Resource
    {
        /// <summary>
        /// Backing fields for the Common* properties below, one field per property. They are
        /// separate from the look-alike SearchUsage, MostActive and SPIndex fields further down, so
        /// setting one of a similar pair leaves the other null or unchanged.
        /// </summary>
        private string m_CommonActionString;
        private string m_CommonEditString;
        private string m_CommonDisplayString;
        private string m_CommonSettingsString;
        private string m_CommonExportToDataSheetString;
        private string m_CommonExportToScreenShotString;
        private string m_CommonTimeWindowString;
        private string m_CommonIntervalString;
        private string m_CommonSecondsString;
        private string m_CommonMinutesString;
        private string m_CommonPrintString;
        private string m_CommonTimeString;
        private string m_CommonOkString;
        private string m_CommonCancelString;
        private string m_CommonGraphSettingsString;
        private string m_CommonDetailsString;
        private string m_CommonOfString;
        private string m_CommonPagesString;
        /// <summary>
        /// Four independent values, one per numbered property. Nothing in this class joins them,
        /// orders them or checks that all four are set, so a reader that shows them together gets
        /// null for any line that was never assigned.
        /// </summary>
        private string m_CommonLicense1LineString;
        private string m_CommonLicense2LineString;
        private string m_CommonLicense3LineString;
        private string m_CommonLicense4LineString;
        /// <summary>
        /// The DropControl values are stored apart from the SPIndexWebpart select-one value, even
        /// though the names look alike. A caller filling one drop-down's texts has to set the
        /// matching property in each group it uses.
        /// </summary>
        private string m_CommonDropControlLoadingString;
        private string m_CommonDropControlItemsString;
        private string m_CommonDropControlSelectOneString;
        private string m_CommonDropControlSelectAllString;
        private string m_CommonFormatString;
        private string m_CommonFromString;
        private string m_CommonToString;
        private string m_CommonShowCalendarString;
        private string m_CommonAscendingString;
        private string m_CommonDescendingString;
        private string m_CommonAddString;
        /// <summary>
        /// Public field and the User property share this one storage slot, so a write through
        /// either is seen by both. Unlike the other backing fields it can be changed directly,
        /// bypassing the property.
        /// </summary>
        public string m_User;
        /// <summary>
        /// NetworkWebpart strings
        /// </summary>
        private string m_NetworkAdapterNameString;
        /// <summary>
        /// Network fields: one field backs each Network* property of almost the same name.
        /// m_NetworkHostMachineString is a different slot from m_SPIndexWebpartHostMachineString,
        /// so the two host machine labels have to be set separately.
        /// </summary>
        private string m_NetworkHostMachineString;
        private string m_NetworkLinkSpeedString;
        private string m_NetworkLocalAreaConnectionString;
        private string m_NetworkStateString;
        private string m_NetworkTitleString;
        private string m_NetworkUtilizationString;
        private string m_NetworkWirelessNetworkConnectionString;
        private string m_NetworkLoadActiveAgentString;
        /// <summary>
        /// Status values, one field per NetworkStatus* property. Nothing here maps any numeric or
        /// enum state to one of these strings; whatever code picks a status text must pick the
        /// matching property itself, and an unset status reads as null.
        /// </summary>
        private string m_NetworkStatusDisconnectedString;
        private string m_NetworkStatusConnectingString;
        private string m_NetworkStatusConnectedString;
        private string m_NetworkStatusDisconnectingString;
        private string m_NetworkStatusHardwareNotPresentString;
        private string m_NetworkStatusHardwareDisabledString;
        private string m_NetworkStatusHardwareMalfunctionString;
        private string m_NetworkStatusMediaDisconnectedString;
        private string m_NetworkStatusAuthenticatingString;
        private string m_NetworkStatusAuthenticationsuccessfulString;
        private string m_NetworkStatusAuthenticationFailedString;
        private string m_NetworkStatusInvalidAddressString;
        private string m_NetworkStatusCredentialsRequiredString;
        private string m_NetworkStatusErrorString;
        /// <summary>
        /// Type values, one field per property. m_NetworkARCNETString and m_NetworkARCNET8782String
        /// lack the Type word that the neighbouring fields carry, and their properties keep that
        /// same spelling, so a search for NetworkType* will not list them.
        /// </summary>
        private string m_NetworkTypeEthernet8023String;
        private string m_NetworkTypeEthernet8025String;
        private string m_NetworkTypeFiberDistributedDataInterfaceString;
        private string m_NetworkTypeWideAreaNetworkString;
        private string m_NetworkTypeLocalTalkString;
        private string m_NetworkTypeEthernetUsingDIXHeaderFormatString;
        private string m_NetworkARCNETString;
        private string m_NetworkARCNET8782String;
        private string m_NetworkTypeATMString;
        private string m_NetworkTypeWirelessString;
        private string m_NetworkTypeInfraredWirelessString;
        private string m_NetworkTypeBpcString;
        private string m_NetworkTypeCoWanString;
        private string m_NetworkType1394String;
        /// <summary>
        /// SPIndexWebpart fields: general labels, alerts and table headings, one backing field per
        /// property of the same name without the m_ prefix.
        /// </summary>
        private string m_SPIndexWebpartFarmString;
        private string m_SPIndexWebpartSharedIndexProviderString;
        private string m_SPIndexWebpartSelectOneString;
        private string m_SPIndexWebpartHostMachineString;
        /// <summary>
        /// Alert texts for the SPIndexWebpart group. Like every field here they are null until a
        /// setter runs, so code that displays one of them when a lookup fails gets null if the
        /// instance was never filled.
        /// </summary>
        private string m_SPIndexWebpartReturnAveResultDtoNullAlert;
        private string m_SPIndexWebpartCanNotGetFarmAlert;
        private string m_SPIndexWebpartNoHostMachineAlert;
        private string m_SPIndexWebpartNoSharePointIndexServiceProviderAlert;
        private string m_SPIndexWebpartDefaultFileLocation;
        private string m_SPIndexWebpartIndexStatus;
        private string m_SPIndexWebpartItemsInIndex;
        private string m_SPIndexWebpartErrorsInLog;
        private string m_SPIndexWebpartCrawlRules;
        private string m_SPIndexWebpartDefaultContentAccessAccount;
        private string m_SPIndexWebpartManagedProperties;
        private string m_SPIndexWebpartSearchAlertsStatus;
        private string m_SPIndexWebpartPropagationStatus;
        private string m_SPIndexWebpartTypeString;
        private string m_SPIndexWebpartNameString;
        private string m_SPIndexWebpartStatusString;
        private string m_SPIndexWebpartNextFullCrawlString;
        private string m_SPIndexWebpartNextIncrementalCrawlString;
        private string m_SPIndexActionWebpartCrawlingSpeedString;
        /// <summary>
        /// These four use the longer SharePointIndexStatusWebpart prefix, and their properties keep
        /// it, so they do not turn up when searching for the SPIndexWebpart names.
        /// </summary>
        private string m_SharePointIndexStatusWebpartLoadFarmName;
        private string m_SharePointIndexStatusWebpartContentSourcesName;
        private string m_SharePointIndexStatusWebpartDefinedName;
        private string m_SharePointIndexStatusWebpartCrawlSettingsName;
        private string m_SPIndexWebpartFarmSharedServicesProviderString;
        private string m_SPIndexWebpartSpeedItemsString;
        /// <summary>
        /// SPIndexStatus fields: one text per index or component state, each behind its own
        /// property. Several overlap in meaning with the public SPIS fields further down (Online,
        /// Disabled, Recovering), but they are separate slots.
        /// </summary>
        private string m_SPIndexStatusIdleString;
        private string m_SPIndexStatusCrawlingFullString;
        private string m_SPIndexStatusPausedString;
        private string m_SPIndexStatusThrottledString;
        private string m_SPIndexStatusRecoveringString;
        private string m_SPIndexStatusShuttingDownString;
        private string m_SPIndexStatusCrawlingIncrementalString;
        private string m_SPIndexStatusProcessingNotificationsString;
        private string m_SPIndexStatusCrawlStoppingString;
        private string m_SPIndexStatusCrawlPausingString;
        private string m_SPIndexStatusNoneString;
        private string m_SPIndexStatusOnlineString;
        private string m_SPIndexStatusDisabledString;
        private string m_SPIndexStatusOfflineString;
        private string m_SPIndexStatusUnprovisioningString;
        private string m_SPIndexStatusProvisioningString;
        private string m_SPIndexStatusUpgradingString;
        private string m_SPIndexStatusActiveString;
        private string m_SPIndexStatusInactiveString;
        private string m_SPIndexStatusNoPropagationString;
        private string m_SPIndexStatusPropagatingString;
        private string m_SPIndexStatusWaitingForInitializationString;
        private string m_SPIndexStatusQueryServerNotRespondingString;

        /// <summary>
        /// SPIndexWebpart strings
        /// </summary>
        public string SPISCrawlStatus;
        /// <summary>
        /// Public fields with no properties and no m_ prefix. Callers read and write them directly,
        /// so nothing can intercept an assignment. They start null like the private fields and are
        /// set one by one.
        /// </summary>
        public string SPISBackgroundActivity;
        public string SPISRecentCrawlRate;
        public string SPISSearchableItems;
        public string SPISRecentQueryRate;
        public string SPISPropagationStatus;
        public string SPISDefaultContentAccessAccount;
        public string SPISContactEmailAddress;
        public string SPISProxyServer;
        public string SPISScopesUpdateStatus;
        public string SPISScopesUpdateSchedule;
        public string SPISScopesNeedingUpdate;
        public string SPISSearchAlertsStatus;
        public string SPISQueryLogging;
        /// <summary>
        /// Topology, category, server and component labels, each a separate public field. Nothing
        /// here groups them into a table or enforces that they are filled together.
        /// </summary>
        public string SPISSearchApplicationTopology;
        public string SPISCategory;
        public string SPISServerName;
        public string SPISStatus;
        public string SPISSystemStatus;
        public string SPISAdmin;
        public string SPISCrawl;
        public string SPISAdministrationComponent;
        public string SPISAdministrationDatabase;
        public string SPISCrawlDatabase;
        public string SPISPropertyDatabase;
        public string SPISCrawlComponent;
        public string SPISQueryComponent;
        public string SPISIndexPartition;
        public string SPISSetupTopology;
        /// <summary>
        /// Component state texts. SPISOnline, SPISDisabled and SPISRecovering live apart from
        /// SPIndexStatusOnlineString, SPIndexStatusDisabledString and
        /// SPIndexStatusRecoveringString, so setting one set leaves the other null.
        /// </summary>
        public string SPISInitializing;
        public string SPISOnline;
        public string SPISNotResponding;
        public string SPISDisabled;
        public string SPISRecovering;
        public string SPISDeleting;
        public string SPISDatabases;
        /// <summary>
        /// A public field named in the property style, with no m_ prefix and no wrapping property.
        /// Reads and writes go straight to this slot.
        /// </summary>
        public string SPIndexWebpartSearchServiceApplicationString;

        /// <summary>
        /// MostActiveActionWebparts fields, one per property with Name at the end. They are
        /// separate from the Common action, edit, settings, display and print fields, so each
        /// group's text is set on its own.
        /// </summary>
        private string m_MostActiveActionWebpartsActionName;
        private string m_MostActiveActionWebpartsSettingsName;
        private string m_MostActiveActionWebpartsEditName;
        private string m_MostActiveActionWebpartsGenerateReportTypeName;
        private string m_MostActiveActionWebpartsExportName;
        private string m_MostActiveActionWebpartsPrintName;
        private string m_MostActiveActionWebpartsStartTimeName;
        private string m_MostActiveActionWebpartsImageShowCalendarName;
        private string m_MostActiveActionWebpartsEndTimeName;
        private string m_MostActiveActionWebpartsDisplayName;
        private string m_MostActiveActionWebpartsPerPageName;
        private string m_MostActiveActionWebpartsDisplayButtonName;
        /// <summary>
        /// MostActiveDetail fields, one per property of the same name without m_.
        /// </summary>
        private string m_MostActiveDetailReportReviewName;
        private string m_MostActiveDetailJobNameStringName;
        private string m_MostActiveDetailJobTitleName;
        private string m_MostActiveDetailDepartmentName;
        private string m_MostActiveDetailWorkEMailName;
        private string m_MostActiveDetailLoginNameName;
        private string m_MostActiveDetailPictureName;
        private string m_MostActiveDetailUrlName;

        /// <summary>
        /// SiteUsage fields, one per property of the same name without m_. m_SiteUsageHitsString is
        /// a different slot from m_SearchUsageHitsString.
        /// </summary>
        private string m_SiteUsageAllTimeString;
        private string m_SiteUsageDaysString;
        private string m_SiteUsageHitPagesString;
        private string m_SiteUsageHitSitesString;
        private string m_SiteUsageHitListsString;
        private string m_SiteUsageHitItemsString;
        private string m_SiteUsageHitsString;
        private string m_SiteUsageLastRecentDayString;
        private string m_SiteUsageLastString;
        private string m_SiteUsageOrderString;
        private string m_SiteUsagePagesString;
        private string m_SiteUsageSiteCollectionString;
        private string m_SiteUsageSitesString;
        private string m_SiteUsageSiteUsageString;
        private string m_SiteUsageTimeRangeString;
        private string m_SiteUsageTopHitsString;
        private string m_SiteUsageBottomHitsString;
        private string m_SiteUsageTopString;
        private string m_SiteUsageBottomString;
        private string m_SiteUsageTotalHitsString;
        private string m_SiteUsageUsersString;
        private string m_SiteUsageMonthsString;
        private string m_SiteUsageListsString;
        private string m_SiteUsageItemsString;
        /// <summary>
        /// Backs SiteUsage1to100. It holds only a string; nothing in this class parses it or limits
        /// any number to a range.
        /// </summary>
        private string m_SiteUsage1to100;

        /// <summary>
        /// SearchUsageWebpart
        /// </summary>
        private string m_SearchUsageAdvanceSettingsString;
        /// <summary>
        /// SearchUsage fields. Most are exposed through SearchUsage* properties of the same name,
        /// but the month, day, cancel and message fields further down are reached through shorter
        /// property names.
        /// </summary>
        private string m_SearchUsageAxisRulesString;
        private string m_SearchUsageCriteriaString;
        private string m_SearchUsageDeleteString;
        /// <summary>
        /// Separate from m_CommonDescendingString, so the search usage and common descending texts
        /// can differ or be set independently.
        /// </summary>
        private string m_SearchUsageDescendingString;
        private string m_SearchUsageDetailsString;
        private string m_SearchUsageDisplayString;
        private string m_SearchUsageFiltersettingsString;
        private string m_SearchUsageFromString;
        private string m_SearchUsageGraphSettingsString;
        private string m_SearchUsageitemsString;
        private string m_SearchUsageOccurrencesString;
        private string m_SearchUsageOrderString;
        private string m_SearchUsagePerPageString;
        private string m_SearchUsagerecordsString;
        private string m_SearchUsageSearchScopesCriteriaString;
        private string m_SearchUsageSearchScopesString;
        private string m_SearchUsageSearchTermsString;
        private string m_SearchUsageSearchUsageString;
        private string m_SearchUsageSelectColumnsString;
        private string m_SearchUsageSelectthecolumnsthatwillappearontheDetailTableString;
        private string m_SearchUsageShowchartwithallrecordsString;
        private string m_SearchUsageShowtopString;
        private string m_SearchUsageSortbyString;
        private string m_SearchUsageTermHitsString;
        private string m_SearchUsageTimeString;
        private string m_SearchUsageTimeWindowString;
        private string m_SearchUsageToString;
        private string m_SearchUsageTypeString;
        private string m_SearchUsageXAxisString;
        private string m_SearchUsageHitsString;
        private string m_SearchUsageScopeHitsString;
        /// <summary>
        /// Reached through the properties January through December, which drop the SearchUsage
        /// prefix. Twelve separate slots, each null until its own setter runs.
        /// </summary>
        private string m_SearchUsageJanuary;
        private string m_SearchUsageFebruary;
        private string m_SearchUsageMarch;
        private string m_SearchUsageApril;
        private string m_SearchUsageMay;
        private string m_SearchUsageJune;
        private string m_SearchUsageJuly;
        private string m_SearchUsageAugust;
        private string m_SearchUsageSeptember;
        private string m_SearchUsageOctober;
        private string m_SearchUsageNovember;
        private string m_SearchUsageDecember;
        /// <summary>
        /// Reached through the properties Su, Mo, Tu, We, Th, Fr and Sa. There are seven slots, and
        /// each must be set on its own.
        /// </summary>
        private string m_SearchUsageSu;
        private string m_SearchUsageMo;
        private string m_SearchUsageTu;
        private string m_SearchUsageWe;
        private string m_SearchUsageTh;
        private string m_SearchUsageFr;
        private string m_SearchUsageSa;
        /// <summary>
        /// Exposed by the lowercase property cancel, not by CommonCancelString; the two cancel
        /// texts live in different fields.
        /// </summary>
        private string m_SearchUsageCancel;
        /// <summary>
        /// These seven fields have no m_ prefix and are exposed by properties whose names differ
        /// only by an initial capital (hour and Hour). C# treats the two as distinct members.
        /// </summary>
        private string hour;
        private string second;
        private string minute;
        private string lastMonth;
        private string nextMonth;
        private string lastYear;
        private string nextYear;

        /// <summary>
        /// Message fields reached through laterThanEndTime, earlyThanCurrentTime and
        /// theSpecifiedTime. Their property names drop both the SearchUsage and Common parts of the
        /// field names.
        /// </summary>
        private string m_SearchUsageCommonLaterThanEndTime;
        private string m_SearchUsageCommonEarlyThanCurrentTime;
        private string m_SearchUsageCommonTheSpecifiedTime;
        /// <summary>
        /// Reached through EnterSearchCriteria and NoDataForTheCurrentChart, whose names lack the
        /// SearchUsage prefix the fields carry.
        /// </summary>
        private string m_SearchUsageEnterSearchCriteria;
        private string m_SearchUsageNoDataForTheCurrentChart;
        /// <summary>
        /// Reached through SearchUsageEnterExistCriteriaString, which adds a String suffix that
        /// this field lacks.
        /// </summary>
        private string m_SearchUsageEnterExistCriteria;
        private string m_SearchUsageSecurityTrimmingAlert;

        /// <summary>
        /// Three separate fields. Nothing here makes them mutually exclusive or derives one from
        /// another; each is just a stored text.
        /// </summary>
        private string m_IncludeAllUsers;
        private string m_IncludeUsers;
        private string m_ExcludeUsers;

        /// <summary>
        /// Connection details of the report server. They are fetched until a lookup gets a host,
        /// then shared, because the cache is a static member of ReportCenterMessage and not part
        /// of this instance. Every Resource object, and any other code that reads or clears
        /// ReportCenterMessage.mServerInfo, therefore sees the same value.
        /// </summary>
        public ServerInfo NorreZoReportServer
        {
            // Reads and, when needed, refills ReportCenterMessage.mServerInfo on every access. A
            // read can therefore call out to GetServerPortAndName more than once over the life of
            // the program until a lookup returns a host.
            get
            {
                // The lookup runs only while the cached value is null or holds no host. A lookup
                // that got no host is stored, and the next read tries the lookup again.
                if (ReportCenterMessage.mServerInfo == null || string.IsNullOrEmpty(ReportCenterMessage.mServerInfo.HostName))
                {
                    // Overwrites the cache with whatever the lookup returns. If it returns null,
                    // the next read sees null and looks up again. If it returns an object with an
                    // empty HostName, that object is cached and also retried on the next read.
                    ReportCenterMessage.mServerInfo = ReportCenterMessage.GetServerPortAndName();
                }
                // Returns the static value, not a copy kept in this instance. Callers can get null
                // or an object with no host name when the lookup found none, and should check
                // HostName before use.
                return ReportCenterMessage.mServerInfo;
            }
        }

        /// <summary>
        /// Wraps the public m_User field with no checks. Null or empty is stored as given, and a
        /// direct write to m_User shows up here.
        /// </summary>
        public string User
        {
            get
            {
                return m_User;
            }
            set
            {
                m_User = value;
            }
        }

        //--Resource REGION--

        public string CommonAddString
        {
            get
            {
                return m_CommonAddString;
            }
            set
            {
                m_CommonAddString = value;
            }
        }
        /// <summary>
        /// Separate from SearchUsageDescendingString; the common ascending and descending pair and
        /// the search usage one do not share storage.
        /// </summary>
        public string CommonDescendingString
        {
            get
            {
                return m_CommonDescendingString;
            }
            set
            {
                m_CommonDescendingString = value;
            }
        }
        public string CommonAscendingString
        {
            get
            {
                return m_CommonAscendingString;
            }
            set
            {
                m_CommonAscendingString = value;
            }
        }
        public string CommonShowCalendarString
        {
            get
            {
                return m_CommonShowCalendarString;
            }
            set
            {
                m_CommonShowCalendarString = value;
            }
        }
        /// <summary>
        /// Stored as given. Nothing in this class applies it as a format pattern or checks what it
        /// contains.
        /// </summary>
        public string CommonFormatString
        {
            get
            {
                return m_CommonFormatString;
            }
            set
            {
                m_CommonFormatString = value;
            }
        }
        /// <summary>
        /// Independent of SearchUsageFromString and SearchUsageToString. Setting the common From
        /// and To texts does not fill the search usage pair.
        /// </summary>
        public string CommonFromString
        {
            get
            {
                return m_CommonFromString;
            }
            set
            {
                m_CommonFromString = value;
            }
        }
        public string CommonToString
        {
            get
            {
                return m_CommonToString;
            }
            set
            {
                m_CommonToString = value;
            }
        }
        /// <summary>
        /// Each numbered line has its own property. A reader that wants all four must read the four
        /// properties, and any line never set comes back null.
        /// </summary>
        public string CommonLicense1LineString
        {
            get
            {
                return m_CommonLicense1LineString;
            }
            set
            {
                m_CommonLicense1LineString = value;
            }
        }
        public string CommonLicense2LineString
        {
            get
            {
                return m_CommonLicense2LineString;
            }
            set
            {
                m_CommonLicense2LineString = value;
            }
        }
        public string CommonLicense3LineString
        {
            get
            {
                return m_CommonLicense3LineString;
            }
            set
            {
                m_CommonLicense3LineString = value;
            }
        }
        public string CommonLicense4LineString
        {
            get
            {
                return m_CommonLicense4LineString;
            }
            set
            {
                m_CommonLicense4LineString = value;
            }
        }
        /// <summary>
        /// Separate from SearchUsageDetailsString.
        /// </summary>
        public string CommonDetailsString
        {
            get
            {
                return m_CommonDetailsString;
            }
            set
            {
                m_CommonDetailsString = value;
            }
        }
        /// <summary>
        /// CommonOfString and CommonPagesString are stored separately. Nothing here builds a
        /// combined page text from them, so whatever shows paging joins them itself.
        /// </summary>
        public string CommonOfString
        {
            get
            {
                return m_CommonOfString;
            }
            set
            {
                m_CommonOfString = value;
            }
        }
        public string CommonPagesString
        {
            get
            {
                return m_CommonPagesString;
            }
            set
            {
                m_CommonPagesString = value;
            }
        }
        public string CommonOkString
        {
            get
            {
                return m_CommonOkString;
            }
            set
            {
                m_CommonOkString = value;
            }
        }
        /// <summary>
        /// Separate from the lowercase cancel property, which reads m_SearchUsageCancel.
        /// </summary>
        public string CommonCancelString
        {
            get
            {
                return m_CommonCancelString;
            }
            set
            {
                m_CommonCancelString = value;
            }
        }
        /// <summary>
        /// Separate from SearchUsageGraphSettingsString.
        /// </summary>
        public string CommonGraphSettingsString
        {
            get
            {
                return m_CommonGraphSettingsString;
            }
            set
            {
                m_CommonGraphSettingsString = value;
            }
        }
        /// <summary>
        /// Separate from SearchUsageTimeString.
        /// </summary>
        public string CommonTimeString
        {
            get
            {
                return m_CommonTimeString;
            }
            set
            {
                m_CommonTimeString = value;
            }
        }
        /// <summary>
        /// Separate from MostActiveActionWebpartsActionName; the same holds for Edit, Settings,
        /// Display and Print, each of which has a MostActive counterpart in its own field.
        /// </summary>
        public string CommonActionString
        {
            get
            {
                return m_CommonActionString;
            }
            set
            {
                m_CommonActionString = value;
            }
        }
        public string CommonEditString
        {
            get
            {
                return m_CommonEditString;
            }
            set
            {
                m_CommonEditString = value;
            }
        }
        public string CommonDisplayString
        {
            get
            {
                return m_CommonDisplayString;
            }
            set
            {
                m_CommonDisplayString = value;
            }
        }
        public string CommonSettingsString
        {
            get
            {
                return m_CommonSettingsString;
            }
            set
            {
                m_CommonSettingsString = value;
            }
        }
        public string CommonExportToDataSheetString
        {
            get
            {
                return m_CommonExportToDataSheetString;
            }
            set
            {
                m_CommonExportToDataSheetString = value;
            }
        }
        public string CommonExportToScreenShotString
        {
            get
            {
                return m_CommonExportToScreenShotString;
            }
            set
            {
                m_CommonExportToScreenShotString = value;
            }
        }
        /// <summary>
        /// Separate from SearchUsageTimeWindowString.
        /// </summary>
        public string CommonTimeWindowString
        {
            get
            {
                return m_CommonTimeWindowString;
            }
            set
            {
                m_CommonTimeWindowString = value;
            }
        }
        public string CommonIntervalString
        {
            get
            {
                return m_CommonIntervalString;
            }
            set
            {
                m_CommonIntervalString = value;
            }
        }
        /// <summary>
        /// CommonSecondsString and CommonMinutesString use their own fields, distinct from the
        /// Second and Minute properties, which read the fields second and minute.
        /// </summary>
        public string CommonSecondsString
        {
            get
            {
                return m_CommonSecondsString;
            }
            set
            {
                m_CommonSecondsString = value;
            }
        }
        public string CommonMinutesString
        {
            get
            {
                return m_CommonMinutesString;
            }
            set
            {
                m_CommonMinutesString = value;
            }
        }
        public string CommonPrintString
        {
            get
            {
                return m_CommonPrintString;
            }
            set
            {
                m_CommonPrintString = value;
            }
        }
        public string CommonDropControlLoadingString
        {
            get
            {
                return m_CommonDropControlLoadingString;
            }
            set
            {
                m_CommonDropControlLoadingString = value;
            }
        }
        public string CommonDropControlItemsString
        {
            get
            {
                return m_CommonDropControlItemsString;
            }
            set
            {
                m_CommonDropControlItemsString = value;
            }
        }
        /// <summary>
        /// Separate from SPIndexWebpartSelectOneString.
        /// </summary>
        public string CommonDropControlSelectOneString
        {
            get
            {
                return m_CommonDropControlSelectOneString;
            }
            set
            {
                m_CommonDropControlSelectOneString = value;
            }
        }

        /// <summary>
        /// Like the other DropControl values it is a plain stored text. Nothing here ties it to any
        /// selection logic.
        /// </summary>
        public string CommonDropControlSelectAllString
        {
            get
            {
                return m_CommonDropControlSelectAllString;
            }
            set
            {
                m_CommonDropControlSelectAllString = value;
            }
        }
        //--------------NetworkWebpart--------------
        public string NetworkTypeEthernet8023String
        {
            get
            {
                return m_NetworkTypeEthernet8023String;
            }
            set
            {
                m_NetworkTypeEthernet8023String = value;
            }
        }
        /// <summary>
        /// Network type properties: each reads and writes exactly one m_NetworkType* field of the
        /// same name with no conversion.
        /// </summary>
        public string NetworkTypeEthernet8025String
        {
            get
            {
                return m_NetworkTypeEthernet8025String;
            }
            set
            {
                m_NetworkTypeEthernet8025String = value;
            }
        }
        public string NetworkTypeFiberDistributedDataInterfaceString
        {
            get
            {
                return m_NetworkTypeFiberDistributedDataInterfaceString;
            }
            set
            {
                m_NetworkTypeFiberDistributedDataInterfaceString = value;
            }
        }
        public string NetworkTypeWideAreaNetworkString
        {
            get
            {
                return m_NetworkTypeWideAreaNetworkString;
            }
            set
            {
                m_NetworkTypeWideAreaNetworkString = value;
            }
        }
        public string NetworkTypeLocalTalkString
        {
            get
            {
                return m_NetworkTypeLocalTalkString;
            }
            set
            {
                m_NetworkTypeLocalTalkString = value;
            }
        }
        public string NetworkTypeEthernetUsingDIXHeaderFormatString
        {
            get
            {
                return m_NetworkTypeEthernetUsingDIXHeaderFormatString;
            }
            set
            {
                m_NetworkTypeEthernetUsingDIXHeaderFormatString = value;
            }
        }
        /// <summary>
        /// Both ARCNET properties leave out the Type part of the name that their neighbours use,
        /// matching their backing fields.
        /// </summary>
        public string NetworkARCNETString
        {
            get
            {
                return m_NetworkARCNETString;
            }
            set
            {
                m_NetworkARCNETString = value;
            }
        }

        public string NetworkARCNET8782String
        {
            get
            {
                return m_NetworkARCNET8782String;
            }
            set
            {
                m_NetworkARCNET8782String = value;
            }
        }

        public string NetworkTypeATMString
        {
            get
            {
                return m_NetworkTypeATMString;
            }
            set
            {
                m_NetworkTypeATMString = value;
            }
        }
        public string NetworkTypeWirelessString
        {
            get
            {
                return m_NetworkTypeWirelessString;
            }
            set
            {
                m_NetworkTypeWirelessString = value;
            }
        }
        public string NetworkTypeInfraredWirelessString
        {
            get
            {
                return m_NetworkTypeInfraredWirelessString;
            }
            set
            {
                m_NetworkTypeInfraredWirelessString = value;
            }
        }
        public string NetworkTypeBpcString
        {
            get
            {
                return m_NetworkTypeBpcString;
            }
            set
            {
                m_NetworkTypeBpcString = value;
            }
        }
        public string NetworkTypeCoWanString
        {
            get
            {
                return m_NetworkTypeCoWanString;
            }
            set
            {
                m_NetworkTypeCoWanString = value;
            }
        }
        public string NetworkType1394String
        {
            get
            {
                return m_NetworkType1394String;
            }
            set
            {
                m_NetworkType1394String = value;
            }
        }

        /// <summary>
        /// Plain stored text, null until set.
        /// </summary>
        public string NetworkLoadActiveAgentString
        {
            get
            {
                return m_NetworkLoadActiveAgentString;
            }
            set
            {
                m_NetworkLoadActiveAgentString = value;
            }
        }

        public string NetworkAdapterNameString
        {
            get
            {
                return m_NetworkAdapterNameString;
            }
            set
            {
                m_NetworkAdapterNameString = value;
            }
        }
        /// <summary>
        /// Separate from SPIndexWebpartHostMachineString, so each group's host machine label is set
        /// on its own.
        /// </summary>
        public string NetworkHostMachineString
        {
            get
            {
                return m_NetworkHostMachineString;
            }
            set
            {
                m_NetworkHostMachineString = value;
            }
        }
        public string NetworkLinkSpeedString
        {
            get
            {
                return m_NetworkLinkSpeedString;
            }
            set
            {
                m_NetworkLinkSpeedString = value;
            }
        }
        public string NetworkLocalAreaConnectionString
        {
            get
            {
                return m_NetworkLocalAreaConnectionString;
            }
            set
            {
                m_NetworkLocalAreaConnectionString = value;
            }
        }

        public string NetworkStateString
        {
            get
            {
                return m_NetworkStateString;
            }
            set
            {
                m_NetworkStateString = value;
            }
        }

        public string NetworkTitleString
        {
            get
            {
                return m_NetworkTitleString;
            }
            set
            {
                m_NetworkTitleString = value;
            }
        }

        public string NetworkUtilizationString
        {
            get
            {
                return m_NetworkUtilizationString;
            }
            set
            {
                m_NetworkUtilizationString = value;
            }
        }

        public string NetworkWirelessNetworkConnectionString
        {
            get
            {
                return m_NetworkWirelessNetworkConnectionString;
            }
            set
            {
                m_NetworkWirelessNetworkConnectionString = value;
            }
        }

        /// <summary>
        /// Network status properties: one per status field, each a direct read and write. Choosing
        /// which one to show for a given adapter state is left to the caller.
        /// </summary>
        public string NetworkStatusDisconnectedString
        {
            get
            {
                return m_NetworkStatusDisconnectedString;
            }
            set
            {
                m_NetworkStatusDisconnectedString = value;
            }
        }
        public string NetworkStatusConnectingString
        {
            get
            {
                return m_NetworkStatusConnectingString;
            }
            set
            {
                m_NetworkStatusConnectingString = value;
            }
        }
        public string NetworkStatusConnectedString
        {
            get
            {
                return m_NetworkStatusConnectedString;
            }
            set
            {
                m_NetworkStatusConnectedString = value;
            }
        }
        public string NetworkStatusDisconnectingString
        {
            get
            {
                return m_NetworkStatusDisconnectingString;
            }
            set
            {
                m_NetworkStatusDisconnectingString = value;
            }
        }
        public string NetworkStatusHardwareNotPresentString
        {
            get
            {
                return m_NetworkStatusHardwareNotPresentString;
            }
            set
            {
                m_NetworkStatusHardwareNotPresentString = value;
            }
        }
        public string NetworkStatusHardwareDisabledString
        {
            get
            {
                return m_NetworkStatusHardwareDisabledString;
            }
            set
            {
                m_NetworkStatusHardwareDisabledString = value;
            }
        }
        public string NetworkStatusHardwareMalfunctionString
        {
            get
            {
                return m_NetworkStatusHardwareMalfunctionString;
            }
            set
            {
                m_NetworkStatusHardwareMalfunctionString = value;
            }
        }
        public string NetworkStatusMediaDisconnectedString
        {
            get
            {
                return m_NetworkStatusMediaDisconnectedString;
            }
            set
            {
                m_NetworkStatusMediaDisconnectedString = value;
            }
        }
        public string NetworkStatusAuthenticatingString
        {
            get
            {
                return m_NetworkStatusAuthenticatingString;
            }
            set
            {
                m_NetworkStatusAuthenticatingString = value;
            }
        }
        /// <summary>
        /// The lowercase s in the name is part of the member name, and callers must use it exactly.
        /// </summary>
        public string NetworkStatusAuthenticationsuccessfulString
        {
            get
            {
                return m_NetworkStatusAuthenticationsuccessfulString;
            }
            set
            {
                m_NetworkStatusAuthenticationsuccessfulString = value;
            }
        }
        public string NetworkStatusAuthenticationFailedString
        {
            get
            {
                return m_NetworkStatusAuthenticationFailedString;
            }
            set
            {
                m_NetworkStatusAuthenticationFailedString = value;
            }
        }
        public string NetworkStatusInvalidAddressString
        {
            get
            {
                return m_NetworkStatusInvalidAddressString;
            }
            set
            {
                m_NetworkStatusInvalidAddressString = value;
            }
        }
        public string NetworkStatusCredentialsRequiredString
        {
            get
            {
                return m_NetworkStatusCredentialsRequiredString;
            }
            set
            {
                m_NetworkStatusCredentialsRequiredString = value;
            }
        }
        public string NetworkStatusErrorString
        {
            get
            {
                return m_NetworkStatusErrorString;
            }
            set
            {
                m_NetworkStatusErrorString = value;
            }
        }

        //--------------SPIndexWebpart--------------
        public string SPIndexStatusIdleString
        {
            get
            {
                return m_SPIndexStatusIdleString;
            }
            set
            {
                m_SPIndexStatusIdleString = value;
            }
        }

        /// <summary>
        /// Index status properties: one per m_SPIndexStatus* field, direct read and write with no
        /// mapping from any status code.
        /// </summary>
        public string SPIndexStatusCrawlingFullString
        {
            get
            {
                return m_SPIndexStatusCrawlingFullString;
            }
            set
            {
                m_SPIndexStatusCrawlingFullString = value;
            }
        }
        public string SPIndexStatusPausedString
        {
            get
            {
                return m_SPIndexStatusPausedString;
            }
            set
            {
                m_SPIndexStatusPausedString = value;
            }
        }
        public string SPIndexStatusThrottledString
        {
            get
            {
                return m_SPIndexStatusThrottledString;
            }
            set
            {
                m_SPIndexStatusThrottledString = value;
            }
        }
        /// <summary>
        /// Separate from the public field SPISRecovering.
        /// </summary>
        public string SPIndexStatusRecoveringString
        {
            get
            {
                return m_SPIndexStatusRecoveringString;
            }
            set
            {
                m_SPIndexStatusRecoveringString = value;
            }
        }
        public string SPIndexStatusShuttingDownString
        {
            get
            {
                return m_SPIndexStatusShuttingDownString;
            }
            set
            {
                m_SPIndexStatusShuttingDownString = value;
            }
        }
        public string SPIndexStatusCrawlingIncrementalString
        {
            get
            {
                return m_SPIndexStatusCrawlingIncrementalString;
            }
            set
            {
                m_SPIndexStatusCrawlingIncrementalString = value;
            }
        }
        public string SPIndexStatusProcessingNotificationsString
        {
            get
            {
                return m_SPIndexStatusProcessingNotificationsString;
            }
            set
            {
                m_SPIndexStatusProcessingNotificationsString = value;
            }
        }
        public string SPIndexStatusCrawlStoppingString
        {
            get
            {
                return m_SPIndexStatusCrawlStoppingString;
            }
            set
            {
                m_SPIndexStatusCrawlStoppingString = value;
            }
        }
        public string SPIndexStatusCrawlPausingString
        {
            get
            {
                return m_SPIndexStatusCrawlPausingString;
            }
            set
            {
                m_SPIndexStatusCrawlPausingString = value;
            }
        }
        public string SPIndexStatusNoneString
        {
            get
            {
                return m_SPIndexStatusNoneString;
            }
            set
            {
                m_SPIndexStatusNoneString = value;
            }
        }
        /// <summary>
        /// Stored as given. Nothing here formats a speed or an item count into it.
        /// </summary>
        public string SPIndexWebpartSpeedItemsString
        {
            get
            {
                return m_SPIndexWebpartSpeedItemsString;
            }
            set
            {
                m_SPIndexWebpartSpeedItemsString = value;
            }
        }
        public string SPIndexWebpartFarmSharedServicesProviderString
        {
            get
            {
                return m_SPIndexWebpartFarmSharedServicesProviderString;
            }
            set
            {
                m_SPIndexWebpartFarmSharedServicesProviderString = value;
            }
        }
        /// <summary>
        /// These four properties keep the SharePointIndexStatusWebpart prefix of their fields.
        /// </summary>
        public string SharePointIndexStatusWebpartLoadFarmName
        {
            get
            {
                return m_SharePointIndexStatusWebpartLoadFarmName;
            }
            set
            {
                m_SharePointIndexStatusWebpartLoadFarmName = value;
            }
        }
        public string SharePointIndexStatusWebpartContentSourcesName
        {
            get
            {
                return m_SharePointIndexStatusWebpartContentSourcesName;
            }
            set
            {
                m_SharePointIndexStatusWebpartContentSourcesName = value;
            }
        }
        public string SharePointIndexStatusWebpartDefinedName
        {
            get
            {
                return m_SharePointIndexStatusWebpartDefinedName;
            }
            set
            {
                m_SharePointIndexStatusWebpartDefinedName = value;
            }
        }
        public string SharePointIndexStatusWebpartCrawlSettingsName
        {
            get
            {
                return m_SharePointIndexStatusWebpartCrawlSettingsName;
            }
            set
            {
                m_SharePointIndexStatusWebpartCrawlSettingsName = value;
            }
        }
        public string SPIndexWebpartFarmString
        {
            get
            {
                return m_SPIndexWebpartFarmString;
            }
            set
            {
                m_SPIndexWebpartFarmString = value;
            }
        }
        public string SPIndexWebpartSharedIndexProviderString
        {
            get
            {
                return m_SPIndexWebpartSharedIndexProviderString;
            }
            set
            {
                m_SPIndexWebpartSharedIndexProviderString = value;
            }
        }
        /// <summary>
        /// Separate from CommonDropControlSelectOneString.
        /// </summary>
        public string SPIndexWebpartSelectOneString
        {
            get
            {
                return m_SPIndexWebpartSelectOneString;
            }
            set
            {
                m_SPIndexWebpartSelectOneString = value;
            }
        }
        /// <summary>
        /// Separate from NetworkHostMachineString.
        /// </summary>
        public string SPIndexWebpartHostMachineString
        {
            get
            {
                return m_SPIndexWebpartHostMachineString;
            }
            set
            {
                m_SPIndexWebpartHostMachineString = value;
            }
        }
        /// <summary>
        /// Alert properties: each returns null if never set, so code that shows an alert from here
        /// depends on the instance having been filled first.
        /// </summary>
        public string SPIndexWebpartReturnAveResultDtoNullAlert
        {
            get
            {
                return m_SPIndexWebpartReturnAveResultDtoNullAlert;
            }
            set
            {
                m_SPIndexWebpartReturnAveResultDtoNullAlert = value;
            }
        }
        public string SPIndexWebpartCanNotGetFarmAlert
        {
            get
            {
                return m_SPIndexWebpartCanNotGetFarmAlert;
            }
            set
            {
                m_SPIndexWebpartCanNotGetFarmAlert = value;
            }
        }
        public string SPIndexWebpartNoHostMachineAlert
        {
            get
            {
                return m_SPIndexWebpartNoHostMachineAlert;
            }
            set
            {
                m_SPIndexWebpartNoHostMachineAlert = value;
            }
        }
        public string SPIndexWebpartNoSharePointIndexServiceProviderAlert
        {
            get
            {
                return m_SPIndexWebpartNoSharePointIndexServiceProviderAlert;
            }
            set
            {
                m_SPIndexWebpartNoSharePointIndexServiceProviderAlert = value;
            }
        }
        public string SPIndexWebpartDefaultFileLocation
        {
            get
            {
                return m_SPIndexWebpartDefaultFileLocation;
            }
            set
            {
                m_SPIndexWebpartDefaultFileLocation = value;
            }
        }
        public string SPIndexWebpartIndexStatus
        {
            get
            {
                return m_SPIndexWebpartIndexStatus;
            }
            set
            {
                m_SPIndexWebpartIndexStatus = value;
            }
        }
        public string SPIndexWebpartItemsInIndex
        {
            get
            {
                return m_SPIndexWebpartItemsInIndex;
            }
            set
            {
                m_SPIndexWebpartItemsInIndex = value;
            }
        }
        public string SPIndexWebpartErrorsInLog
        {
            get
            {
                return m_SPIndexWebpartErrorsInLog;
            }
            set
            {
                m_SPIndexWebpartErrorsInLog = value;
            }
        }
        public string SPIndexWebpartCrawlRules
        {
            get
            {
                return m_SPIndexWebpartCrawlRules;
            }
            set
            {
                m_SPIndexWebpartCrawlRules = value;
            }
        }
        public string SPIndexWebpartDefaultContentAccessAccount
        {
            get
            {
                return m_SPIndexWebpartDefaultContentAccessAccount;
            }
            set
            {
                m_SPIndexWebpartDefaultContentAccessAccount = value;
            }
        }
        public string SPIndexWebpartManagedProperties
        {
            get
            {
                return m_SPIndexWebpartManagedProperties;
            }
            set
            {
                m_SPIndexWebpartManagedProperties = value;
            }
        }
        public string SPIndexWebpartSearchAlertsStatus
        {
            get
            {
                return m_SPIndexWebpartSearchAlertsStatus;
            }
            set
            {
                m_SPIndexWebpartSearchAlertsStatus = value;
            }
        }
        public string SPIndexWebpartPropagationStatus
        {
            get
            {
                return m_SPIndexWebpartPropagationStatus;
            }
            set
            {
                m_SPIndexWebpartPropagationStatus = value;
            }
        }
        public string SPIndexWebpartTypeString
        {
            get
            {
                return m_SPIndexWebpartTypeString;
            }
            set
            {
                m_SPIndexWebpartTypeString = value;
            }
        }
        public string SPIndexWebpartNameString
        {
            get
            {
                return m_SPIndexWebpartNameString;
            }
            set
            {
                m_SPIndexWebpartNameString = value;
            }
        }
        public string SPIndexWebpartStatusString
        {
            get
            {
                return m_SPIndexWebpartStatusString;
            }
            set
            {
                m_SPIndexWebpartStatusString = value;
            }
        }
        public string SPIndexWebpartNextFullCrawlString
        {
            get
            {
                return m_SPIndexWebpartNextFullCrawlString;
            }
            set
            {
                m_SPIndexWebpartNextFullCrawlString = value;
            }
        }
        public string SPIndexWebpartNextIncrementalCrawlString
        {
            get
            {
                return m_SPIndexWebpartNextIncrementalCrawlString;
            }
            set
            {
                m_SPIndexWebpartNextIncrementalCrawlString = value;
            }
        }
        public string SPIndexActionWebpartCrawlingSpeedString
        {
            get
            {
                return m_SPIndexActionWebpartCrawlingSpeedString;
            }
            set
            {
                m_SPIndexActionWebpartCrawlingSpeedString = value;
            }
        }
        /// <summary>
        /// Separate from the public field SPISOnline.
        /// </summary>
        public string SPIndexStatusOnlineString
        {
            get
            {
                return m_SPIndexStatusOnlineString;
            }
            set
            {
                m_SPIndexStatusOnlineString = value;
            }
        }
        /// <summary>
        /// Separate from the public field SPISDisabled.
        /// </summary>
        public string SPIndexStatusDisabledString
        {
            get
            {
                return m_SPIndexStatusDisabledString;
            }
            set
            {
                m_SPIndexStatusDisabledString = value;
            }
        }
        public string SPIndexStatusOfflineString
        {
            get
            {
                return m_SPIndexStatusOfflineString;
            }
            set
            {
                m_SPIndexStatusOfflineString = value;
            }
        }
        public string SPIndexStatusUnprovisioningString
        {
            get
            {
                return m_SPIndexStatusUnprovisioningString;
            }
            set
            {
                m_SPIndexStatusUnprovisioningString = value;
            }
        }
        public string SPIndexStatusProvisioningString
        {
            get
            {
                return m_SPIndexStatusProvisioningString;
            }
            set
            {
                m_SPIndexStatusProvisioningString = value;
            }
        }
        public string SPIndexStatusUpgradingString
        {
            get
            {
                return m_SPIndexStatusUpgradingString;
            }
            set
            {
                m_SPIndexStatusUpgradingString = value;
            }
        }
        public string SPIndexStatusActiveString
        {
            get
            {
                return m_SPIndexStatusActiveString;
            }
            set
            {
                m_SPIndexStatusActiveString = value;
            }
        }
        public string SPIndexStatusInactiveString
        {
            get
            {
                return m_SPIndexStatusInactiveString;
            }
            set
            {
                m_SPIndexStatusInactiveString = value;
            }
        }
        public string SPIndexStatusNoPropagationString
        {
            get
            {
                return m_SPIndexStatusNoPropagationString;
            }
            set
            {
                m_SPIndexStatusNoPropagationString = value;
            }
        }
        public string SPIndexStatusPropagatingString
        {
            get
            {
                return m_SPIndexStatusPropagatingString;
            }
            set
            {
                m_SPIndexStatusPropagatingString = value;
            }
        }
        public string SPIndexStatusWaitingForInitializationString
        {
            get
            {
                return m_SPIndexStatusWaitingForInitializationString;
            }
            set
            {
                m_SPIndexStatusWaitingForInitializationString = value;
            }
        }
        /// <summary>
        /// Separate from the public field SPISNotResponding.
        /// </summary>
        public string SPIndexStatusQueryServerNotRespondingString
        {
            get
            {
                return m_SPIndexStatusQueryServerNotRespondingString;
            }
            set
            {
                m_SPIndexStatusQueryServerNotRespondingString = value;
            }
        }

        //--------------MostActiveActionWebpart--------------
        public string MostActiveActionWebpartsDisplayButtonName
        {
            // MostActiveActionWebparts properties: direct read and write of the matching fields,
            // independent of the Common action, edit, settings, display and print properties.
            get
            {
                return m_MostActiveActionWebpartsDisplayButtonName;
            }
            set
            {
                m_MostActiveActionWebpartsDisplayButtonName = value;
            }
        }

        public string MostActiveActionWebpartsPerPageName
        {
            get
            {
                return m_MostActiveActionWebpartsPerPageName;
            }
            set
            {
                m_MostActiveActionWebpartsPerPageName = value;
            }
        }
        public string MostActiveActionWebpartsDisplayName
        {
            get
            {
                return m_MostActiveActionWebpartsDisplayName;
            }
            set
            {
                m_MostActiveActionWebpartsDisplayName = value;
            }
        }
        public string MostActiveActionWebpartsEndTimeName
        {
            get
            {
                return m_MostActiveActionWebpartsEndTimeName;
            }
            set
            {
                m_MostActiveActionWebpartsEndTimeName = value;
            }
        }
        public string MostActiveActionWebpartsImageShowCalendarName
        {
            get
            {
                return m_MostActiveActionWebpartsImageShowCalendarName;
            }
            set
            {
                m_MostActiveActionWebpartsImageShowCalendarName = value;
            }
        }
        public string MostActiveActionWebpartsStartTimeName
        {
            get
            {
                return m_MostActiveActionWebpartsStartTimeName;
            }
            set
            {
                m_MostActiveActionWebpartsStartTimeName = value;
            }
        }
        public string MostActiveActionWebpartsPrintName
        {
            get
            {
                return m_MostActiveActionWebpartsPrintName;
            }
            set
            {
                m_MostActiveActionWebpartsPrintName = value;
            }
        }
        public string MostActiveActionWebpartsExportName
        {
            get
            {
                return m_MostActiveActionWebpartsExportName;
            }
            set
            {
                m_MostActiveActionWebpartsExportName = value;
            }
        }
        public string MostActiveActionWebpartsGenerateReportTypeName
        {
            get
            {
                return m_MostActiveActionWebpartsGenerateReportTypeName;
            }
            set
            {
                m_MostActiveActionWebpartsGenerateReportTypeName = value;
            }
        }
        public string MostActiveActionWebpartsEditName
        {
            get
            {
                return m_MostActiveActionWebpartsEditName;
            }
            set
            {
                m_MostActiveActionWebpartsEditName = value;
            }
        }
        public string MostActiveActionWebpartsSettingsName
        {
            get
            {
                return m_MostActiveActionWebpartsSettingsName;
            }
            set
            {
                m_MostActiveActionWebpartsSettingsName = value;
            }
        }

        public string MostActiveActionWebpartsActionName
        {
            get
            {
                return m_MostActiveActionWebpartsActionName;
            }
            set
            {
                m_MostActiveActionWebpartsActionName = value;
            }
        }
        /// <summary>
        /// MostActiveDetail properties: one per field, direct read and write.
        /// </summary>
        public string MostActiveDetailUrlName
        {
            get
            {
                return m_MostActiveDetailUrlName;
            }
            set
            {
                m_MostActiveDetailUrlName = value;
            }
        }
        public string MostActiveDetailPictureName
        {
            get
            {
                return m_MostActiveDetailPictureName;
            }
            set
            {
                m_MostActiveDetailPictureName = value;
            }
        }
        public string MostActiveDetailLoginNameName
        {
            get
            {
                return m_MostActiveDetailLoginNameName;
            }
            set
            {
                m_MostActiveDetailLoginNameName = value;
            }
        }
        public string MostActiveDetailWorkEMailName
        {
            get
            {
                return m_MostActiveDetailWorkEMailName;
            }
            set
            {
                m_MostActiveDetailWorkEMailName = value;
            }
        }
        public string MostActiveDetailDepartmentName
        {
            get
            {
                return m_MostActiveDetailDepartmentName;
            }
            set
            {
                m_MostActiveDetailDepartmentName = value;
            }
        }
        public string MostActiveDetailJobTitleName
        {
            get
            {
                return m_MostActiveDetailJobTitleName;
            }
            set
            {
                m_MostActiveDetailJobTitleName = value;
            }
        }
        /// <summary>
        /// The doubled String and Name parts are part of the member name as declared, and callers
        /// must spell it exactly.
        /// </summary>
        public string MostActiveDetailJobNameStringName
        {
            get
            {
                return m_MostActiveDetailJobNameStringName;
            }
            set
            {
                m_MostActiveDetailJobNameStringName = value;
            }
        }

        public string MostActiveDetailReportReviewName
        {
            get
            {
                return m_MostActiveDetailReportReviewName;
            }
            set
            {
                m_MostActiveDetailReportReviewName = value;
            }
        }

        /// <summary>
        /// SiteUsage properties begin here with no section marker; each reads and writes one
        /// m_SiteUsage* field of the same name.
        /// </summary>
        public string SiteUsageMonthsString
        {
            get
            {
                return m_SiteUsageMonthsString;
            }
            set
            {
                m_SiteUsageMonthsString = value;
            }
        }
        public string SiteUsageAllTimeString
        {
            get
            {
                return m_SiteUsageAllTimeString;
            }
            set
            {
                m_SiteUsageAllTimeString = value;
            }
        }
        public string SiteUsageDaysString
        {
            get
            {
                return m_SiteUsageDaysString;
            }
            set
            {
                m_SiteUsageDaysString = value;
            }
        }
        public string SiteUsageHitPagesString
        {
            get
            {
                return m_SiteUsageHitPagesString;
            }
            set
            {
                m_SiteUsageHitPagesString = value;
            }
        }
        public string SiteUsageHitSitesString
        {
            get
            {
                return m_SiteUsageHitSitesString;
            }
            set
            {
                m_SiteUsageHitSitesString = value;
            }
        }
        public string SiteUsageHitListsString
        {
            get
            {
                return m_SiteUsageHitListsString;
            }
            set
            {
                m_SiteUsageHitListsString = value;
            }
        }
        public string SiteUsageHitItemsString
        {
            get
            {
                return m_SiteUsageHitItemsString;
            }
            set
            {
                m_SiteUsageHitItemsString = value;
            }
        }
        /// <summary>
        /// Separate from SearchUsageHitsString.
        /// </summary>
        public string SiteUsageHitsString
        {
            get
            {
                return m_SiteUsageHitsString;
            }
            set
            {
                m_SiteUsageHitsString = value;
            }
        }
        public string SiteUsageLastRecentDayString
        {
            get
            {
                return m_SiteUsageLastRecentDayString;
            }
            set
            {
                m_SiteUsageLastRecentDayString = value;
            }
        }
        public string SiteUsageLastString
        {
            get
            {
                return m_SiteUsageLastString;
            }
            set
            {
                m_SiteUsageLastString = value;
            }
        }
        public string SiteUsageOrderString
        {
            get
            {
                return m_SiteUsageOrderString;
            }
            set
            {
                m_SiteUsageOrderString = value;
            }
        }
        public string SiteUsagePagesString
        {
            get
            {
                return m_SiteUsagePagesString;
            }
            set
            {
                m_SiteUsagePagesString = value;
            }
        }

        public string SiteUsageSiteCollectionString
        {
            get
            {
                return m_SiteUsageSiteCollectionString;
            }
            set
            {
                m_SiteUsageSiteCollectionString = value;
            }
        }

        public string SiteUsageSitesString
        {
            get
            {
                return m_SiteUsageSitesString;
            }
            set
            {
                m_SiteUsageSitesString = value;
            }
        }
        public string SiteUsageSiteUsageString
        {
            get
            {
                return m_SiteUsageSiteUsageString;
            }
            set
            {
                m_SiteUsageSiteUsageString = value;
            }
        }
        public string SiteUsageTimeRangeString
        {
            get
            {
                return m_SiteUsageTimeRangeString;
            }
            set
            {
                m_SiteUsageTimeRangeString = value;
            }
        }
        /// <summary>
        /// Top and bottom texts are four separate slots (TopHits, BottomHits, Top, Bottom), and
        /// none is derived from another.
        /// </summary>
        public string SiteUsageTopHitsString
        {
            get
            {
                return m_SiteUsageTopHitsString;
            }
            set
            {
                m_SiteUsageTopHitsString = value;
            }
        }
        public string SiteUsageBottomHitsString
        {
            get
            {
                return m_SiteUsageBottomHitsString;
            }
            set
            {
                m_SiteUsageBottomHitsString = value;
            }
        }
        public string SiteUsageTopString
        {
            get
            {
                return m_SiteUsageTopString;
            }
            set
            {
                m_SiteUsageTopString = value;
            }
        }
        public string SiteUsageBottomString
        {
            get
            {
                return m_SiteUsageBottomString;
            }
            set
            {
                m_SiteUsageBottomString = value;
            }
        }
        public string SiteUsageTotalHitsString
        {
            get
            {
                return m_SiteUsageTotalHitsString;
            }
            set
            {
                m_SiteUsageTotalHitsString = value;
            }
        }
        public string SiteUsageUsersString
        {
            get
            {
                return m_SiteUsageUsersString;
            }
            set
            {
                m_SiteUsageUsersString = value;
            }
        }
        public string SiteUsageListsString
        {
            get
            {
                return m_SiteUsageListsString;
            }
            set
            {
                m_SiteUsageListsString = value;
            }
        }
        public string SiteUsageItemsString
        {
            get
            {
                return m_SiteUsageItemsString;
            }
            set
            {
                m_SiteUsageItemsString = value;
            }
        }
        /// <summary>
        /// Returns the stored text only; nothing here turns it into a number or a 1 to 100 range.
        /// </summary>
        public string SiteUsage1to100
        {
            get
            {
                return m_SiteUsage1to100;
            }
            set
            {
                m_SiteUsage1to100 = value;
            }
        }

        /// <summary>
        /// The property name lacks the SearchUsage prefix that its backing field carries, so a
        /// search for the field name will not find this property.
        /// </summary>
        public string NoDataForTheCurrentChart
        {
            get
            {
                return m_SearchUsageNoDataForTheCurrentChart;
            }
            set
            {
                m_SearchUsageNoDataForTheCurrentChart = value;
            }
        }
        /// <summary>
        /// Same pattern as above: the property omits the SearchUsage prefix of
        /// m_SearchUsageEnterSearchCriteria.
        /// </summary>
        public string EnterSearchCriteria
        {
            get
            {
                return m_SearchUsageEnterSearchCriteria;
            }
            set
            {
                m_SearchUsageEnterSearchCriteria = value;
            }
        }
        /// <summary>
        /// The property adds a String suffix that its field m_SearchUsageEnterExistCriteria does
        /// not have.
        /// </summary>
        public string SearchUsageEnterExistCriteriaString
        {
            get
            {
                return m_SearchUsageEnterExistCriteria;
            }
            set
            {
                m_SearchUsageEnterExistCriteria = value;
            }
        }
        /// <summary>
        /// Lowercase property over m_SearchUsageCommonLaterThanEndTime. Nothing here compares any
        /// times; it only stores the text.
        /// </summary>
        public string laterThanEndTime
        {
            get
            {
                return m_SearchUsageCommonLaterThanEndTime;
            }
            set
            {
                m_SearchUsageCommonLaterThanEndTime = value;
            }
        }
        /// <summary>
        /// Lowercase property over m_SearchUsageCommonEarlyThanCurrentTime, a stored text with no
        /// time check of its own.
        /// </summary>
        public string earlyThanCurrentTime
        {
            get
            {
                return m_SearchUsageCommonEarlyThanCurrentTime;
            }
            set
            {
                m_SearchUsageCommonEarlyThanCurrentTime = value;
            }
        }
        /// <summary>
        /// Lowercase property over m_SearchUsageCommonTheSpecifiedTime.
        /// </summary>
        public string theSpecifiedTime
        {
            get
            {
                return m_SearchUsageCommonTheSpecifiedTime;
            }
            set
            {
                m_SearchUsageCommonTheSpecifiedTime = value;
            }
        }
        /// <summary>
        /// Lowercase property over m_SearchUsageCancel, separate from CommonCancelString.
        /// </summary>
        public string cancel
        {
            get
            {
                return m_SearchUsageCancel;
            }
            set
            {
                m_SearchUsageCancel = value;
            }
        }
        /// <summary>
        /// Month properties: each of the twelve reads and writes its own m_SearchUsage* field.
        /// Nothing indexes them by month number, so a caller wanting one by number picks the
        /// property itself.
        /// </summary>
        public string January
        {
            get
            {
                return m_SearchUsageJanuary;
            }
            set
            {
                m_SearchUsageJanuary = value;
            }
        }
        public string February
        {
            get
            {
                return m_SearchUsageFebruary;
            }
            set
            {
                m_SearchUsageFebruary = value;
            }
        }
        public string March
        {
            get
            {
                return m_SearchUsageMarch;
            }
            set
            {
                m_SearchUsageMarch = value;
            }
        }
        public string April
        {
            get
            {
                return m_SearchUsageApril;
            }
            set
            {
                m_SearchUsageApril = value;
            }
        }
        public string May
        {
            get
            {
                return m_SearchUsageMay;
            }
            set
            {
                m_SearchUsageMay = value;
            }
        }
        public string June
        {
            get
            {
                return m_SearchUsageJune;
            }
            set
            {
                m_SearchUsageJune = value;
            }
        }
        public string July
        {
            get
            {
                return m_SearchUsageJuly;
            }
            set
            {
                m_SearchUsageJuly = value;
            }
        }
        public string August
        {
            get
            {
                return m_SearchUsageAugust;
            }
            set
            {
                m_SearchUsageAugust = value;
            }
        }
        public string September
        {
            get
            {
                return m_SearchUsageSeptember;
            }
            set
            {
                m_SearchUsageSeptember = value;
            }
        }
        public string October
        {
            get
            {
                return m_SearchUsageOctober;
            }
            set
            {
                m_SearchUsageOctober = value;
            }
        }
        public string November
        {
            get
            {
                return m_SearchUsageNovember;
            }
            set
            {
                m_SearchUsageNovember = value;
            }
        }
        public string December
        {
            get
            {
                return m_SearchUsageDecember;
            }
            set
            {
                m_SearchUsageDecember = value;
            }
        }
        /// <summary>
        /// Su, Mo, Tu, We, Th, Fr and Sa each read and write their own m_SearchUsage field of the
        /// same suffix. There is no array or index over them.
        /// </summary>
        public string Su
        {
            get
            {
                return m_SearchUsageSu;
            }
            set
            {
                m_SearchUsageSu = value;
            }
        }
        public string Mo
        {
            get
            {
                return m_SearchUsageMo;
            }
            set
            {
                m_SearchUsageMo = value;
            }
        }
        public string Tu
        {
            get
            {
                return m_SearchUsageTu;
            }
            set
            {
                m_SearchUsageTu = value;
            }
        }
        public string We
        {
            get
            {
                return m_SearchUsageWe;
            }
            set
            {
                m_SearchUsageWe = value;
            }
        }
        public string Th
        {
            get
            {
                return m_SearchUsageTh;
            }
            set
            {
                m_SearchUsageTh = value;
            }
        }
        public string Fr
        {
            get
            {
                return m_SearchUsageFr;
            }
            set
            {
                m_SearchUsageFr = value;
            }
        }
        public string Sa
        {
            get
            {
                return m_SearchUsageSa;
            }
            set
            {
                m_SearchUsageSa = value;
            }
        }
        /// <summary>
        /// Hour, Second and Minute wrap the unprefixed fields hour, second and minute, apart from
        /// CommonSecondsString and CommonMinutesString.
        /// </summary>
        public string Hour
        {
            get
            {
                return hour;
            }
            set
            {
                hour = value;
            }
        }
        public string Second
        {
            get
            {
                return second;
            }
            set
            {
                second = value;
            }
        }
        public string Minute
        {
            get
            {
                return minute;
            }
            set
            {
                minute = value;
            }
        }
        /// <summary>
        /// LastMonth, NextMonth, LastYear and NextYear wrap the unprefixed fields of the same names
        /// in lower camel case.
        /// </summary>
        public string LastMonth
        {
            get
            {
                return lastMonth;
            }
            set
            {
                lastMonth = value;
            }
        }
        public string NextMonth
        {
            get
            {
                return nextMonth;
            }
            set
            {
                nextMonth = value;
            }
        }
        public string LastYear
        {
            get
            {
                return lastYear;
            }
            set
            {
                lastYear = value;
            }
        }
        public string NextYear
        {
            get
            {
                return nextYear;
            }
            set
            {
                nextYear = value;
            }
        }
        /// <summary>
        /// Separate from SiteUsageHitsString.
        /// </summary>
        public string SearchUsageHitsString
        {
            get
            {
                return m_SearchUsageHitsString;
            }
            set
            {
                m_SearchUsageHitsString = value;
            }
        }
        public string SearchUsageScopeHitsString
        {
            get
            {
                return m_SearchUsageScopeHitsString;
            }
            set
            {
                m_SearchUsageScopeHitsString = value;
            }
        }

        /// <summary>
        /// SearchUsage properties: each reads and writes one m_SearchUsage* field of the same name,
        /// with no checks.
        /// </summary>
        public string SearchUsageAdvanceSettingsString
        {
            get
            {
                return m_SearchUsageAdvanceSettingsString;
            }
            set
            {
                m_SearchUsageAdvanceSettingsString = value;
            }
        }
        public string SearchUsageAxisRulesString
        {
            get
            {
                return m_SearchUsageAxisRulesString;
            }
            set
            {
                m_SearchUsageAxisRulesString = value;
            }
        }
        public string SearchUsageCriteriaString
        {
            get
            {
                return m_SearchUsageCriteriaString;
            }
            set
            {
                m_SearchUsageCriteriaString = value;
            }
        }
        public string SearchUsageDeleteString
        {
            get
            {
                return m_SearchUsageDeleteString;
            }
            set
            {
                m_SearchUsageDeleteString = value;
            }
        }
        /// <summary>
        /// Separate from CommonDescendingString.
        /// </summary>
        public string SearchUsageDescendingString
        {
            get
            {
                return m_SearchUsageDescendingString;
            }
            set
            {
                m_SearchUsageDescendingString = value;
            }
        }
        public string SearchUsageDetailsString
        {
            get
            {
                return m_SearchUsageDetailsString;
            }
            set
            {
                m_SearchUsageDetailsString = value;
            }
        }
        public string SearchUsageDisplayString
        {
            get
            {
                return m_SearchUsageDisplayString;
            }
            set
            {
                m_SearchUsageDisplayString = value;
            }
        }
        public string SearchUsageFiltersettingsString
        {
            get
            {
                return m_SearchUsageFiltersettingsString;
            }
            set
            {
                m_SearchUsageFiltersettingsString = value;
            }
        }
        /// <summary>
        /// SearchUsageFromString and SearchUsageToString are stored apart from CommonFromString and
        /// CommonToString.
        /// </summary>
        public string SearchUsageFromString
        {
            get
            {
                return m_SearchUsageFromString;
            }
            set
            {
                m_SearchUsageFromString = value;
            }
        }
        public string SearchUsageGraphSettingsString
        {
            get
            {
                return m_SearchUsageGraphSettingsString;
            }
            set
            {
                m_SearchUsageGraphSettingsString = value;
            }
        }
        public string SearchUsageitemsString
        {
            get
            {
                return m_SearchUsageitemsString;
            }
            set
            {
                m_SearchUsageitemsString = value;
            }
        }
        public string SearchUsageOccurrencesString
        {
            get
            {
                return m_SearchUsageOccurrencesString;
            }
            set
            {
                m_SearchUsageOccurrencesString = value;
            }
        }
        public string SearchUsageOrderString
        {
            get
            {
                return m_SearchUsageOrderString;
            }
            set
            {
                m_SearchUsageOrderString = value;
            }
        }
        public string SearchUsagePerPageString
        {
            get
            {
                return m_SearchUsagePerPageString;
            }
            set
            {
                m_SearchUsagePerPageString = value;
            }
        }
        /// <summary>
        /// The lowercase r is part of the member name, as it is in SearchUsageitemsString.
        /// </summary>
        public string SearchUsagerecordsString
        {
            get
            {
                return m_SearchUsagerecordsString;
            }
            set
            {
                m_SearchUsagerecordsString = value;
            }
        }
        public string SearchUsageSearchScopesCriteriaString
        {
            get
            {
                return m_SearchUsageSearchScopesCriteriaString;
            }
            set
            {
                m_SearchUsageSearchScopesCriteriaString = value;
            }
        }
        public string SearchUsageSearchScopesString
        {
            get
            {
                return m_SearchUsageSearchScopesString;
            }
            set
            {
                m_SearchUsageSearchScopesString = value;
            }
        }
        public string SearchUsageSearchTermsString
        {
            get
            {
                return m_SearchUsageSearchTermsString;
            }
            set
            {
                m_SearchUsageSearchTermsString = value;
            }
        }
        public string SearchUsageSearchUsageString
        {
            get
            {
                return m_SearchUsageSearchUsageString;
            }
            set
            {
                m_SearchUsageSearchUsageString = value;
            }
        }
        public string SearchUsageSelectColumnsString
        {
            get
            {
                return m_SearchUsageSelectColumnsString;
            }
            set
            {
                m_SearchUsageSelectColumnsString = value;
            }
        }
        /// <summary>
        /// The long name matches its backing field exactly. It is still just a stored text.
        /// </summary>
        public string SearchUsageSelectthecolumnsthatwillappearontheDetailTableString
        {
            get
            {
                return m_SearchUsageSelectthecolumnsthatwillappearontheDetailTableString;
            }
            set
            {
                m_SearchUsageSelectthecolumnsthatwillappearontheDetailTableString = value;
            }
        }
        public string SearchUsageShowchartwithallrecordsString
        {
            get
            {
                return m_SearchUsageShowchartwithallrecordsString;
            }
            set
            {
                m_SearchUsageShowchartwithallrecordsString = value;
            }
        }
        public string SearchUsageShowtopString
        {
            get
            {
                return m_SearchUsageShowtopString;
            }
            set
            {
                m_SearchUsageShowtopString = value;
            }
        }
        public string SearchUsageSortbyString
        {
            get
            {
                return m_SearchUsageSortbyString;
            }
            set
            {
                m_SearchUsageSortbyString = value;
            }
        }
        public string SearchUsageTermHitsString
        {
            get
            {
                return m_SearchUsageTermHitsString;
            }
            set
            {
                m_SearchUsageTermHitsString = value;
            }
        }
        public string SearchUsageTimeString
        {
            get
            {
                return m_SearchUsageTimeString;
            }
            set
            {
                m_SearchUsageTimeString = value;
            }
        }
        public string SearchUsageTimeWindowString
        {
            get
            {
                return m_SearchUsageTimeWindowString;
            }
            set
            {
                m_SearchUsageTimeWindowString = value;
            }
        }
        public string SearchUsageToString
        {
            get
            {
                return m_SearchUsageToString;
            }
            set
            {
                m_SearchUsageToString = value;
            }
        }
        public string SearchUsageTypeString
        {
            get
            {
                return m_SearchUsageTypeString;
            }
            set
            {
                m_SearchUsageTypeString = value;
            }
        }
        public string SearchUsageXAxisString
        {
            get
            {
                return m_SearchUsageXAxisString;
            }
            set
            {
                m_SearchUsageXAxisString = value;
            }
        }

        /// <summary>
        /// Stored as given. Nothing in this class applies any trimming; it only holds the text.
        /// </summary>
        public string SearchUsageSecurityTrimmingAlert
        {
            get
            {
                return m_SearchUsageSecurityTrimmingAlert;
            }
            set
            {
                m_SearchUsageSecurityTrimmingAlert = value;
            }
        }

        /// <summary>
        /// IncludeAllUsers, IncludeUsers and ExcludeUsers each wrap their own field. Setting one
        /// neither clears nor changes the others.
        /// </summary>
        public string IncludeAllUsers
        {
            get
            {
                return m_IncludeAllUsers;
            }
            set
            {
                m_IncludeAllUsers = value;
            }
        }

        public string IncludeUsers
        {
            get
            {
                return m_IncludeUsers;
            }
            set
            {
                m_IncludeUsers = value;
            }
        }

        public string ExcludeUsers
        {
            get
            {
                return m_ExcludeUsers;
            }
            set
            {
                m_ExcludeUsers = value;
            }
        }
    }
}
