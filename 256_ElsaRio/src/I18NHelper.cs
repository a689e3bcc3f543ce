/*
 * Builds a Resource object that holds the user-interface strings for one Language value.
 * GetLocalizedResource picks a resource name from the language and passes it, with a new Resource,
 * to HandleResoureENUS. That helper stores the name in the static ResourceCommon.resourceName and
 * then copies a long list of strings from ResourceCommon into the Resource fields, grouped by
 * screen: common controls, network, index and search status, most-active users, search usage,
 * calendar, site usage and user filters. The name is process-wide state, so the set-then-read
 * sequence runs under one static lock. Each call leaves the name set to the last language it
 * handled.
 */
using System.Text;
using System.Web;

using ElsaRio.LanguageResources;

namespace ElsaRio
{
    /// <summary>
    /// Supply a member for returning the resource depend on the language type.
    /// </summary>
    class I18NHelper
    {
        /// <summary>
        /// Shared by every call to GetLocalizedResource. It makes the write of
        /// ResourceCommon.resourceName and the string reads that follow run as one unit, so two
        /// callers asking for different languages cannot interleave. Without it, a caller could set
        /// one name and then copy strings after another caller has switched the name to a different
        /// one. The field is static readonly, so one lock object exists per process and it cannot
        /// be replaced while a thread holds it.
        /// </summary>
        private static readonly object resourceLock = new object();

        /// <summary>
        /// Returns a new Resource on every call, so callers can keep or change the returned object
        /// without affecting other callers. Mapping traced through the switch: EN_US gives
        /// "Resource_en_us", JP gives "Resource_jp", and any other value gives "Resource_en_us".
        /// For example, GetLocalizedResource(Language.JP) takes the lock, calls
        /// HandleResoureENUS(result, "Resource_jp"), releases the lock and returns result filled
        /// under that name.
        /// </summary>
        public static Resource GetLocalizedResource(Language language)
        {
            // Created before the lock is taken because no other thread can see this object until
            // it is returned. Only the shared static state in ResourceCommon needs protecting.
            Resource result = new Resource();
            // With no braces, the lock covers just the following switch statement. That switch
            // contains the whole job of setting the name and copying the strings. The lock is
            // released when the switch ends, including when a copy throws, because a C# lock
            // statement releases in a finally block.
            lock (resourceLock)
            switch (language)
            {
                // English uses the same filler method as every other language; only the resource
                // name argument changes.
                case Language.EN_US:
                    {
                        HandleResoureENUS(result, "Resource_en_us");
                        break;
                    }
                // Japanese differs from English only in the resource name handed to the filler;
                // the set of fields copied is identical.
                case Language.JP:
                    {
                        HandleResoureENUS(result, "Resource_jp");
                        break;
                    }
                // Catches every Language value other than EN_US and JP, including integers cast to
                // Language that match no named member. These are treated as English, so an
                // unrecognized language still receives a filled Resource rather than one that was
                // never passed to the filler.
                default:
                    {
                        HandleResoureENUS(result, "Resource_en_us");
                        break;
                    }

            }
            // The lock has already been released here. ResourceCommon.resourceName keeps the name
            // used by this call until the next call sets it again, so code that reads
            // ResourceCommon outside this lock sees whichever language was handled last.
            return result;
        }

