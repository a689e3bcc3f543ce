/*
 * Turns XML remoting DTO elements into plain objects describing a search application's topology
 * and a set of SharePoint index crawl settings, and declares a holder for index results.
 * SearchAppTopology checks the root element's type attribute and creates its three lists. It then
 * walks the children: an admin-topology DTO becomes a single object, and list-typed wrappers are
 * opened so that each inner element is sent by its type attribute into the crawl, partition or
 * storage list. SharePointIndexCrawlSettinginfo reads name/value child elements and copies each
 * matching value into a string field. All parsing happens in constructors, the classes share no
 * state, and an object whose input fails a guard keeps null members.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace ElsaRio
{
    /// <summary>
    /// Holds a parsed topology made of one admin setting and three lists, all filled by the
    /// constructor from a single XML element.
    /// </summary>
    public class SearchAppTopology
    {
        /// <summary>
        /// Stays null when no child matches the admin-topology DTO type. If several children match,
        /// the last one read wins, because each assignment replaces the earlier object.
        /// </summary>
        public AdminTopologySettingDto AdminTopologySetting { get; set; }

        // Crawl Topology
        public List<CrawlTopologySettingDto> CrawlTopologySetting { get; set; }

        /// <summary>
        /// These lists, like CrawlTopologySetting, are null unless the constructor's guard passed,
        /// so callers must check for null. When the guard passes, the lists exist even if nothing
        /// was added to them.
        /// </summary>
        public List<PartitionTopogySettingDto> PartitionTopologySetting { get; set; }
        public List<StorageSettingDto> StorageSetting { get; set; }

        /// <summary>
        /// The guard needs a non-null element that has at least one child and whose type attribute
        /// equals the search-app topology DTO type. GetAttribute returns an empty string for a
        /// missing attribute, so an untyped element fails the check instead of throwing. When the
        /// guard fails, nothing is set.
        /// </summary>
        public SearchAppTopology(XmlElement dataElement)
        {
            if (dataElement != null && dataElement.ChildNodes != null && dataElement.ChildNodes.Count != 0
                && dataElement.GetAttribute(RequestConst.TYPE).Equals(RequestConst.REMOTING_DTO_TYPE_JAVA_DTO_SEARCH_APP_TOPOLOGY_DTO))
            {
                // The lists must be created before InitialInstance runs, because its loop adds to
                // them directly and would throw on a null list.
                CrawlTopologySetting = new List<CrawlTopologySettingDto>();
                PartitionTopologySetting = new List<PartitionTopogySettingDto>();
                StorageSetting = new List<StorageSettingDto>();
                InitialInstance(dataElement);
            }
        }

        /// <summary>
        /// Walks only the direct children of the root. Each child is tested first as an admin DTO
        /// and then as a list wrapper, and anything else is ignored, including a DTO element of
        /// another type.
        /// </summary>
        private void InitialInstance(XmlNode dataElement)
        {
            foreach (XmlElement node in dataElement.ChildNodes)
            {
                // A child counts as the admin DTO only if it has the DTO element name, the admin
                // type and at least one child node. An admin DTO with no children is skipped and
                // leaves AdminTopologySetting as it was.
                if (node.Name == RequestConst.REMOTING_DTO_NAME
                    && node.GetAttribute(RequestConst.TYPE) == RequestConst.REMOTING_DTO_TYPE_JAVA_DTO_ADMIN_TOPOLOGY_SETTING_DTO
                    && node.HasChildNodes)
                {
                    AdminTopologySetting = new AdminTopologySettingDto(node);
                }
                else if (node.Name == RequestConst.REMOTING_DTO_NAME
                    && (node.GetAttribute(RequestConst.TYPE) == RequestConst.REMOTING_RESULT_TYPE_JAVE_LANG_LIST_NAME
                    || node.GetAttribute(RequestConst.TYPE) == RequestConst.REMOTING_RESULT_TYPE_JAVE_LANG_LINKEDLIST_NAME
                    || node.GetAttribute(RequestConst.TYPE) == RequestConst.REMOTING_RESULT_TYPE_JAVE_LANG_ARRAY_LIST_NAME))
                {
                    // A wrapper counts as a list if its type equals any of the three list type
                    // constants. Its inner elements are read in document order, so entries appear
                    // in the lists in the order they occur, and several wrappers all append to the
                    // same lists.
                    if (node.HasChildNodes)
                    {
                        foreach (XmlElement element in node.ChildNodes)
                        {
                            // Each inner element is routed by its own type attribute, and one with
                            // no children or an unmatched type is dropped without error. For
                            // example, a wrapper holding a crawl element, a childless partition
                            // element and a storage element yields one crawl entry and one storage
                            // entry.
                            if (element != null && element.ChildNodes != null && element.ChildNodes.Count != 0
                                && element.GetAttribute(RequestConst.TYPE).Equals(RequestConst.REMOTING_DTO_TYPE_JAVA_DTO_CRAWL_TOPOLOGY_SETTING_DTO))
                            {
                                CrawlTopologySetting.Add(new CrawlTopologySettingDto(element));
                            }
                            else if (element != null && element.ChildNodes != null && element.ChildNodes.Count != 0
                                && element.GetAttribute(RequestConst.TYPE).Equals(RequestConst.REMOTING_DTO_TYPE_JAVA_DTO_PARTITION_TOPOGY_SETTING_DTO))
                            {
                                PartitionTopologySetting.Add(new PartitionTopogySettingDto(element));
                            }
                            else if (element != null && element.ChildNodes != null && element.ChildNodes.Count != 0
                                && element.GetAttribute(RequestConst.TYPE).Equals(RequestConst.REMOTING_DTO_TYPE_JAVA_DTO_STORAGE_SETTING_DTO))
                            {
                                StorageSetting.Add(new StorageSettingDto(element));
                            }
                        }
                    }
                }
            }
            
        }
    }

    /// <summary>
    /// Flat set of string settings read from a node's children. Every property starts null and
    /// stays null unless a matching child or a caller sets it.
    /// </summary>
    public class SharePointIndexCrawlSettinginfo
    {
        /// <summary>
        /// Only a non-null node that has children is parsed. Otherwise the object is returned with
        /// every field null and no exception is raised.
        /// </summary>
        public SharePointIndexCrawlSettinginfo(XmlNode dataNode)
        {
            if (dataNode != null && dataNode.HasChildNodes)
            {
                InitialInstance(dataNode);
            }
        }

        /// <summary>
        /// Each backing field here is written either by its setter or by InitialInstance. No value
        /// is parsed or converted, so counts, rates and schedules keep the raw attribute text.
        /// </summary>
        private string _crawlStatus;
        public string CrawlStatus
        {
            get { return _crawlStatus; }

            set { _crawlStatus = value; }
        }

        private string _backgroundActivity;
        public string BackgroundActivity
        {
            get { return _backgroundActivity; }

            set { _backgroundActivity = value; }
        }

        private string _recentCrawlRate;
        public string RecentCrawlRate
        {
            get { return _recentCrawlRate; }

            set { _recentCrawlRate = value; }
        }

        private string _searchableItems;
        public string SearchableItems
        {
            get { return _searchableItems; }

            set { _searchableItems = value; }
        }

        private string _recentQueryRate;
        public string RecentQueryRate
        {
            get { return _recentQueryRate; }

            set { _recentQueryRate = value; }
        }

        private string _defaultContentAccessAccount;
        public string DefaultContentAccessAccount
        {
            get { return _defaultContentAccessAccount; }

            set { _defaultContentAccessAccount = value; }
        }

        private string _defaultContentAccessAccountUrl;
        public string DefaultContentAccessAccountUrl
        {
            get { return _defaultContentAccessAccountUrl; }

            set { _defaultContentAccessAccountUrl = value; }
        }

        private string _contactEmailAddress;
        public string ContactEmailAddress
        {
            get { return _contactEmailAddress; }

            set { _contactEmailAddress = value; }
        }

        private string _contactEmailAddressUrl;
        public string ContactEmailAddressUrl
        {
            get { return _contactEmailAddressUrl; }

            set { _contactEmailAddressUrl = value; }
        }

        private string _proxyServer;
        public string ProxyServer
        {
            get { return _proxyServer; }

            set { _proxyServer = value; }
        }

        private string _proxyServerUrl;
        public string ProxyServerUrl
        {
            get { return _proxyServerUrl; }

            set { _proxyServerUrl = value; }
        }

        private string _scopesUpdateStatus;
        public string ScopesUpdateStatus
        {
            get { return _scopesUpdateStatus; }

            set { _scopesUpdateStatus = value; }
        }

        private string _scopesUpdateSchedule;
        public string ScopesUpdateSchedule
        {
            get { return _scopesUpdateSchedule; }

            set { _scopesUpdateSchedule = value; }
        }

        private string _scopesUpdateScheduleUrl;
        public string ScopesUpdateScheduleUrl
        {
            get { return _scopesUpdateScheduleUrl; }

            set { _scopesUpdateScheduleUrl = value; }
        }

        private string _scopesNeedingUpdate;
        public string ScopesNeedingUpdate
        {
            get { return _scopesNeedingUpdate; }

            set { _scopesNeedingUpdate = value; }
        }

        private string _queryLogging;
        public string QueryLogging
        {
            get { return _queryLogging; }

            set { _queryLogging = value; }
        }

        private string _propagationStatus;

        public string PropagationStatus
        {
            get { return _propagationStatus; }

            set { _propagationStatus = value; }
        }

        private string _searchAlertsStatus;

        public string SearchAlertsStatus
        {
            get { return _searchAlertsStatus; }

            set { _searchAlertsStatus = value; }
        }

        private string _managedProperties;

        public string ManagedProperties
        {
            get { return _managedProperties; }

            set { _managedProperties = value; }
        }

        /// <summary>
        /// DefaultContentAccessAcount and its Url twin are filled from the ACOUNT-spelled
        /// constants. They are separate from DefaultContentAccessAccount and
        /// DefaultContentAccessAccountUrl, which read the ACCOUNT-spelled constants, so both pairs
        /// can be set from one input.
        /// </summary>
        private string _defaultContentAccessAcount;

        public string DefaultContentAccessAcount
        {
            get { return _defaultContentAccessAcount; }

            set { _defaultContentAccessAcount = value; }
        }

        private string _crawlRules;

        public string CrawlRules
        {
            get { return _crawlRules; }

            set { _crawlRules = value; }
        }

        private string _errorsInLog;

        public string ErrorsInLog
        {
            get { return _errorsInLog; }

            set { _errorsInLog = value; }
        }

        private string _itemsInIndex;

        public string ItemsInIndex
        {
            get { return _itemsInIndex; }

            set { _itemsInIndex = value; }
        }

        private string _indexingStatus;

        public string IndexingStatus
        {
            get { return _indexingStatus; }

            set { _indexingStatus = value; }
        }

        private string _indexServerDefaultFileLocation;

        public string IndexServerDefaultFileLocation
        {
            get { return _indexServerDefaultFileLocation; }

            set { _indexServerDefaultFileLocation = value; }
        }

        private string _searchAlertsStatusUrl;

        public string SearchAlertsStatusUrl
        {
            get { return _searchAlertsStatusUrl; }

            set { _searchAlertsStatusUrl = value; }
        }

        private string _managedPropertiesUrl;

        public string ManagedPropertiesUrl
        {
            get { return _managedPropertiesUrl; }

            set { _managedPropertiesUrl = value; }
        }

        private string _defaultContentAccessAcountUrl;

        public string DefaultContentAccessAcountUrl
        {
            get { return _defaultContentAccessAcountUrl; }

            set { _defaultContentAccessAcountUrl = value; }
        }

        private string _crawlRulesUrl;

        public string CrawlRulesUrl
        {
            get { return _crawlRulesUrl; }

            set { _crawlRulesUrl = value; }
        }

        /// <summary>
        /// Each child's name attribute is compared against the constants in a fixed chain, and the
        /// first equal one decides which field gets the value attribute. A later child with the
        /// same name overwrites an earlier one, names matching no constant are ignored, and a
        /// missing value attribute stores an empty string. Equals and == both compare the strings
        /// ordinally here, so the mix of the two makes no difference.
        /// </summary>
        private void InitialInstance(XmlNode dataNode)
        {
            foreach (XmlElement node in dataNode.ChildNodes)
            {
                // Because the chain stops at the first match, if two constants held the same text
                // only the earlier branch would ever be filled, and the later field would stay
                // null.
                if (node.GetAttribute(RequestConst.NAME).Equals(RequestConst.SHARE_POINT_CRAWL_SETTING_PROPAGATION_STATUS))
                {
                    _propagationStatus = node.GetAttribute(RequestConst.VALUE);
                }
                else if (node.GetAttribute(RequestConst.NAME)
                    .Equals(RequestConst.SHARE_POINT_CRAWL_SETTING_SEARCH_ALERTS_STATUS))
                {
                    _searchAlertsStatus = node.GetAttribute(RequestConst.VALUE);
                }
                else if (node.GetAttribute(RequestConst.NAME)
                    .Equals(RequestConst.SHARE_POINT_CRAWL_SETTING_MANAGED_PROPERTIES))
                {
                    _managedProperties = node.GetAttribute(RequestConst.VALUE);
                }
                else if (node.GetAttribute(RequestConst.NAME)
                    .Equals(RequestConst.SHARE_POINT_CRAWL_SETTING_DEFAULT_CONTENT_ACCESS_ACOUNT))
                {
                    _defaultContentAccessAcount = node.GetAttribute(RequestConst.VALUE);
                }
                else if (node.GetAttribute(RequestConst.NAME)
                    .Equals(RequestConst.SHARE_POINT_CRAWL_SETTING_CRAWL_RULES))
                {
                    _crawlRules = node.GetAttribute(RequestConst.VALUE);
                }
                else if (node.GetAttribute(RequestConst.NAME)
                    .Equals(RequestConst.SHARE_POINT_CRAWL_SETTING_ERRORS_IN_LOG))
                {
                    _errorsInLog = node.GetAttribute(RequestConst.VALUE);
                }
                else if (node.GetAttribute(RequestConst.NAME) == RequestConst.SHARE_POINT_CRAWL_SETTING_ITEMS_IN_INDEX)
                {
                    _itemsInIndex = node.GetAttribute(RequestConst.VALUE);
                }
                else if (node.GetAttribute(RequestConst.NAME) == RequestConst.SHARE_POINT_CRAWL_SETTING_INDEX_SERVER_DEFAULT_FILE_LOCATION)
                {
                    _indexServerDefaultFileLocation = node.GetAttribute(RequestConst.VALUE);
                }
                else if (node.GetAttribute(RequestConst.NAME) == RequestConst.SHARE_POINT_CRAWL_SETTING_INDEXING_STATUS)
                {
                    _indexingStatus = node.GetAttribute(RequestConst.VALUE);
                }
                else if (node.GetAttribute(RequestConst.NAME) == RequestConst.SHARE_POINT_CRAWL_SETTING_SEARCH_ALERTS_STATUS_URL)
                {
                    _searchAlertsStatusUrl = node.GetAttribute(RequestConst.VALUE);
                }
                else if (node.GetAttribute(RequestConst.NAME) == RequestConst.SHARE_POINT_CRAWL_SETTING_MANAGED_PROPERTIES_URL)
                {
                    _managedPropertiesUrl = node.GetAttribute(RequestConst.VALUE);
                }
                else if (node.GetAttribute(RequestConst.NAME) == RequestConst.SHARE_POINT_CRAWL_SETTING_DEFAULT_CONTENT_ACCESS_ACOUNT_URL)
                {
                    _defaultContentAccessAcountUrl = node.GetAttribute(RequestConst.VALUE);
                }
                else if (node.GetAttribute(RequestConst.NAME) == RequestConst.SHARE_POINT_CRAWL_SETTING_CRAWL_RULES_URL)
                {
                    _crawlRulesUrl = node.GetAttribute(RequestConst.VALUE);
                }
                else if (node.GetAttribute(RequestConst.NAME) == RequestConst.SHARE_POINT_CRAWL_STATUS)
                {
                    _crawlStatus = node.GetAttribute(RequestConst.VALUE);
                }
                else if (node.GetAttribute(RequestConst.NAME) == RequestConst.SHARE_POINT_BACK_GROUND_ACTIVITY)
                {
                    _backgroundActivity = node.GetAttribute(RequestConst.VALUE);
                }
                else if (node.GetAttribute(RequestConst.NAME) == RequestConst.SHARE_POINT_RECENT_CRAWL_RATE)
                {
                    _recentCrawlRate = node.GetAttribute(RequestConst.VALUE);
                }
                else if (node.GetAttribute(RequestConst.NAME) == RequestConst.SHARE_POINT_SEARCHABLE_ITEMS)
                {
                    _searchableItems = node.GetAttribute(RequestConst.VALUE);
                }
                else if (node.GetAttribute(RequestConst.NAME) == RequestConst.SHARE_POINT_RECENT_QUERY_RATE)
                {
                    _recentQueryRate = node.GetAttribute(RequestConst.VALUE);
                }
                else if (node.GetAttribute(RequestConst.NAME) == RequestConst.SHARE_POINT_DEFAULT_CONTENT_ACCESS_ACCOUNT_URL)
                {
                    _defaultContentAccessAccountUrl = node.GetAttribute(RequestConst.VALUE);
                }
                else if (node.GetAttribute(RequestConst.NAME) == RequestConst.SHARE_POINT_CONTACT_EMAIL_ADDRESS)
                {
                    _contactEmailAddress = node.GetAttribute(RequestConst.VALUE);
                }
                else if (node.GetAttribute(RequestConst.NAME) == RequestConst.SHARE_POINT_CONTACT_EMAIL_ADDRESS_URL)
                {
                    _contactEmailAddressUrl = node.GetAttribute(RequestConst.VALUE);
                }
                else if (node.GetAttribute(RequestConst.NAME) == RequestConst.SHARE_POINT_PROXY_SERVER)
                {
                    _proxyServer = node.GetAttribute(RequestConst.VALUE);
                }
                else if (node.GetAttribute(RequestConst.NAME) == RequestConst.SHARE_POINT_PROXY_SERVER_URL)
                {
                    _proxyServerUrl = node.GetAttribute(RequestConst.VALUE);
                }
                else if (node.GetAttribute(RequestConst.NAME) == RequestConst.SHARE_POINT_SCOPES_UPDATE_STATUS)
                {
                    _scopesUpdateStatus = node.GetAttribute(RequestConst.VALUE);
                }
                else if (node.GetAttribute(RequestConst.NAME) == RequestConst.SHARE_POINT_SCOPES_UPDATE_SCHEDULE)
                {
                    _scopesUpdateSchedule = node.GetAttribute(RequestConst.VALUE);
                }
                else if (node.GetAttribute(RequestConst.NAME) == RequestConst.SHARE_POINT_SCOPES_UPDATE_SCHEDULE_URL)
                {
                    _scopesUpdateScheduleUrl = node.GetAttribute(RequestConst.VALUE);
                }
                else if (node.GetAttribute(RequestConst.NAME) == RequestConst.SHARE_POINT_SCOPES_NEEDING_UPDATE)
                {
                    _scopesNeedingUpdate = node.GetAttribute(RequestConst.VALUE);
                }
                else if (node.GetAttribute(RequestConst.NAME) == RequestConst.SHARE_POINT_QUERY_LOGGING)
                {
                    _queryLogging = node.GetAttribute(RequestConst.VALUE);
                }
                else if (node.GetAttribute(RequestConst.NAME) == RequestConst.SHARE_POINT_DEFAULT_CONTENT_ACCESS_ACCOUNT)
                {
                    _defaultContentAccessAccount = node.GetAttribute(RequestConst.VALUE);
                }
            }
        }
    }

    /// <summary>
    /// Plain result holder with public fields and no constructor logic. Every list and object
    /// starts null until a caller assigns it, so readers must check each member before use.
    /// </summary>
    public class SPIndexResultDtoObject
    {
        /// <summary>
        /// The four lists are independent of one another. Nothing here keeps their lengths or order
        /// in step, so an index into one list says nothing about another.
        /// </summary>
        public List<Agent> SPIndexAgentList;
        public List<SharePointIndexServiceProviderInfo> SPIndexServiceProviderList;
        public List<SharePointIndexServiceValueDataInfo> SPIndexServiceValueDataInfoList;
        public List<SharePointIndexServiceDetailDataInfo> SPIndexServiceDetailDataInfoList;
        public Resource SPIndexResource;
        public string ActionType;
        public ServerInfo NorreZoReportServer;
    }
}
