/*
 * Declares the shared types of the central-administration layer. Most are plain data holders
 * passed between admin operations, covering farm, search, BDC, SSO, language pack, timer job and
 * storage records, alongside enums that select actions and object levels. Several of them nest
 * into trees: a BDC application lists entities, each entity lists fields, relations, filters and
 * actions, and each action lists parameters. The manager classes are declared here with only their
 * fields, such as a site, web, service context or log. Static fields, such as the MutexObject
 * registry, the storage size cache and the loggers, are shared by every instance of their
 * declaring type.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Xml;
using System.Data.SqlClient;
using System.Threading;

using Ralmeno.CommonReport;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint;
using NorreZo.SP2010.CentralAdmin.Utility;
using Microsoft.Office.Server.UserProfiles;
using NorreZo.SP2010.CentralAdmin.Utility.AveUserProfile;
using Microsoft.Office.Server.Search.Administration;
using System.Resources;
using System.Runtime.InteropServices;
using NorreZo.SP2010.CentralAdmin.Utility.Sql;
using NorreZo.SP2010.CentralAdmin.Utility.Sql.Data;
using Ralmeno.Common;

namespace Ralmeno.Sms
{


	#region ActionInfo
	/// <summary>
	/// One BDC entity action, held in BDCAppEntity.ActionCol. ActionParameterCol has no
	/// initializer, so it is null until a caller assigns a list, and a reader must check for null
	/// before iterating it.
	/// </summary>
	public class ActionInfoForEntity
	{

		public string ActionName;
		public string ActionType;
		public string ActionDefault;
		public string ActionImageUrl;
		public string ActionUrl;
		public uint ActionId;
		public int ActionIconType;
		public bool LaunchInNewWindow;
		public List<ParameterInfoForAction> ActionParameterCol;

	}
	#endregion


	#region Helper
	/// <summary>
	/// Picks the operation a manager class runs. None is 0, so an mAction field that was never
	/// assigned holds None.
	/// </summary>
	public enum AdminAction
	{
		None,
		Add,
		Delete,
		Get,
		Set,
		Edit
	}


	#endregion


	#region 371
	/// <summary>
	/// The cache is a static field created once for the type, so every user of
	/// AdminReportStorageSizes shares one StorageSizesCache. That cache's own dictionary is static
	/// as well.
	/// </summary>
	public class AdminReportStorageSizes
	{
		static StorageSizesCache storageSizesCache = new StorageSizesCache();
	}
	#endregion




	#region AlertInfo
	/// <summary>
	/// A value type, so assigning or passing an AlertInfo copies all twelve fields, and changes
	/// made to a copy never reach the original.
	/// </summary>
	public struct AlertInfo
	{
		public Guid viewId;			//view's ID
		public string alertTitle;	//Title
		public bool alwaysNotify;
		public int eventTypeIndex;	//what kind of Event trigger this alert
		public int alertFreqIndex;	//how often user wang to receive alert
		public int alertFilterIndex;
		public int weekDayIndex;	//when alertFreqIndex is weekly //which week day user want to receive alert
		public int hourIndex;		//when alertFreqIndex is daily or weekly //which hour user want to receive alert
		public bool eMail;	//user choose to receive alert by email
		public string mobileAddr;//user choose to receive alert by mobil
		public bool sendUrl;			//if user choose mobile to be Method of notification and send entire document's Url
		public DateTime alertTime;	//the time user set alert
	}

	#endregion


	#region AlertMeSetting
	public class AlertMeSetting
	{
		#region Properties
		/// <summary>
		/// Holds the fixed token text "ME". It is a plain field, not readonly, and protected
		/// internal, so subclasses and code in the same assembly can read it or replace it.
		/// </summary>
		protected internal string strToken_Me = "ME";
		#endregion

		#region Methods
		#endregion

		#region Fields
		static EvtaBex mLog;

		SPSite mSite;
		SPWeb mWeb;
		uint m_FirstDayOfWeek;
		private static object lockobj;
		#endregion
	}
	#endregion


	#region
	public class AnalysisTopStruct
	{
		public string Name;
		/// <summary>
		/// Holds the hit count as text. SiteCollectionUsageAnalysisTool.MyCompare parses it with
		/// Convert.ToInt32, so it must hold an integer string whenever a list of these is sorted
		/// there.
		/// </summary>
		public string AllHits;
		public string Folder;
		public string WebName;
		public string WebUrl;
	}
	#endregion


	#region
	/// <summary>
	/// Every field is static, so all callers see the same host names, ports, agent type, XML
	/// document, root directory and server name, and the last value written wins.
	/// </summary>
	public class ArchiveMysite
	{
		#region Fields
		static string webappType = "WebApplication";
		static string siteType = "Site";
		private static string hostName;
		private static string hostFullName;
		static SPSite mSite;
		private static int serverPort;

		private static int agentPort;
		private static XmlDocument doc = null;
		private static long agentType = 0;
		private static string mRootDir;
		private static string mServerName;
		private static EvtaBex mLog;
		#endregion
	}
	#endregion

	#region AveCAAdminSearch
	internal class AveCAAdminSearch : AveCASearchBase
	{
		#region Fields
		/// <summary>
		/// Nullable, so each of these two settings has a third state, null, kept apart from true
		/// and false. Code that reads them must handle HasValue being false.
		/// </summary>
		private bool? mEnableVersioning;
		private bool? mEnableAuditsetting;
		/// <summary>
		/// Each template filter is a flag plus a list. The lists have no initializer and stay null
		/// until assigned, so code must not enumerate a list while it is still null, even when its
		/// flag is set.
		/// </summary>
		private bool mFilterSiteByTemplate;
		private List<string> mSiteTemplates;
		private bool mFilterWebByTemplate;
		private List<string> mWebTemplates;
		#endregion
	}
	#endregion


	#region AveCASecuritySearch
	/// <summary>
	/// Holds the state for security searches: an AccountType per string key for dead accounts, and
	/// per-key lists of AccountNode records for accounts with no permission.
	/// </summary>
	internal class AveCASecuritySearch : AveCASearchBase
	{
		#region Private class struct
		class AccountNode
		{
			public string name;
			public string @group;
			public AccountType type;
		}
		#endregion

		#region Fields
		private bool mSearchDeadAccount;
		private bool mIncludeNoPermissionAccount;
		private SPContentDatabase mCurrentContentDatabase;
		private Dictionary<string, AccountType> mDeadAccountList;
		/// <summary>
		/// Maps a string key to the list of AccountNode records gathered for it, so one key can
		/// carry any number of accounts.
		/// </summary>
		private Dictionary<string, List<AccountNode>> mSiteNoPermissionAccounts;
		#endregion

		#region class
		/// <summary>
		/// Has its own instance dictionary. Although it shares the name mDeadAccountList with the
		/// outer field, it is a separate object, because a nested class reaches outer instance
		/// fields only through a reference to an outer instance.
		/// </summary>
		class SecuritySearchDeadAdd
		{
			#region Fields
			Dictionary<string, AccountType> mDeadAccountList = new Dictionary<string, AccountType>();
			#endregion
		}
		#endregion

	}
	#endregion

	#region AveSPFarm2010CentralAdmin
	/// <summary>
	/// All fields are static, so the work directory, batch path, XML document and mutex registry
	/// are shared by every caller of the type.
	/// </summary>
	public class AveSPFarm2010CentralAdmin
	{
		#region Fields
		private static EvtaBex mLog;
		public static string mWorkDir;
		private static XmlDocument m_Doc;
		public static string batchPath;
		/// <summary>
		/// Shared registry of one MutexObject per string key. Being public and static, any code can
		/// add or look up entries. Under the default string comparer the keys are case-sensitive,
		/// so "A" and "a" are different entries.
		/// </summary>
		public static Dictionary<string, MutexObject> mMutexObjectList = new Dictionary<string, MutexObject>();

		#endregion
	}
	#endregion



	#region AveSPFarm2010CentralAdmin-
	/// <summary>
	/// Unlike AveSPFarm2010CentralAdmin, its fields other than the log are per instance, so each
	/// object carries its own working directory, path, action text and XML document.
	/// </summary>
	[AveVersion("$Revision: 117877 $")]
	internal class AveSPFarm2010CentralAdmin1
	{
		#region Fields
		private static EvtaBex mLog;
		private SPSCentralAdmin CA;
		private string mWorkingDir;
		private string PATH;
		private string ACTION;
		private XmlDocument doc = null;
		#endregion
	}
	#endregion


	#region BDCAppEntity
	/// <summary>
	/// One entity of a BDC application. The four lists have no initializers and are null until
	/// assigned. Crawlable is kept as text rather than a bool.
	/// </summary>
	public class BDCAppEntity
	{
		public string Name;
		public uint Id;
		public string BelongedApplication;
		public string Crawlable;
		public List<FieldInfoForEntity> FieldCol;
		public List<RelationInfoForEntity> RelationCol;
		public List<ActionInfoForEntity> ActionCol;
		public List<FilterInfoForEntity> FilterCol;

	}
	#endregion

	#region BDCApplicationInfo
	/// <summary>
	/// Root of the BDC tree. EntiyCol holds BDCAppEntity records, those hold fields, relations,
	/// filters and actions, and the actions hold ParameterInfoForAction records.
	/// MaxCurrentConnectionNum is kept as a string, not a number.
	/// </summary>
	public class BDCApplicationInfo
	{
		public string AppName;
		public string AppType;
		public string AppVersion;
		public uint AppId;
		public string AccessAccount;
		public string MaxCurrentConnectionNum;
		public List<BDCAppEntity> EntiyCol;
	}
	#endregion

	#region ClusterNode
	/// <summary>
	/// Pairs one virtual node name with a list of physical node names. The list is null until
	/// assigned.
	/// </summary>
	internal class ClusterNode
	{
		#region Fields
		public string VirtualNode;
		public List<string> PhysicalNodes;
		#endregion

	}
	#endregion


	#region CustomSection
	/// <summary>
	/// A named section with its items, each a CustomSectionItem that pairs an item name with a
	/// related URL. The list is null until assigned.
	/// </summary>
	public class CustomSection
	{
		public string SectionName;

		public List<CustomSectionItem> items;
	}
	#endregion

	#region CustomSectionItem
	public class CustomSectionItem
	{
		public string ItemName;
		public string ItemRelatedUrl;
	}
	#endregion

	#region CustomizeInstalledConverters

	/// <summary>
	/// Settings for one installed document converter, identified by ConverterId. Timeout, Retries
	/// and MaxFileSize are plain ints whose units are not fixed by this class.
	/// </summary>
	public class CustomizeInstalledConverters
	{
		public Guid ConverterId;

		public string Name;

		public string ConvertFrom;

		public string ConvertTo;

		public string PageToDisplayInvoked;

		public string CustomControlToDisplay;

		public string PageToDisplayForContentType;

		public bool AvailableForAll;

		public int Timeout;

		public int Retries;

		public int MaxFileSize;

	}

	#endregion


	#region DataConfiguration
	public class DataConfiguration
	{
		#region Fields
		private EvtaBex mLog;

		#endregion
	}
	#endregion


	#region EventThrottling
	/// <summary>
	/// Unknown is -1, below None at 0, so it never collides with a real level. The other severities
	/// run from 1 upward in declared order.
	/// </summary>
	public enum MyEventSeverity
	{
		Unknown = -1,
		None = 0,
		Error = 1,
		Warning = 2,
		FailureAudit = 3,
		SuccessAudit = 4,
		Information = 5
	}

	/// <summary>
	/// Same layout as MyEventSeverity: Unknown is -1, None is 0, and levels run from Unexpected 1
	/// to Verbose 5.
	/// </summary>
	public enum MyTraceSeverity
	{
		Unknown = -1,
		None = 0,
		Unexpected = 1,
		Monitorable = 2,
		High = 3,
		Medium = 4,
		Verbose = 5
	}

	/// <summary>
	/// One throttling entry. The service and level ids are strings, and the event and trace
	/// severities are typed by the two enums above.
	/// </summary>
	public class EventThrottling
	{
		public string ServiceId;

		public string LevelId;

		public string LevelName;

		public MyEventSeverity EventSeverity;

		public MyTraceSeverity TraceSeverity;
	}
	#endregion


	#region ExternalServiceConnections

	public class ExternalServiceConnections
	{
		#region Fields
		private EvtaBex mLog;

		#endregion
	}
	#endregion

	#region FarmInfomaion
	/// <summary>
	/// The configuration database's name, server and version, all kept as text.
	/// </summary>
	public class FarmInfomaion
	{
		public string ConfigurationDatabaseName;
		public string ConfigurationDatabaseServer;
		public string ConfigurationDatabaseVersionString;
	}
	#endregion 



	#region FarmLevel
	internal class FarmLevel
	{
		#region Fields
		private static EvtaBex mLog;
		#endregion
	}
	#endregion


	#region FarmServiceAccounts
	internal class FarmServiceAccounts
	{
		#region Fields
		private static EvtaBex mLog;
		#endregion
	}
	#endregion


	#region FieldInfoForEntity
	/// <summary>
	/// One field of a BDC entity. DisplayByDefault is text rather than a bool.
	/// </summary>
	public class FieldInfoForEntity
	{
		public string FieldName;
		public string FieldType;
		public string Title;
		public string DisplayByDefault;
	}
	#endregion
	#region FilterInfoForEntity
	/// <summary>
	/// One filter of a BDC entity, with its name, type and default value as strings.
	/// </summary>
	public class FilterInfoForEntity
	{
		public string FilterName;
		public string FilterType;
		public string Default;
	}
	#endregion

	#region FilterInfoForSearch
	/// <summary>
	/// A value type of three strings. include and filterBy are text rather than bools or enums, so
	/// callers compare them as string values.
	/// </summary>
	internal struct FilterParttern
	{
		public string include;

		public string filterBy;

		public string partternString;
	}
	#endregion

	#region GlobalConfiguration
	public class GlobalConfiguration
	{
		#region Fields
		private EvtaBex mLog;

		#endregion
	}
	#endregion


	#region GroupMapping
	internal class GroupMapping
	{
		#region Fields

		private EvtaBex mLog;
		private string mUrl;
		/// <summary>
		/// The characters a group name may not contain. It has no initializer, so it is null until
		/// assigned.
		/// </summary>
		private char[] mInvalidGroupChars;
		#endregion
	}
	#endregion




	#region IProgress
	/// <summary>
	/// A polled progress contract: a float amount and the text of the current item. KeepAlive
	/// returns a constant 100 and fixed text, so its reading never changes.
	/// </summary>
	public interface IProgress
	{
		float GetProgress
		{
			get;
		}

		string GetCurrentItem
		{
			get;

		}
	}
	#endregion



	#region ISiteUsageAnalysisTool
	/// <summary>
	/// Usage statistics contract implemented by SiteCollectionUsageAnalysisTool and
	/// WebUsageAnalysisTool. Results come back through out lists of AnalysisTopStruct, with hitNum
	/// or topNum passed as the count argument. The time dates are params, so a call may pass none,
	/// in which case time is an empty array rather than null.
	/// </summary>
	public interface ISiteUsageAnalysisTool
	{
		uint GetTotalHits(SiteAnalysDateType dateType, params DateTime[] time);

		void GetTopHitSites(out List<AnalysisTopStruct> analysisResult, int hitNum,
			SiteAnalysDateType dateType, params DateTime[] time);
		void GetTopHitPages(out List<AnalysisTopStruct> analysisResult, int hitNum,
			SiteAnalysDateType dateType, params DateTime[] time);
		void GetTopHitUsers(out List<AnalysisTopStruct> analysisResult, int hitNum,
			SiteAnalysDateType dateType, params DateTime[] time);
		void GetLowHitSites(out List<AnalysisTopStruct> analysisResult, int topNum,
			SiteAnalysDateType dateType, params DateTime[] time);
		void GetLowHitpages(out List<AnalysisTopStruct> analysisResult, int topNum,
			SiteAnalysDateType dateType, params DateTime[] time);
	}
	#endregion

	#region IdSqlFilterLevel
	/// <summary>
	/// Levels rise from None at 0 to Item at 5 in containment order, from site down to item, so a
	/// deeper level compares greater.
	/// </summary>
	internal enum IdSqlFilterLevel
	{
		None = 0,
		Site = 1,
		Web = 2,
		List = 3,
		Folder = 4,
		Item = 5

	}
	#endregion


	#region IisSettingsInfo
	/// <summary>
	/// Authentication settings of one IIS setting set: a flag for each method, plus the membership,
	/// role and trusted provider names and the sign-in page URL.
	/// </summary>
	public class IisSettingsInfo
	{
		public bool claimsAuthenticationEnabled;
		public bool useWindowsAuth;
		public bool useWindowsIntegratedAuthentication;
		public bool useNTLM;
		public bool useBasicAuthentication;
		public bool useAspMembershipAuth;
		public string membershipProviderName;
		public string roleManagerName;
		public bool useTrustedProvider;
		public string trustedProviderName;
		public string signInPageURL;
	}
	#endregion


	#region ImportAction
	/// <summary>
	/// None is 0 and is the default value. Validate, Update and Rollback follow as 1, 2 and 3.
	/// </summary>
	public enum ImportAction
	{
		None,
		Validate,
		Update,
		Rollback
	}
	#endregion


	#region JobType
	/// <summary>
	/// Search is 0, the default, and Report is 1.
	/// </summary>
	internal enum JobType
	{
		Search,
		Report
	}
	#endregion



	#region JobsPageInfo
	/// <summary>
	/// A paging request for a job list. PageSize and CurPage select the page, the ids are strings,
	/// and Status is an int.
	/// </summary>
	public class JobsPageInfo
	{
		public string JobType;

		public int PageSize;

		public int CurPage;

		public string WebAppId;

		public string ServiceId;

		public string ServerId;

		public string JobDefinitionId;

		public int Status;
	}
	#endregion

	#region LauncherServiceInfo
	/// <summary>
	/// Load balancer server id and name as text, with an int port.
	/// </summary>
	public class LauncherServiceInfo
	{
		public string LoadBalancerServerID;
		public string LoadBalancerServerName;
		public int PortNumber;
	} 
	#endregion

	#region LoadBalanceServer
	public class LoadBalanceServer
	{
		public Guid ServerId;
		public string ServerName;
	}
	#endregion

	#region LoadBalanceServiceInfo
	/// <summary>
	/// A schema string and an int port number.
	/// </summary>
	public class LoadBalanceServiceInfo
	{
		public string Schema;
		public int PortNumber;
	}
	#endregion


	#region ManageBDC
	public class ManageBDC
	{
		string mSSPName;

		#region BDC BDA Permission

		#endregion //BDC BDA Permission

	}
	#endregion


	#region ManageContentSources
	public class ManageContentSources
	{
		private SearchServiceApplication mSearchContext;
		private Content mContent;
		private ResourceManager mRManager;
		private EvtaBex mLog;
	}
	#endregion


	#region ManageMySiteSetting
	public class ManageMySiteSetting
	{
		#region Fields
		private static EvtaBex mLog;

		/// <summary>
		/// ConvertStringSidToSid from advapi32 turns a string SID into a binary SID in memory
		/// allocated by the system. The IntPtr it returns must be released with LocalFree. Because
		/// SetLastError is set, Marshal.GetLastWin32Error gives the error code when it returns
		/// false.
		/// </summary>
		[DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true, EntryPoint = "ConvertStringSidToSid")]
		public static extern bool ConvertStringSidToSid(string stringSid, out IntPtr sid);

		/// <summary>
		/// ConvertSidToStringSid goes the other way, from a binary SID to its string form. It
		/// returns false on failure, and SetLastError lets the caller read the error code.
		/// </summary>
		[DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true, EntryPoint = "ConvertSidToStringSid")]
		public static extern bool ConvertSidToStringSid(byte[] sid, out StringBuilder stringSid);

		/// <summary>
		/// GetLengthSid returns the length in bytes of the SID that pSID points to. The pointer
		/// must point to a valid SID.
		/// </summary>
		[DllImport("advapi32.dll", CharSet = CharSet.Auto)]
		public static extern int GetLengthSid(IntPtr pSID);

		#endregion
	}
	#endregion


	#region ManagePermissions
	internal class ManagePermissions
	{
		#region Fields
		private SPServiceContext mSPServiceContext;
		#endregion
	}
	#endregion

	#region ManageUserProfile

	/// <summary>
	/// The two profile managers are public fields, so callers can use or replace them directly.
	/// They have no initializers and are null until set.
	/// </summary>
	public class ManageUserProfile
	{
		#region Fields

		private static EvtaBex mLog;
		public UserProfileConfigManager mProfileManager;
		public UserProfileManager mManager;
		#endregion

		#region UserProfileDisplayValues
		/// <summary>
		/// Display values for one profile: account name, preferred name and e-mail address.
		/// </summary>
		public class UserProfileDisplayValues
		{
			public string AccountName;
			public string PreferedName;
			public string EMailAddress;
		}
		#endregion

		#region UserProfileProperty
		/// <summary>
		/// A flat copy of one profile property's settings. ChoiceTypes, ChoiceList, PrivacyPolicy,
		/// Privacy and MultiValueSeparator come from Microsoft.Office.Server.UserProfiles, and
		/// Value carries the property's value as a single string.
		/// </summary>
		public class UserProfileProperty
		{

			public string DisplayName;
			public string Name;
			public bool UserOverridePrivacy;
			public bool IsSystem;
			public bool IsRequired;
			public int TabIndex;
			public string DataType;
			public int MaxLength;
			public bool IsSection;
			public bool Ailas;
			public bool MultiValue;
			public string MappedAttribute;
			public string Description;
			public ChoiceTypes ChoiceListType;
			public ChoiceList DefinedChoiceList;
			public PrivacyPolicy PolocySetting;
			public Privacy DefaultPrivacy;
			public bool UserCanOverride;
			public bool Replicable;
			public bool CanEditByUser;
			public bool AllowChoice;
			public bool AllowUserAddChoiceList;
			public bool IsIndex;
			public MultiValueSeparator Seperator;
			public bool IsVisibleOnViewer;
			public bool IsVisibleOnEditor;
			public bool ShowChangesInColleague;
			public string Value;
		}

		#endregion



	}
	#endregion

	#region MetadataPropertyMappings

	public class MetadataPropertyMappings
	{
		#region Fields

		private SearchServiceApplication mSearchContext;
		private Schema mSchema;
		private ResourceManager mRManager;
		private EvtaBex mLog;
		#endregion


	}
	#endregion





	#region MobileAccountManager
	internal class MobileAccountManager
	{
		#region Fields

		private static EvtaBex mLog;
		private AdminAction mAction;
		private SPWebApplication mWebApp;

		#endregion
	}
	#endregion

	#region MossUrlUtilities
	public class MossUrlUtilities
	{
		#region Fields
		private SPSite mSite;
		private SPWeb mWeb;
		protected static EvtaBex mLog;
		#endregion
	} 
	#endregion


	#region MutexObject
	public class MutexObject
	{
		/// <summary>
		/// Created signaled, so the first WaitOne returns at once and the event then resets itself.
		/// After that, each Set releases exactly one waiter.
		/// </summary>
		private AutoResetEvent mAsyncObj = new AutoResetEvent(true);

		/// <summary>
		/// A private object for lock statements. Because it is private, no code outside MutexObject
		/// can lock on it.
		/// </summary>
		private object mSyncObj = new object();

		/// <summary>
		/// Starts false. The field is private, so only MutexObject's own code can change it.
		/// </summary>
		private bool mInitialized = false;
	}
	#endregion



	#region MyContentSource
	/// <summary>
	/// One search content source. Schedules and crawl times are display strings, crawl settings are
	/// typed by SharePointCrawlBehavior, and start addresses are a Uri list. The type is held
	/// twice, as text in ContentType and as a number in intContentType.
	/// </summary>
	public class MyContentSource
	{
		public string ContentType;
		public int intContentType;
		public string ContentName;
		public string ContentStatus;
		public string NextFullCrawl;
		public string NextIncrCrawl;
		public int CurrentNumberOfStartAddress;
		public string LastCrawledAt;
		public int ErrorInLastCrawl;
		public List<Uri> StartAddresses;
		public string FullCrawlScheduleDes;
		public string IncCrawlScheduleDes;
		public bool IsStartFullNow;

		public SharePointCrawlBehavior CrawlSettings;
		public bool CrawlWithinServer;
		public bool CrawlTheFirstPage;
		public int LimitPageDepth;
		public int LimitServerHops;
		public bool CrawlFolderAndAllSubfolders;
		public bool CrawlEntireBDC;
		public List<string> SelectedBDCCol;
	}
	#endregion


	#region MyCrawledCategory
	/// <summary>
	/// A crawled property category, with its property count kept separately from
	/// CrawledPropertyCol.
	/// </summary>
	public class MyCrawledCategory
	{
		public string CategoryName;
		public int NumOfProperties;
		public List<MyCrawledProperty> CrawledPropertyCol;
	}
	#endregion

	#region MyCrawledProperty
	/// <summary>
	/// Used both under MyCrawledCategory and under MyManagedProperty, so one class serves crawled
	/// properties grouped by category and those linked to a managed property. variType and propSet
	/// are kept as they are read.
	/// </summary>
	public class MyCrawledProperty
	{
		public string PropertyName;
		public string PropertyType;
		public string MappedTo;
		public bool IncludedInIndex;
		public bool MultiValued;
		public string internalName;
		public int variType;
		public string propSet;
	}
	#endregion

	#region MyLanguagePack
	/// <summary>
	/// One language pack entry, keyed by the parent solution name and a uint Lcid.
	/// </summary>
	public class MyLanguagePack
	{

		public string ParentSolutionName;
		public uint Lcid;
		public string DisplayName;
		public string Status;
		public string DeployTo;
	}
	#endregion


	#region MyManagedProperty
	/// <summary>
	/// One managed property. Mappings and NumOfItemsDes are display text, and CrawledPropertyCol
	/// holds the linked crawled properties. The list is null until assigned.
	/// </summary>
	public class MyManagedProperty
	{
		public string PropertyName;
		public string PropertyType;
		public bool MayBeDeleted;
		public bool UsingInScope;
		public string Mappings;
		public string NumOfItemsDes;
		public string Description;
		public bool IsSingle;

		public List<MyCrawledProperty> CrawledPropertyCol;
	}
	#endregion



	#region MySiteSetting
	/// <summary>
	/// My Site settings. The scopes and SiteNameFormat are plain ints.
	/// </summary>
	public class MySiteSetting
	{
		public string PreferdSearchCenter;
		public int PeopleResultsScope;
		public int DocumentResultsScope;
		public string PersionalSiteProvider;
		public string Location;
		public int SiteNameFormat;
		public bool LanaguageOption;
		public string DefaultReaderSiteGroup;
		public string MySiteEmailSenderName;
	}
	#endregion



	#region MylanguagePackDetail
	/// <summary>
	/// Deployment details of one language pack. Status, times and results are kept as strings, and
	/// the capability flags are bools.
	/// </summary>
	public class MylanguagePackDetail
	{
		public string Type;
		public string DeploymentStatus;
		public string DeployedTo;
		public string LastOperationResult;
		public string LastOperationDetails;
		public string LastOperationTime;
		public bool ContainsWebApplicationResource;
		public bool ContainsGlobalAssembly;
		public bool ContainsCodeAccessSecurityPolicy;
		public string DeploymentServerType;
		public bool GACDeployment;
		public bool CanRemove;
		public bool CanDeploy;
		public bool CanRetract;
	}
	#endregion


	#region NoCrawColumns
	public class NoCrawlColumns
	{
		#region Fields
		private static EvtaBex mLog;

		private AdminAction mAction;
		private SPSite mSite;
		private SPWeb mWeb;
		#endregion
	}
	#endregion

	#region NoStreamVersionFile
	/// <summary>
	/// The ids are kept as strings. DocSize is a long and Recycle is an int.
	/// </summary>
	public class NoStreamVersionFile
	{
		public string SiteId;
		public string Id;
		public long DocSize;
		public int Recycle;
	}
	#endregion

	#region ObjectLevel
	/// <summary>
	/// The numbers are set explicitly and do not follow declaration order: DocumentLibrary is 24,
	/// between Site 7 and List 8, and ItemVersion is 25. Code must therefore compare by name or
	/// value rather than by position, and changing a number changes what the enum converts to as an
	/// int.
	/// </summary>
	internal enum ObjectLevel
	{
		Farm = 1,
		WebApplication = 4,
		ContentDatabase = 5,
		SiteCollection = 6,
		Site = 7,
		DocumentLibrary = 24,
		List = 8,
		Folder = 9,
		Item = 10,
		ItemVersion = 25
	}
	#endregion
	#region OfficeSharePointServerSharedServices
	public class OfficeSharePointServerSharedServices
	{
		#region Fields
		private EvtaBex mLog;

		#endregion

	}
	#endregion
	#region ParameterInfoForAction
	/// <summary>
	/// One parameter of a BDC action. ParameterId and ParameterIndex are kept as separate values.
	/// </summary>
	public class ParameterInfoForAction
	{
		public uint ParameterId;
		public string ParameterName;
		public int ParameterIndex;
	}
	#endregion

	#region PermissionLevelManager

	/// <summary>
	/// Holds a SQL connection and command, a site and web with their ids, and three fixed tables of
	/// permission levels.
	/// </summary>
	internal class PermissionLevelManager
	{
		#region Fields
		private static EvtaBex mLog;
		private AdminAction mAction;
		private SqlConnection mConn;
		private SqlCommand mCmd;
		private SPWeb mWeb;
		private SPSite mSite;
		private Guid mSiteId;
		private Guid mWebId;
		#endregion
		/// <summary>
		/// Each row has five strings: the level name, a comma-separated list of rights, a
		/// description, a category text of either "BasicAndOpen" or "FullAndOpen", and a number in
		/// string form. Cells are read as [row, column], so GetLength(0) gives the row count, five
		/// here, and GetLength(1) gives the five columns.
		/// </summary>
		private string[,] listPermissions = {
                          {
							  "Add Items"
							  ,"ManageLists, AddListItems, ViewListItems, OpenItems, ViewVersions, DeleteVersions, CreateAlerts, ViewFormPages, Open"
							  ,"Has all the rights of the Contributor permission level, plus the rights to: Manage lists and document libraries: Manage the creation of columns on a list, add columns to a list, and remove columns from a list. Also, customize pages in document libraries and override check-out."
							  ,"BasicAndOpen"
							  ,"0"
						 },
						 {
							 "Contribute"
							 ,"ManageLists, AddListItems, EditListItems, DeleteListItems, ViewListItems, OpenItems, ViewVersions, DeleteVersions, CreateAlerts,  ViewFormPages, Open"
							 ,"Can view, add, update, and delete list items and documents."
							 ,"BasicAndOpen"
							 ,"1"
						 },
						 {
							 "Customize Pages"
							 ,"ManageLists, AddListItems, ViewListItems, EditListItems, DeleteListItems, OpenItems, ViewVersions, DeleteVersions, CreateAlerts, ApproveItems, ManagePersonalViews, ViewFormPages, AddDelPrivateWebParts, UpdatePersonalWebParts, Open"
							 ,"Has all the rights of the Design permission level, plus the rights to: Create lists and document libraries."
							 ,"BasicAndOpen"
							 ,"3"
						 },
						{
							"Design"
							,"ManageLists, ViewListItems, AddListItems, EditListItems, DeleteListItems, OpenItems, ViewVersions, DeleteVersions, CreateAlerts, ViewFormPages, ManageSubwebs, BrowseDirectories, AddAndCustomizePages, Open, DeleteListItems, ApproveItems, ManagePermissions, ManageWeb"
							,"Can view, add, update, delete, approve, and customize."
							,"FullAndOpen"
							,"4"
						},
						{
							"Full Control"
							,"ManagePermissions, ViewUsageData, ManageSubwebs, ManageWeb, ManagePermissions, AddAndCustomizePages, ApplyThemeAndBorder, ApplyStyleSheets, ViewWebAnalyticsData, CreateSSCSite, BrowseDirectories, BrowseDirectories, OpenItems, ViewVersions, DeleteVersions, CreateAlerts, ViewFormPages, ManageLists, AddListItems, EditListItems, DeleteListItems, ViewListItems, Open"
							,"Has full control."
							,"FullAndOpen"
							,"5"
						}
					 };

		/// <summary>
		/// Uses the same five-column layout, with four rows. Names shared with the list table keep
		/// the same trailing number: Customize Pages 3, Design 4, Full Control 5. Across all three
		/// tables no number belongs to two names, so each number picks out one name.
		/// </summary>
		private string[,] sitePermissions = {
							{
								"Approve"
								,"OpenItems, ViewVersions, DeleteVersions, CreateAlerts, ApproveItems, ViewFormPages, Open"
								,"Can edit and approve pages, list items, and documents."
								,"BasicAndOpen"
								,"2"
							},
                          {
							  "Customize Pages"
							  ,"ManageLists, AddListItems, ViewListItems, EditListItems, DeleteListItems, OpenItems, ViewVersions, DeleteVersions, CreateAlerts, ApproveItems, ManagePersonalViews, ViewFormPages, AddDelPrivateWebParts, UpdatePersonalWebParts, Open"
							  ,"Has all the rights of the Design permission level, plus the rights to: Create lists and document libraries."
							  ,"BasicAndOpen"
							  ,"3"
						 },
						{
							"Design"
							,"ManageLists, ViewListItems, AddListItems, EditListItems, DeleteListItems, OpenItems, ViewVersions, DeleteVersions, CreateAlerts, ViewFormPages, ManageSubwebs, BrowseDirectories, AddAndCustomizePages, Open, DeleteListItems, ApproveItems, ManagePermissions, ManageWeb"
							,"Can view, add, update, delete, approve, and customize."
							,"FullAndOpen"
							,"4"
						},
						{
							"Full Control"
							,"ManagePermissions, ViewUsageData, ManageSubwebs, ManageWeb, ManageSubwebs, CreateGroups, AddAndCustomizePages, ApplyThemeAndBorder, ApplyStyleSheets, ViewWebAnalyticsData, CreateSSCSite, BrowseDirectories, ManageAlerts, UseRemoteAPIs, OpenItems, ViewVersions, DeleteVersions, CreateAlerts, ViewFormPages, ManageLists, AddListItems, EditListItems, DeleteListItems, ViewListItems, Open"
							,"Has full control."
							,"FullAndOpen"
							,"5"
						}
					 };
		/// <summary>
		/// A single row, "Limited Access", with trailing number 6. GetLength(0) is 1 here.
		/// </summary>
		private string[,] personalPermissions = {
							{
								"Limited Access"
								,"ViewFormPages, Open"
								,"Can view specific lists, document libraries, list items, folders, or documents when given permissions."
								,"BasicAndOpen"
								,"6"
							}
						 };


	}
	#endregion
	#region PolicyConfiguration
	/// <summary>
	/// A policy with its id, name, description, publisher and state, all as strings.
	/// </summary>
	public class PolicyConfiguration
	{
		public string Id;
		public string Name;

		public string Description;

		public string Publisher;

		public string State;
	}
	#endregion


	#region ProcessResult
	/// <summary>
	/// Callback taking a user name and a flag. Any method with a matching signature can be passed
	/// as one.
	/// </summary>
	public delegate void ProcessResult(string username, bool isDisable);
	#endregion



	#region RelationInfoForEntity
	public class RelationInfoForEntity
	{
		public string Name;
		public string RelatedTo;
		public string RoleInRelationShip;
	}
	#endregion


	#region ReturnResult
	/// <summary>
	/// Returns the status, the XML result and the error text together by value. ExcuStaus has
	/// explicit values: 0 is success with nothing to send, 1 is success with something to send, and
	/// 2 is an error. A default ReturnResult therefore has status 0 and a null result and error.
	/// </summary>
	public struct ReturnResult
	{
		public ReturnResult.ExcuStaus status;
		public XmlElement result;
		public string error;

		public enum ExcuStaus
		{
			SuccessAndNotNeedSend = 0,
			SuccessAndSend = 1,
			ErrorMessage = 2
		}
	}
	#endregion


	#region SP1
	public class SP1
	{
		#region Fields
		public static EvtaBex mLog;
		#endregion
	}
	#endregion



	#region SQLConnectionControl
	/// <summary>
	/// All fields are static: connection lists per string key, a count starting at 0, and a
	/// constant limit of 10, all shared by every caller.
	/// </summary>
	internal class SQLConnectionControl
	{
		const int MAX_COUNT = 10;
		static Dictionary<string, List<SqlConnection>> mConnections = new Dictionary<string, List<SqlConnection>>();

		static int mCount = 0;
	}
	#endregion



	#region SQLFilterInfo
	/// <summary>
	/// Filter fragments as strings, plus a string-keyed dictionary of object values. The dictionary
	/// is null until assigned.
	/// </summary>
	internal class SQLFilterInfo
	{
		//Identify Permission Information
		public string userFilter;
		public string groupFilter;
		public string permFilter;
		public string scopeFilter;

		//Identify SPSite or SPWeb information
		public string idsFilter;

		public Dictionary<string, object> parameters;
	}
	#endregion

	#region SSPAppInfo
	/// <summary>
	/// Settings for a shared service provider, its web applications and two databases. The two
	/// AuthenType fields are ints whose codes are not defined here.
	/// </summary>
	public class SSPAppInfo
	{
		public string SSPName;
		public string SSPWebApplicationName;
		public string MySiteWebApplicationName;
		public string MySiteRelativeUrl;
		public string SSPServiceAcountName;
		public string SSPServiceAccountPWD;
		public string SSPDBServer;
		public string SSPDBName;
		public int SSPDBAuthenType;
		public string SSPDBAccountName;
		public string SSPDBAccountPWD;
		public string SearchDBServer;
		public string SearchDBName;
		public int SearchDBAuthenType;
		public string SearchDBAccountName;
		public string SearchDBAccountPWD;
		public string IndexServer;
		public string IndexFileLocation;
		public bool UseSSL;
	}
	#endregion


	#region
	/// <summary>
	/// Search service setup values. The options, performance and configuration choices are ints
	/// whose codes are not defined here.
	/// </summary>
	public class SearchDataAccessServiceInfo
	{
		public int QueryIndexingOption;
		public string EMailAddress;
		public string UserName;
		public string Password;
		public string DefaultIndexFileLocation;
		public int IndexerPerformance;
		public int FronEndAndCrawling;
		public string DedicatedServerName;
		public string IndexFileLocation;
		public int ConfigOperation;
		public string ConfigUserName;
		public string ConfigPassword;
	}
	#endregion
	#region SearchSetting
	public class SearchSetting
	{
		#region Function
		private ResourceManager mRManager;
		private SearchServiceApplication mSearchContext;
		private Content mContent;
		private Schema mSchema;
		private Propagation mPropagation;
		private EvtaBex mLog;
		/// <summary>
		/// A value type pairing a source URL with a target URL.
		/// </summary>
		public struct CrawlMappingAddress
		{
			public string sourceUrl;
			public string targetUrl;
		}
		#endregion

		#region Class Definition

		/// <summary>
		/// One crawl rule: a URL, include or exclude, an order, link and crawl options, and the
		/// CrawlRuleAuthenticationType with its credentials or certificate.
		/// </summary>
		public class Rule
		{
			public string URL;

			public bool IsIncluded;
			public string AuthenticationAccount;

			public int order;

			public bool FollowLinks;

			public bool CrawlComplex;

			public bool CrawSharepoint;

			public CrawlRuleAuthenticationType SpecifyAuthention;

			public string UserName;

			public string Password;

			public string Certificate;

			public bool NotAllowedBasicAuthriention;
		}
		#endregion
	}
	#endregion
	#region SecurityConfiguration
	public class SecurityConfiguration
	{
		#region Fields
		private EvtaBex mLog;
		#endregion
	}
	#endregion




	#region ServerInfo
	/// <summary>
	/// One server with its id, name, version text and a list of service names. The list is null
	/// until assigned.
	/// </summary>
	public class ServerInfo
	{
		public Guid ServerId;
		public string ServerName;

		public List<string> Services;

		public string Version;
	}
	#endregion

	#region ServiceInfo

	/// <summary>
	/// One service with its status, available action and comment as text, and Role as an int.
	/// </summary>
	public class ServiceInfo
	{
		#region Fields
		public string Name;
		public string Comment;
		public string Status;
		public string AvailableAction;
		public int Role;
		#endregion
	}
	#endregion

	#region ServiceIssueLevel
	/// <summary>
	/// Error is 0, so it is the value an unassigned field holds.
	/// </summary>
	public enum ServiceIssueLevel
	{
		Error,
		Warning,
		Informational
	}
	#endregion
	#region SharePointSearchServiceInfo
	public class SharePointSearchServiceInfo
	{
		public string ServiceAccountName;
		public string ServiceAccountPassword;
		public string ContentAccountName;
		public string ContentAccountPassword;
		public string DatabaseServerName;
		public string DatabaseName;
		public int Authentication;
		public string DBAccountName;
		public string DBAccountPassword;
		public string IndexScheduleString;
	}
	#endregion


	#region SiteAnalysDateType
	/// <summary>
	/// AllDay is 0, the default. A value is passed, together with the params dates, to each
	/// ISiteUsageAnalysisTool method.
	/// </summary>
	public enum SiteAnalysDateType
	{
		AllDay,
		Yesterday,
		LastMonth,
		SpecialDate
	}
	#endregion

	#region SiteCollectionDesigner
	public class SiteCollectionDesigner
	{
		#region Fields

		private static EvtaBex mLog;
		private AdminAction mAction;
		private SPSite mSite;
		#endregion

	}
	#endregion
	#region SiteCollectionLevel
	internal class SiteCollectionLevel
	{
		#region Fields
		private static EvtaBex mLog;
		#endregion
	}
	#endregion

	#region SsoApplicationField

	/// <summary>
	/// One SSO field: its label and whether its input is masked.
	/// </summary>
	public class SsoApplicationField
	{
		public string DisplayName;
		public bool Mask;
	}

	#endregion
	#region SsoApplicationInfo

	public class SsoApplicationInfo
	{
		public string DisplayName;
		public string ApplicationName;
		public string ContactEmail;
		public SsoApplicationType AppType;
		public bool WindowsAuthentication;

	}

	#endregion
	#region SsoApplicationType
	/// <summary>
	/// Group is 0, the default. Individual is 1 and SensitiveGroup is 2.
	/// </summary>
	public enum SsoApplicationType
	{
		Group,
		Individual,
		SensitiveGroup
	}
	#endregion
	#region StorageSizes
	/// <summary>
	/// Twelve long totals, each set to 0 explicitly, which is the same as their default.
	/// StorageSizesCache keeps one of these per string key.
	/// </summary>
	[AveVersion("$Revision: 12298 $")]
	public class StorageSizes
	{
		#region Fields
		public long TotalSize = 0;
		public long SqlSize = 0;
		public long ArchiverSize = 0;
		public long ExtenderSize = 0;
		public long ConnectorSize = 0;
		public long VersionFileSize = 0;
		public long SiteRecyclebinSize = 0;
		public long RecyclebinSize = 0;
		public long LatestSize = 0;
		public long SystemDataSize = 0;
		public long SiteRecycleBinArchivedSize = 0;
		public long RecycleBinArchivedSize = 0;
		#endregion
	}
	#endregion

	#region StsadmJobReport
	public class StsadmJobReport
	{
		#region Fields
		private string mJobId;
		private EvtaBex mLog;
		#endregion
	}
	#endregion


	#region StsadmOperation
	internal class StsadmOperation
	{
		#region Fields
		private EvtaBex mLog;
		private SPSCentralAdmin mSPSCentralAdmin;
		#endregion
	}
	#endregion

	#region TimerJobDefinitions
	/// <summary>
	/// One timer job definition. The schedule and last run time are kept as strings.
	/// </summary>
	public class TimerJobDefinitions
	{
		public Guid JobId;
		public string Title;
		public string Description;
		public string WebApplication;
		public string ScheduleType;
		public string ScheduleString;
		public string LastRunTime;
	}
	#endregion
	#region TimerJobStatus
	/// <summary>
	/// A running job's state. Status and Progress are ints, and the start and end times are
	/// strings.
	/// </summary>
	public class TimerJobStatus
	{
		public string JobTitle;
		public string Server;
		public int Status;
		public int Progress;
		public string Started;
		public string Ended;
		public string WebApplication;
	}
	#endregion


	#region TopologyAndServices
	public class TopologyAndServices
	{
		#region Fields

		private EvtaBex mLog;
		#endregion
	}
	#endregion


	#region UserInfo
	public class UserInfo
	{
		public string UserName;
		public string Permissions;
	}
	#endregion

	#region VirtualServerInfo
	/// <summary>
	/// A value type pairing mKey with mValue, so copies are independent.
	/// </summary>
	public struct VirtualServerInfo
	{
		public string mValue;
		public string mKey;

	}
	#endregion
}