        /// <summary>
        /// Set the language resource and fill the localized strings
        /// </summary>
        private static void HandleResoureENUS(Resource result, string resourceName)
        {

            // Called for every language, not only English. result is always the new object created
            // in GetLocalizedResource, so it is not null here. The name is stored before any copy
            // below, and the caller holds resourceLock, so every read in this call happens after
            // the name is set and no other call of GetLocalizedResource can change it midway. A
            // Resource field that is not assigned somewhere in this method keeps whatever value
            // the Resource constructor gives it.
            ElsaRio.ResourceCommon.resourceName = resourceName;
            // Common labels shared across screens. Most lines copy a ResourceCommon property into
            // the Resource field of the same name, but several source names differ from their
            // targets, so a rename must be matched on both sides by hand.
            result.CommonActionString = ResourceCommon.CommonActionString;
            result.CommonDisplayString = ResourceCommon.CommonDisplayString;
            result.CommonEditString = ResourceCommon.CommonEditString;
            result.CommonExportToDataSheetString = ResourceCommon.CommonExportToDataSheetString;
            result.CommonExportToScreenShotString = ResourceCommon.CommonExportToScreenShotString;
            // The target is CommonIntervalString but the source member is CommonIntervalsString;
            // the two names differ by one letter.
            result.CommonIntervalString = ResourceCommon.CommonIntervalsString;
            result.CommonMinutesString = ResourceCommon.CommonMinutesString;
            result.CommonPrintString = ResourceCommon.CommonPrintString;
            // CommonSecondString is read here and again for the Second field further down, so
            // CommonSecondsString and Second always hold the same text.
            result.CommonSecondsString = ResourceCommon.CommonSecondString;
            result.CommonSettingsString = ResourceCommon.CommonSettingsString;
            result.CommonTimeWindowString = ResourceCommon.CommonTimeWindowString;
            result.CommonTimeString = ResourceCommon.CommonTimeString;
            result.CommonOkString = ResourceCommon.CommonOkString;
            result.CommonCancelString = ResourceCommon.CommonCancelString;
            result.CommonGraphSettingsString = ResourceCommon.CommonGraphSettingsString;
            result.CommonDetailsString = ResourceCommon.CommonDetailsString;
            result.CommonOfString = ResourceCommon.CommonOfString;
            result.CommonPagesString = ResourceCommon.CommonPagesString;
            result.CommonFormatString = ResourceCommon.CommonFormatString;
            result.CommonFromString = ResourceCommon.CommonFormString;
            result.CommonToString = ResourceCommon.CommonToString;
            result.CommonShowCalendarString = ResourceCommon.com_all_showcalendar;
            // The ascending label comes from p_t_a_asc, while the descending label on the next
            // line reuses a search-usage member. The two sort-direction strings therefore come
            // from different groups of ResourceCommon members.
            result.CommonAscendingString = ResourceCommon.p_t_a_asc;
            // SearchUsageDescendingString is also copied into the field of the same name in the
            // search-usage group, so both Resource fields carry identical text.
            result.CommonDescendingString = ResourceCommon.SearchUsageDescendingString;
            result.CommonAddString = ResourceCommon.CommonAddString;
            // The four license lines are kept as separate fields rather than one joined string.
            // Any code that shows them must put them in order itself.
            result.CommonLicense1LineString = ResourceCommon.CommonLicense1LineString;
            result.CommonLicense2LineString = ResourceCommon.CommonLicense2LineString;
            result.CommonLicense3LineString = ResourceCommon.CommonLicense3LineString;
            result.CommonLicense4LineString = ResourceCommon.CommonLicense4LineString;
            // The drop-down control strings read the com_all_ members rather than Common-prefixed
            // ones, unlike the rest of this group.
            result.CommonDropControlItemsString=ResourceCommon.com_all_items;
            result.CommonDropControlLoadingString = ResourceCommon.com_all_loading;
            result.CommonDropControlSelectAllString = ResourceCommon.com_all_selectall;
            result.CommonDropControlSelectOneString = ResourceCommon.com_all_selectone;

            // Network-panel strings. General labels come first, then one string per connection
            // status, then one per adapter type. Each source and target share a name.
            result.NetworkAdapterNameString = ResourceCommon.NetworkAdapterNameString;
            result.NetworkHostMachineString = ResourceCommon.NetworkHostMachineString;
            result.NetworkLinkSpeedString = ResourceCommon.NetworkLinkSpeedString;
            result.NetworkLocalAreaConnectionString = ResourceCommon.NetworkLocalAreaConnectionString;
            result.NetworkStateString = ResourceCommon.NetworkStateString;
            result.NetworkTitleString = ResourceCommon.NetworkTitleString;
            result.NetworkUtilizationString = ResourceCommon.NetworkUtilizationString;
            result.NetworkWirelessNetworkConnectionString = ResourceCommon.NetworkWirelessNetworkConnectionString;
            result.NetworkLoadActiveAgentString = ResourceCommon.NetworkLoadActiveAgentString;
            // Connection status texts start here and run through media-disconnected. Each status
            // has its own field, so a new status needs both a Resource field and an assignment
            // here.
            result.NetworkStatusAuthenticatingString = ResourceCommon.NetworkStatusAuthenticatingString;
            result.NetworkStatusAuthenticationFailedString = ResourceCommon.NetworkStatusAuthenticationFailedString;
            result.NetworkStatusAuthenticationsuccessfulString = ResourceCommon.NetworkStatusAuthenticationsuccessfulString;
            result.NetworkStatusConnectedString = ResourceCommon.NetworkStatusConnectedString;
            result.NetworkStatusConnectingString = ResourceCommon.NetworkStatusConnectingString;
            result.NetworkStatusCredentialsRequiredString = ResourceCommon.NetworkStatusCredentialsRequiredString;
            result.NetworkStatusDisconnectedString = ResourceCommon.NetworkStatusDisconnectedString;
            result.NetworkStatusDisconnectingString = ResourceCommon.NetworkStatusDisconnectingString;
            result.NetworkStatusErrorString = ResourceCommon.NetworkStatusErrorString;
            result.NetworkStatusHardwareDisabledString = ResourceCommon.NetworkStatusHardwareDisabledString;
            result.NetworkStatusHardwareMalfunctionString = ResourceCommon.NetworkStatusHardwareMalfunctionString;
            result.NetworkStatusHardwareNotPresentString = ResourceCommon.NetworkStatusHardwareNotPresentString;
            result.NetworkStatusInvalidAddressString = ResourceCommon.NetworkStatusInvalidAddressString;
            result.NetworkStatusMediaDisconnectedString = ResourceCommon.NetworkStatusMediaDisconnectedString;
            // Adapter type names start here. These are plain one-to-one copies; the group ends
            // with the 1394 type.
            result.NetworkTypeEthernet8023String = ResourceCommon.NetworkTypeEthernet8023String;
            result.NetworkTypeEthernet8025String = ResourceCommon.NetworkTypeEthernet8025String;
            result.NetworkTypeFiberDistributedDataInterfaceString = ResourceCommon.NetworkTypeFiberDistributedDataInterfaceString;
            result.NetworkTypeWideAreaNetworkString = ResourceCommon.NetworkTypeWideAreaNetworkString;
            result.NetworkTypeEthernetUsingDIXHeaderFormatString = ResourceCommon.NetworkTypeEthernetUsingDIXHeaderFormatString;
            result.NetworkARCNETString = ResourceCommon.NetworkARCNETString;
            result.NetworkARCNET8782String = ResourceCommon.NetworkARCNET8782String;
            result.NetworkTypeATMString = ResourceCommon.NetworkTypeATMString;
            result.NetworkTypeWirelessString = ResourceCommon.NetworkTypeWirelessString;
            result.NetworkTypeInfraredWirelessString = ResourceCommon.NetworkTypeInfraredWirelessString;
            result.NetworkTypeBpcString = ResourceCommon.NetworkTypeBpcString;
            result.NetworkTypeCoWanString = ResourceCommon.NetworkTypeCoWanString;
            result.NetworkType1394String = ResourceCommon.NetworkType1394String;

            // Index web part labels and alert messages, copied one to one from members of the same
            // name.
            result.SPIndexWebpartCanNotGetFarmAlert = ResourceCommon.SPIndexWebpartCanNotGetFarmAlert;
            result.SPIndexWebpartCrawlRules = ResourceCommon.SPIndexWebpartCrawlRules;
            result.SPIndexWebpartDefaultContentAccessAccount = ResourceCommon.SPIndexWebpartDefaultContentAccessAccount;
            result.SPIndexWebpartDefaultFileLocation = ResourceCommon.SPIndexWebpartDefaultFileLocation;
            result.SPIndexWebpartErrorsInLog = ResourceCommon.SPIndexWebpartErrorsInLog;
            result.SPIndexWebpartFarmString = ResourceCommon.SPIndexWebpartFarmString;
            result.SPIndexWebpartHostMachineString = ResourceCommon.SPIndexWebpartHostMachineString;
            result.SPIndexWebpartIndexStatus = ResourceCommon.SPIndexWebpartIndexStatus;
            result.SPIndexWebpartItemsInIndex = ResourceCommon.SPIndexWebpartItemsInIndex;
            result.SPIndexWebpartManagedProperties = ResourceCommon.SPIndexWebpartManagedProperties;
            result.SPIndexWebpartNameString = ResourceCommon.SPIndexWebpartNameString;
            result.SPIndexWebpartNextFullCrawlString = ResourceCommon.SPIndexWebpartNextFullCrawlString;
            result.SPIndexWebpartNextIncrementalCrawlString = ResourceCommon.SPIndexWebpartNextIncrementalCrawlString;
            result.SPIndexWebpartNoHostMachineAlert = ResourceCommon.SPIndexWebpartNoHostMachineAlert;
            result.SPIndexWebpartNoSharePointIndexServiceProviderAlert = ResourceCommon.SPIndexWebpartNoSharePointIndexServiceProviderAlert;
            result.SPIndexWebpartPropagationStatus = ResourceCommon.SPIndexWebpartPropagationStatus;
            result.SPIndexWebpartReturnAveResultDtoNullAlert = ResourceCommon.SPIndexWebpartReturnAveResultDtoNullAlert;
            result.SPIndexWebpartSearchAlertsStatus = ResourceCommon.SPIndexWebpartSearchAlertsStatus;
            result.SPIndexWebpartSelectOneString = ResourceCommon.SPIndexWebpartSelectOneString;
            result.SPIndexWebpartSharedIndexProviderString = ResourceCommon.SPIndexWebpartSharedIndexProviderString;
            result.SPIndexWebpartStatusString = ResourceCommon.SPIndexWebpartStatusString;
            result.SPIndexWebpartTypeString = ResourceCommon.SPIndexWebpartTypeString;
            result.SPIndexActionWebpartCrawlingSpeedString = ResourceCommon.SPIndexActionWebpartCrawlingSpeedString;


            // Index-status web part names. The next two targets read members from the
            // SPIndexActionWebpart prefix rather than from SharePointIndexStatusWebpart ones.
            result.SharePointIndexStatusWebpartLoadFarmName = ResourceCommon.SharePointIndexStatusWebpartLoadFarmName;
            result.SharePointIndexStatusWebpartDefinedName = ResourceCommon.SharePointIndexStatusWebpartDefinedName;
            // The target name ends in CrawlSettingsName while the source is
            // SPIndexActionWebpartCrawlSettingsString. The same pattern applies to the
            // content-sources line below it.
            result.SharePointIndexStatusWebpartCrawlSettingsName = ResourceCommon.SPIndexActionWebpartCrawlSettingsString;
            result.SharePointIndexStatusWebpartContentSourcesName = ResourceCommon.SPIndexActionWebpartContentSourcesString;
            result.SPIndexWebpartFarmSharedServicesProviderString = ResourceCommon.SPIndexWebpartFarmSharedServicesProviderString;
            result.SPIndexWebpartSpeedItemsString = ResourceCommon.SPIndexWebpartSpeedItemsString;
            // Status words for the index service, one field per state, copied under the same
            // names. These include crawl states, service states and propagation states, up to the
            // query-server-not-responding text.
            result.SPIndexStatusIdleString = ResourceCommon.SPIndexStatusIdleString;
            result.SPIndexStatusCrawlingFullString = ResourceCommon.SPIndexStatusCrawlingFullString;
            result.SPIndexStatusPausedString = ResourceCommon.SPIndexStatusPausedString;
            result.SPIndexStatusThrottledString = ResourceCommon.SPIndexStatusThrottledString;
            result.SPIndexStatusRecoveringString = ResourceCommon.SPIndexStatusRecoveringString;
            result.SPIndexStatusShuttingDownString = ResourceCommon.SPIndexStatusShuttingDownString;
            result.SPIndexStatusCrawlingIncrementalString = ResourceCommon.SPIndexStatusCrawlingIncrementalString;
            result.SPIndexStatusProcessingNotificationsString = ResourceCommon.SPIndexStatusProcessingNotificationsString;
            result.SPIndexStatusCrawlStoppingString = ResourceCommon.SPIndexStatusCrawlStoppingString;
            result.SPIndexStatusCrawlPausingString = ResourceCommon.SPIndexStatusCrawlPausingString;
            result.SPIndexStatusNoneString = ResourceCommon.SPIndexStatusNoneString;
            result.SPIndexStatusOnlineString = ResourceCommon.SPIndexStatusOnlineString;
            result.SPIndexStatusDisabledString = ResourceCommon.SPIndexStatusDisabledString;
            result.SPIndexStatusOfflineString = ResourceCommon.SPIndexStatusOfflineString;
            result.SPIndexStatusUnprovisioningString = ResourceCommon.SPIndexStatusUnprovisioningString;
            result.SPIndexStatusProvisioningString = ResourceCommon.SPIndexStatusProvisioningString;
            result.SPIndexStatusUpgradingString = ResourceCommon.SPIndexStatusUpgradingString;
            result.SPIndexStatusActiveString = ResourceCommon.SPIndexStatusActiveString;
            result.SPIndexStatusInactiveString = ResourceCommon.SPIndexStatusInactiveString;
            result.SPIndexStatusNoPropagationString = ResourceCommon.SPIndexStatusNoPropagationString;
            result.SPIndexStatusPropagatingString = ResourceCommon.SPIndexStatusPropagatingString;
            result.SPIndexStatusWaitingForInitializationString = ResourceCommon.SPIndexStatusWaitingForInitializationString;
            result.SPIndexStatusQueryServerNotRespondingString = ResourceCommon.SPIndexStatusQueryServerNotRespondingString;

            // Most-active detail fields. Each target has "Detail" in its name but reads a
            // MostActive member without it, for example MostActiveDetailDepartmentName reads
            // MostActiveDepartmentName.
            result.MostActiveDetailDepartmentName = ResourceCommon.MostActiveDepartmentName;
            result.MostActiveDetailJobNameStringName = ResourceCommon.MostActiveJobNameStringName;
            result.MostActiveDetailJobTitleName = ResourceCommon.MostActiveJobTitleName;
            result.MostActiveDetailLoginNameName = ResourceCommon.MostActiveLoginNameName;
            result.MostActiveDetailPictureName = ResourceCommon.MostActivePictureName;
            result.MostActiveDetailReportReviewName = ResourceCommon.MostActiveReportReviewName;
            result.MostActiveDetailUrlName = ResourceCommon.MostActiveUrlName;
            result.MostActiveDetailWorkEMailName = ResourceCommon.MostActiveWorkEMailName;

            // Most-active action web part labels, read from MostActive members that drop
            // "ActionWebparts" from the name.
            result.MostActiveActionWebpartsActionName = ResourceCommon.MostActiveActionName;
            // This line and the next both read MostActiveDisplayName, so the display button and
            // the display label always show the same text.
            result.MostActiveActionWebpartsDisplayButtonName = ResourceCommon.MostActiveDisplayName;
            result.MostActiveActionWebpartsDisplayName = ResourceCommon.MostActiveDisplayName;
            result.MostActiveActionWebpartsEditName = ResourceCommon.MostActiveEditName;
            result.MostActiveActionWebpartsEndTimeName = ResourceCommon.MostActiveEndTimeName;
            result.MostActiveActionWebpartsExportName = ResourceCommon.MostActiveExportName;
            result.MostActiveActionWebpartsGenerateReportTypeName = ResourceCommon.MostActiveGenerateReportTypeName;
            // The target ends in ImageShowCalendarName while the source ends in
            // ImageShowCalendarStringName.
            result.MostActiveActionWebpartsImageShowCalendarName = ResourceCommon.MostActiveImageShowCalendarStringName;
            result.MostActiveActionWebpartsPerPageName = ResourceCommon.MostActivePerPageName;
            result.MostActiveActionWebpartsPrintName = ResourceCommon.MostActivePrintName;
            // The target is SettingsName but the source is MostActiveSettingName, singular.
            result.MostActiveActionWebpartsSettingsName = ResourceCommon.MostActiveSettingName;
            result.MostActiveActionWebpartsStartTimeName = ResourceCommon.MostActiveStartTimeName;


            // Search-usage screen strings, copied one to one from members with matching names,
            // including mixed-case ones such as SearchUsageitemsString.
            result.SearchUsageAdvanceSettingsString = ResourceCommon.SearchUsageAdvanceSettingsString;
            result.SearchUsageAxisRulesString = ResourceCommon.SearchUsageAxisRulesString;
            result.SearchUsageCriteriaString = ResourceCommon.SearchUsageCriteriaString;
            result.SearchUsageDeleteString = ResourceCommon.SearchUsageDeleteString;
            result.SearchUsageDescendingString = ResourceCommon.SearchUsageDescendingString;
            result.SearchUsageDetailsString = ResourceCommon.SearchUsageDetailsString;
            result.SearchUsageDisplayString = ResourceCommon.SearchUsageDisplayString;
            result.SearchUsageFiltersettingsString = ResourceCommon.SearchUsageFiltersettingsString;
            result.SearchUsageFromString = ResourceCommon.SearchUsageFromString;
            result.SearchUsageGraphSettingsString = ResourceCommon.SearchUsageGraphSettingsString;
            result.SearchUsageitemsString = ResourceCommon.SearchUsageitemsString;
            result.SearchUsageOccurrencesString = ResourceCommon.SearchUsageOccurrencesString;
            result.SearchUsageOrderString = ResourceCommon.SearchUsageOrderString;
            result.SearchUsagePerPageString = ResourceCommon.SearchUsagePerPageString;
            result.SearchUsagerecordsString = ResourceCommon.SearchUsagerecordsString;
            result.SearchUsageSearchScopesCriteriaString = ResourceCommon.SearchUsageSearchScopesCriteriaString;
            result.SearchUsageSearchScopesString = ResourceCommon.SearchUsageSearchScopesString;
            result.SearchUsageSearchTermsString = ResourceCommon.SearchUsageSearchTermsString;
            result.SearchUsageSearchUsageString = ResourceCommon.SearchUsageSearchUsageString;
            result.SearchUsageSelectColumnsString = ResourceCommon.SearchUsageSelectColumnsString;
            result.SearchUsageSelectthecolumnsthatwillappearontheDetailTableString = ResourceCommon.SearchUsageSelectthecolumnsthatwillappearontheDetailTableString;
            result.SearchUsageShowchartwithallrecordsString = ResourceCommon.SearchUsageShowchartwithallrecordsString;
            result.SearchUsageShowtopString = ResourceCommon.SearchUsageShowtopString;
            result.SearchUsageSortbyString = ResourceCommon.SearchUsageSortbyString;
            result.SearchUsageTermHitsString = ResourceCommon.SearchUsageTermHitsString;
            result.SearchUsageTimeString = ResourceCommon.SearchUsageTimeString;
            result.SearchUsageTimeWindowString = ResourceCommon.SearchUsageTimeWindowString;
            result.SearchUsageToString = ResourceCommon.SearchUsageToString;
            result.SearchUsageTypeString = ResourceCommon.SearchUsageTypeString;
            result.SearchUsageXAxisString = ResourceCommon.SearchUsageXAxisString;
            result.SearchUsageHitsString = ResourceCommon.SearchUsageHitsString;
            result.SearchUsageScopeHitsString = ResourceCommon.SearchUsageScopeHitsString;
            result.SearchUsageEnterExistCriteriaString = ResourceCommon.SearchUsageEnterExistCriteriaString;

            // User-filter and calendar strings. Except User, which reads com_all_userfilter, these
            // read the s_u_ members: month names, day abbreviations, time units, month and year
            // navigation, and time-check messages.
            result.User = ResourceCommon.com_all_userfilter;
            result.January = ResourceCommon.s_u_january;
            result.February = ResourceCommon.s_u_February;
            result.March = ResourceCommon.s_u_March;
            result.April = ResourceCommon.s_u_April;
            result.May = ResourceCommon.s_u_May;
            result.June = ResourceCommon.s_u_June;
            result.July = ResourceCommon.s_u_July;
            result.August = ResourceCommon.s_u_August;
            result.September = ResourceCommon.s_u_September;
            result.October = ResourceCommon.s_u_October;
            result.November = ResourceCommon.s_u_November;
            result.December = ResourceCommon.s_u_December;
            // The seven day abbreviations are separate fields, from Sa through Su. Each goes to
            // its own field, so the order of these assignments has no effect.
            result.Sa = ResourceCommon.s_u_Sa;
            result.Mo = ResourceCommon.s_u_Mo;
            result.Tu = ResourceCommon.s_u_Tu;
            result.We = ResourceCommon.s_u_We;
            result.Th = ResourceCommon.s_u_Th;
            result.Fr = ResourceCommon.s_u_Fr;
            result.Su = ResourceCommon.s_u_Su;
            result.cancel = ResourceCommon.s_u_Cancel;
            result.Hour = ResourceCommon.s_u_Hour;
            // Second reuses CommonSecondString instead of an s_u_ member, giving it the same text
            // as CommonSecondsString in the common group.
            result.Second = ResourceCommon.CommonSecondString;
            result.Minute = ResourceCommon.s_u_Minute;
            result.LastMonth = ResourceCommon.s_u_LastMonth;
            result.NextMonth = ResourceCommon.s_u_NextMonth;
            result.LastYear = ResourceCommon.s_u_LastYear;
            result.NextYear = ResourceCommon.s_u_NextYear;
            // The time-check messages land in lower-camel fields, theSpecifiedTime,
            // earlyThanCurrentTime and laterThanEndTime, and read s_u_Common members.
            result.theSpecifiedTime = ResourceCommon.s_u_CommonTheSpecifiedTime;
            result.earlyThanCurrentTime = ResourceCommon.s_u_CommonEarlyThanCurrentTime;
            result.laterThanEndTime = ResourceCommon.s_u_CommonlaterThanEndTime;
            // These two messages read the s_u_ members with the longer names shown, not the
            // SearchUsage group above.
            result.EnterSearchCriteria = ResourceCommon.s_u_SearchUsageEnterSearchCriteria;
            result.NoDataForTheCurrentChart = ResourceCommon.s_u_NoDataForTheCurrentChart;

            // Site-usage screen strings, copied one to one from members with matching names.
            result.SiteUsageAllTimeString = ResourceCommon.SiteUsageAllTimeString;
            result.SiteUsageDaysString = ResourceCommon.SiteUsageDaysString;
            result.SiteUsageHitPagesString = ResourceCommon.SiteUsageHitPagesString;
            result.SiteUsageHitSitesString = ResourceCommon.SiteUsageHitSitesString;
            result.SiteUsageHitListsString = ResourceCommon.SiteUsageHitListsString;
            result.SiteUsageHitItemsString = ResourceCommon.SiteUsageHitItemsString;
            result.SiteUsageHitsString = ResourceCommon.SiteUsageHitsString;
            result.SiteUsageLastRecentDayString = ResourceCommon.SiteUsageLastRecentDayString;
            result.SiteUsageLastString = ResourceCommon.SiteUsageLastString;
            result.SiteUsageOrderString = ResourceCommon.SiteUsageOrderString;
            result.SiteUsagePagesString = ResourceCommon.SiteUsagePagesString;
            result.SiteUsageSiteCollectionString = ResourceCommon.SiteUsageSiteCollectionString;
            result.SiteUsageSitesString = ResourceCommon.SiteUsageSitesString;
            result.SiteUsageSiteUsageString = ResourceCommon.SiteUsageSiteUsageString;
            result.SiteUsageTimeRangeString = ResourceCommon.SiteUsageTimeRangeString;
            result.SiteUsageTopHitsString = ResourceCommon.SiteUsageTopHitsString;
            result.SiteUsageBottomHitsString = ResourceCommon.SiteUsageBottomHitsString;
            result.SiteUsageTopString = ResourceCommon.SiteUsageTopString;
            result.SiteUsageBottomString = ResourceCommon.SiteUsageBottomString;
            result.SiteUsageTotalHitsString = ResourceCommon.SiteUsageTotalHitsString;
            result.SiteUsageUsersString = ResourceCommon.SiteUsageUsersString;
            result.SiteUsageMonthsString = ResourceCommon.SiteUsageMonthsString;
            result.SiteUsageListsString = ResourceCommon.SiteUsageListsString;
            result.SiteUsageItemsString = ResourceCommon.SiteUsageItemsString;
            result.SiteUsage1to100 = ResourceCommon.SiteUsage1to100;

            // Security-trimming alert and the include/exclude user options, each read from the
            // member of the same name.
            result.SearchUsageSecurityTrimmingAlert = ResourceCommon.SearchUsageSecurityTrimmingAlert;
            result.IncludeAllUsers = ResourceCommon.IncludeAllUsers;
            result.IncludeUsers = ResourceCommon.IncludeUsers;
            result.ExcludeUsers = ResourceCommon.ExcludeUsers;

            // From here on the strings are not read through named properties. Each is looked up by
            // a string key, with the culture taken from ResourceCommon.resourceCulture, through
            // ResourceCommon.ResourceManager.GetString. A misspelled key still compiles, so a key
            // must match its resource entry exactly. These lookups run inside the same locked call
            // as the name assignment above, so no other call of GetLocalizedResource can change
            // the name between them.
            result.SPISCrawlStatus = ResourceCommon.ResourceManager.GetString("SPISCrawlStatus", ResourceCommon.resourceCulture);
            result.SPISBackgroundActivity = ResourceCommon.ResourceManager.GetString("SPISBackgroundActivity", ResourceCommon.resourceCulture);
            result.SPISRecentCrawlRate = ResourceCommon.ResourceManager.GetString("SPISRecentCrawlRate", ResourceCommon.resourceCulture);
            result.SPISSearchableItems = ResourceCommon.ResourceManager.GetString("SPISSearchableItems", ResourceCommon.resourceCulture);
            result.SPISRecentQueryRate = ResourceCommon.ResourceManager.GetString("SPISRecentQueryRate", ResourceCommon.resourceCulture);
            result.SPISPropagationStatus = ResourceCommon.ResourceManager.GetString("SPISPropagationStatus", ResourceCommon.resourceCulture);
            result.SPISDefaultContentAccessAccount = ResourceCommon.ResourceManager.GetString("SPISDefaultContentAccessAccount", ResourceCommon.resourceCulture);
            result.SPISContactEmailAddress = ResourceCommon.ResourceManager.GetString("SPISContactEmailAddress", ResourceCommon.resourceCulture);
            result.SPISProxyServer = ResourceCommon.ResourceManager.GetString("SPISProxyServer", ResourceCommon.resourceCulture);
            result.SPISScopesUpdateStatus = ResourceCommon.ResourceManager.GetString("SPISScopesUpdateStatus", ResourceCommon.resourceCulture);
            result.SPISScopesUpdateSchedule = ResourceCommon.ResourceManager.GetString("SPISScopesUpdateSchedule", ResourceCommon.resourceCulture);
            result.SPISScopesNeedingUpdate = ResourceCommon.ResourceManager.GetString("SPISScopesNeedingUpdate", ResourceCommon.resourceCulture);
            result.SPISSearchAlertsStatus = ResourceCommon.ResourceManager.GetString("SPISSearchAlertsStatus", ResourceCommon.resourceCulture);
            result.SPISQueryLogging = ResourceCommon.ResourceManager.GetString("SPISQueryLogging", ResourceCommon.resourceCulture);
            // Topology, component and database labels follow, each fetched by a key equal to its
            // field name. A new entry of this kind needs only a Resource field and a line here,
            // not a ResourceCommon property.
            result.SPISSearchApplicationTopology = ResourceCommon.ResourceManager.GetString("SPISSearchApplicationTopology", ResourceCommon.resourceCulture);
            result.SPISCategory = ResourceCommon.ResourceManager.GetString("SPISCategory", ResourceCommon.resourceCulture);
            result.SPISServerName = ResourceCommon.ResourceManager.GetString("SPISServerName", ResourceCommon.resourceCulture);
            result.SPISStatus = ResourceCommon.ResourceManager.GetString("SPISStatus", ResourceCommon.resourceCulture);
            result.SPISSystemStatus = ResourceCommon.ResourceManager.GetString("SPISSystemStatus", ResourceCommon.resourceCulture);
            result.SPISAdmin = ResourceCommon.ResourceManager.GetString("SPISAdmin", ResourceCommon.resourceCulture);
            result.SPISCrawl = ResourceCommon.ResourceManager.GetString("SPISCrawl", ResourceCommon.resourceCulture);
            result.SPISAdministrationComponent = ResourceCommon.ResourceManager.GetString("SPISAdministrationComponent", ResourceCommon.resourceCulture);
            result.SPISAdministrationDatabase = ResourceCommon.ResourceManager.GetString("SPISAdministrationDatabase", ResourceCommon.resourceCulture);
            result.SPISCrawlDatabase = ResourceCommon.ResourceManager.GetString("SPISCrawlDatabase", ResourceCommon.resourceCulture);
            result.SPISPropertyDatabase = ResourceCommon.ResourceManager.GetString("SPISPropertyDatabase", ResourceCommon.resourceCulture);
            result.SPISCrawlComponent = ResourceCommon.ResourceManager.GetString("SPISCrawlComponent", ResourceCommon.resourceCulture);
            result.SPISQueryComponent = ResourceCommon.ResourceManager.GetString("SPISQueryComponent", ResourceCommon.resourceCulture);
            result.SPISIndexPartition = ResourceCommon.ResourceManager.GetString("SPISIndexPartition", ResourceCommon.resourceCulture);
            result.SPISSetupTopology = ResourceCommon.ResourceManager.GetString("SPISSetupTopology", ResourceCommon.resourceCulture);
            // Component state words fetched by key, from initializing through deleting. Like the
            // lines around them, each key equals the name of the target field.
            result.SPISInitializing = ResourceCommon.ResourceManager.GetString("SPISInitializing", ResourceCommon.resourceCulture);
            result.SPISOnline = ResourceCommon.ResourceManager.GetString("SPISOnline", ResourceCommon.resourceCulture);
            result.SPISNotResponding = ResourceCommon.ResourceManager.GetString("SPISNotResponding", ResourceCommon.resourceCulture);
            result.SPISDisabled = ResourceCommon.ResourceManager.GetString("SPISDisabled", ResourceCommon.resourceCulture);
            result.SPISRecovering = ResourceCommon.ResourceManager.GetString("SPISRecovering", ResourceCommon.resourceCulture);
            result.SPISDeleting = ResourceCommon.ResourceManager.GetString("SPISDeleting", ResourceCommon.resourceCulture);
            result.SPISDatabases = ResourceCommon.ResourceManager.GetString("SPISDatabases", ResourceCommon.resourceCulture);
            // Unlike the other key-based lines, this target carries the SPIndexWebpart prefix, yet
            // it is fetched by key rather than through a ResourceCommon property like the rest of
            // that group.
            result.SPIndexWebpartSearchServiceApplicationString = ResourceCommon.ResourceManager.GetString("SPIndexWebpartSearchServiceApplicationString", ResourceCommon.resourceCulture);
        }
    }
}
