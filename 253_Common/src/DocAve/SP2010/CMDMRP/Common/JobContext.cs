/*
 * Defines the shared data model for content (CM) and design (DM) replication jobs. A process-wide
 * JobContext carries IDs, directories, run status and assembly/class name pairs for pluggable
 * components. JobContent holds plan flags, one source AgentInfo, a list of destination agents, and
 * option objects. The user, language, filter and tree-node mapping options each keep one XML
 * string and parse it into an XmlDocument only on first access. They cache that document, and any
 * node or dictionary derived from it, in [NonSerialized] fields, and return null or -1 from
 * derived members when the string is null or empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Xml;
using Ralmeno.Common;

namespace NorreZo.SP2010.CMDMRP.Common
{
	/// <summary>
	/// Per-job state layered on the command fields; the static CurrentJobContext exposes the
	/// instance shared across the process.
	/// </summary>
	public class JobContext : CommandContext
	{
		public ProcessType PartnerProcessType;

		public long AGENTTYPE;

		/// <summary>
		/// Backing store for CurrentJobContext; stays null until the setter assigns it.
		/// </summary>
		private static JobContext mCurrentJobContext;

		public string JobID;

		public string PlanID;

		public string PlanDir;

		public string JobDir;

		public string JobContentInfoDir;

		public string TempDir;

		public RunStatus Status;

		public bool JobQuit;

		public DateTime LastAliveTime;

		public Hashtable AllProperty;

		/// <summary>
		/// Assembly and class name pairs for the mapping, split, backup and restore components;
		/// nothing in this class loads or checks them.
		/// </summary>
		public string MappingManagerAssembly;

		public string MappingManagerClass;

		public string MappingSplitAssembly;

		public string MappingSplitClass;

		public string BackupWrapperControlAssembly;

		public string BackupWrapperControlClass;

		public string RestoreWrapperControlAssembly;

		public string RestoreWrapperControlClass;

		public static JobContext CurrentJobContext
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// With nothing assigned, a fresh empty JobContext is returned but not stored, so
				// values written to it are lost and each call yields a different object until the
				// setter runs.
				JobContext jobContext = mCurrentJobContext;
				if (jobContext == null)
				{
					return new JobContext();
				}
				return jobContext;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				mCurrentJobContext = value;
			}
		}
	}
	/// <summary>
	/// Base job description; the virtual members default to RestoreMode 0,
	/// ReplicationActionType.Copy and DataTransType.None, and the CM/DM subclasses override them.
	/// </summary>
	public class JobContent
	{
		private static EvtaBex mLog;

		protected XmlDocument doc;

		public string PlanID;

		public string JobID;

		public string PlanName;

		protected int m_RestoreMode;

		public bool IsTestRun;

		public bool IsHideContentLists;

		public bool IsReplicateContent;

		public bool IsWorkFlow;

		public bool IsSecurity;

		public bool IsConfiguration;

		public bool IsKeepUserMetaData;

		public bool IncludeUserProfile;

		public string OriginalXml;

		public JobRunType mJobRunType;

		public DateTime LastJobEndTime;

		public bool mIsStopEventReceiver;

		public AgentInfo SourceAgent;

		/// <summary>
		/// A job has one source agent but may target several destination agents.
		/// </summary>
		public List<AgentInfo> DesAgent;

		public UserMappingOption UserMappingSetting;

		public LanguageMappingOption LanguageMappingSetting;

		public FilterRule FilterRuleSetting;

		public StubHandleOption StubSegging;

		public virtual int RestoreMode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
		}

		public virtual ReplicationActionType ActionType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ReplicationActionType.Copy;
			}
		}

		public virtual DataTransType TransType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return DataTransType.None;
			}
		}
	}
	/// <summary>
	/// Lazily parsed user and domain mapping settings; only the XML string is serialized, so the
	/// caches below are rebuilt on first access after deserialization.
	/// </summary>
	[Serializable]
	public class UserMappingOption
	{
		/// <summary>
		/// Source XML for every derived member in this class.
		/// </summary>
		private string m_UserMappingString;

		[NonSerialized]
		private XmlDocument m_UserMappingXmlDoc;

		[NonSerialized]
		private XmlNode m_UserMappingXmlNode;

		[NonSerialized]
		private Dictionary<string, string> m_DomainMappings;

		[NonSerialized]
		private Dictionary<string, string> m_UserMappings;

		public string UserMappingString
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return m_UserMappingString;
			}
		}

		private XmlDocument UserMappingXmlDoc
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// A null or empty string yields null without caching anything, so the check is
				// repeated on each call; malformed XML makes LoadXml throw, and that exception
				// surfaces from every member that reads the document.
				if (m_UserMappingXmlDoc == null)
				{
					if (m_UserMappingString == null || m_UserMappingString.Length <= 0)
					{
						return null;
					}
					m_UserMappingXmlDoc = new XmlDocument();
					m_UserMappingXmlDoc.LoadXml(m_UserMappingString);
				}
				return m_UserMappingXmlDoc;
			}
		}

		public XmlNode UserMappingXmlNode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (m_UserMappingXmlNode == null)
				{
					if (UserMappingXmlDoc == null)
					{
						return null;
					}
					// Requires a UserMappingOption/UserMapping element. The deep clone has no
					// parent, so edits a caller makes to the returned node do not change the
					// cached document.
					m_UserMappingXmlNode = UserMappingXmlDoc.SelectSingleNode("UserMappingOption/UserMapping").CloneNode(true);
				}
				return m_UserMappingXmlNode;
			}
		}

		public Dictionary<string, string> DomainMappings
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (m_DomainMappings == null)
				{
					// The dictionary is created and cached before the null check, so with no XML
					// an empty map is stored and later calls return it without parsing again.
					m_DomainMappings = new Dictionary<string, string>();
					if (UserMappingXmlDoc == null)
					{
						return m_DomainMappings;
					}
					foreach (XmlNode item in UserMappingXmlDoc.SelectNodes("UserMappingOption/UserMapping/DomainMapping"))
					{
						// An entry is skipped only when Disabled is present and converts to true;
						// a missing Disabled counts as enabled, and a value other than
						// "true"/"false" makes Convert.ToBoolean throw FormatException.
						if (item.Attributes["Disabled"] == null || !Convert.ToBoolean(item.Attributes["Disabled"].Value))
						{
							// Dictionary.Add throws ArgumentException on a repeated FromDomain.
							// Because the field is already assigned, a later call returns the
							// partly filled map without retrying.
							m_DomainMappings.Add(item.Attributes["FromDomain"].Value, item.Attributes["ToDomain"].Value);
						}
					}
				}
				return m_DomainMappings;
			}
		}

		public Dictionary<string, string> UserMappings
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (m_UserMappings == null)
				{
					m_UserMappings = new Dictionary<string, string>();
					if (UserMappingXmlDoc == null)
					{
						return m_UserMappings;
					}
					foreach (XmlNode item in UserMappingXmlDoc.SelectNodes("UserMappingOption/UserMapping/SimpleMapping"))
					{
						if (item.Attributes["Disabled"] == null || !Convert.ToBoolean(item.Attributes["Disabled"].Value))
						{
							m_UserMappings.Add(item.Attributes["FromDomain"].Value + "\\" + item.Attributes["FromUser"].Value, item.Attributes["ToDomain"].Value + "\\" + item.Attributes["ToUser"].Value);
						}
					}
				}
				return m_UserMappings;
			}
		}

		/// <summary>
		/// Returns the root PlaceHolderAccount attribute when UnmappedUsers exists and
		/// UseSpecifyUser is absent or false; returns null when a specific user is configured.
		/// </summary>
		public string UserPlaceHolderAccount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Reading UserMappingXmlNode forces the parse and requires the UserMapping element
				// before the document is queried directly.
				if (UserMappingXmlNode == null)
				{
					return null;
				}
				XmlNode userMappingOption = UserMappingXmlDoc.SelectSingleNode("UserMappingOption");
				if (userMappingOption == null)
				{
					return null;
				}
				XmlElement xmlElement = (XmlElement)UserMappingXmlDoc.SelectSingleNode("UserMappingOption/UserMapping/UnmappedUsers");
				if (xmlElement == null)
				{
					return null;
				}
				// bool.Parse accepts "true"/"false" in any letter case and throws on anything
				// else.
				return (xmlElement.Attributes["UseSpecifyUser"] == null || !bool.Parse(xmlElement.Attributes["UseSpecifyUser"].Value)) ? userMappingOption.Attributes["PlaceHolderAccount"].Value : null;
			}
		}

		public bool KeepUser
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Builds DOMAIN\account for unmapped users. With UseSpecifyUser="true", Domain="D" and
		/// DefaultSimpleAccount="x", it returns "D\x". Otherwise it joins PlaceHolderDomain and
		/// PlaceHolderAccount from the root element.
		/// </summary>
		public string DefaultUser
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (UserMappingXmlNode == null)
				{
					return null;
				}
				// The relative path is resolved against the cloned UserMapping node.
				XmlNode xmlNode = UserMappingXmlNode.SelectSingleNode("UnmappedUsers");
				if (xmlNode == null)
				{
					return null;
				}
				if (xmlNode.Attributes["UseSpecifyUser"] != null && bool.Parse(xmlNode.Attributes["UseSpecifyUser"].Value))
				{
					return xmlNode.Attributes["Domain"].Value + "\\" + xmlNode.Attributes["DefaultSimpleAccount"].Value;
				}
				// The placeholder attributes sit on the root, outside the cloned node, so they are
				// read from the cached document.
				return UserMappingXmlDoc.SelectSingleNode("UserMappingOption").Attributes["PlaceHolderDomain"].Value + "\\" + UserMappingXmlDoc.SelectSingleNode("UserMappingOption").Attributes["PlaceHolderAccount"].Value;
			}
		}

		public bool UserMappingCheck
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// True only when XML exists and UnmappedUsers has UseSpecifyUser converting to
				// true; once XML is present, the UnmappedUsers element must exist.
				return UserMappingXmlDoc != null && UserMappingXmlDoc.SelectSingleNode("//UserMappingOption/UserMapping/UnmappedUsers").Attributes["UseSpecifyUser"] != null && Convert.ToBoolean(UserMappingXmlDoc.SelectSingleNode("//UserMappingOption/UserMapping/UnmappedUsers").Attributes["UseSpecifyUser"].Value);
			}
		}

		public bool DomainMappingCheck
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Counts every DomainMapping element, including disabled ones, so it can be true
				// while DomainMappings is empty.
				return UserMappingXmlDoc != null && UserMappingXmlDoc.SelectSingleNode("//UserMappingOption/UserMapping") != null && UserMappingXmlDoc.SelectNodes("//UserMappingOption/UserMapping/DomainMapping").Count > 0;
			}
		}
	}
	/// <summary>
	/// Language mapping settings, using the same lazy parse-and-cache scheme as UserMappingOption.
	/// </summary>
	[Serializable]
	public class LanguageMappingOption
	{
		private string m_LanguageMappingString;

		[NonSerialized]
		private XmlDocument m_LanguageMappingXmlDoc;

		[NonSerialized]
		private XmlNode m_LanguageMappingXmlNode;

		public string LanguageMappingString
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return m_LanguageMappingString;
			}
		}

		private XmlDocument LanguageMappingXmlDoc
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (m_LanguageMappingXmlDoc == null)
				{
					if (m_LanguageMappingString == null || m_LanguageMappingString.Length <= 0)
					{
						return null;
					}
					m_LanguageMappingXmlDoc = new XmlDocument();
					m_LanguageMappingXmlDoc.LoadXml(m_LanguageMappingString);
				}
				return m_LanguageMappingXmlDoc;
			}
		}

		public XmlNode LanguageMappingXmlNode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (m_LanguageMappingXmlNode == null)
				{
					if (LanguageMappingXmlDoc == null)
					{
						return null;
					}
					// Requires a LanguageMappingOption/LanguageMapping element; the clone keeps
					// caller edits out of the cached document.
					m_LanguageMappingXmlNode = LanguageMappingXmlDoc.SelectSingleNode("LanguageMappingOption/LanguageMapping").CloneNode(true);
				}
				return m_LanguageMappingXmlNode;
			}
		}

		public bool UseLanguageMapping
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Tests only that the string is non-empty, without parsing, so it is true even for
				// XML that LoadXml would reject.
				return m_LanguageMappingString != null && m_LanguageMappingString.Length > 0;
			}
		}

		public int DestLanguage
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (LanguageMappingXmlDoc == null)
				{
					// -1 marks "no language mapping"; otherwise LCID="1033" on the Response
					// element yields 1033.
					return -1;
				}
				return Convert.ToInt32(LanguageMappingXmlDoc.SelectSingleNode("LanguageMappingOption/LanguageMapping/Response").Attributes["LCID"].Value);
			}
		}
	}
	/// <summary>
	/// Filter rule settings, parsed lazily from the stored XML string.
	/// </summary>
	[Serializable]
	public class FilterRule
	{
		private string m_FilterRuleString;

		[NonSerialized]
		private XmlDocument m_FilterRuleXmlDoc;

		[NonSerialized]
		private XmlNode m_FilterXmlNode;

		public string FilterRuleString
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return m_FilterRuleString;
			}
		}

		private XmlDocument FilterRuleXmlDoc
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (m_FilterRuleXmlDoc == null)
				{
					if (m_FilterRuleString == null || m_FilterRuleString.Length <= 0)
					{
						return null;
					}
					m_FilterRuleXmlDoc = new XmlDocument();
					m_FilterRuleXmlDoc.LoadXml(m_FilterRuleString);
				}
				return m_FilterRuleXmlDoc;
			}
		}

		public XmlNode FilterXmlNode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (m_FilterXmlNode == null)
				{
					if (FilterRuleXmlDoc == null)
					{
						return null;
					}
					// The absolute path requires the document element to be FilterRule.
					m_FilterXmlNode = FilterRuleXmlDoc.SelectSingleNode("/FilterRule").CloneNode(true);
				}
				return m_FilterXmlNode;
			}
		}
	}
	/// <summary>
	/// Stub and archive replication flags.
	/// </summary>
	[Serializable]
	public class StubHandleOption
	{
		private bool mIsReplicateArchive;

		private bool mIsReplicateConnector;

		private bool mIsReplicateExtender;

		public bool mReplicateArchivedDataType;

		private string m_StubHandleOptionString;

		[NonSerialized]
		private XmlDocument m_StubHandleOptionXmlDoc;

		public bool IsReplicateArchive
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// True when any of the four flags is set, so enabling connector or extender
				// replication alone also counts as archive replication.
				return mIsReplicateArchive || mIsReplicateExtender || mIsReplicateConnector || mReplicateArchivedDataType;
			}
		}

		public bool IsReplicateConnector
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return mIsReplicateConnector;
			}
		}

		public bool IsReplicateExtender
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return mIsReplicateExtender;
			}
		}

		public string StubHandleOptionString
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return m_StubHandleOptionString;
			}
		}
	}
	/// <summary>
	/// Content-manager job; a test run switches ActionType to Move and TransType to Compression,
	/// otherwise Copy and None.
	/// </summary>
	public class CMJobContent : JobContent
	{
		public bool mIncludeAttachment;

		public override int RestoreMode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
		}

		public override ReplicationActionType ActionType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (!IsTestRun) ? ReplicationActionType.Copy : ReplicationActionType.Move;
			}
		}

		public override DataTransType TransType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (!IsTestRun) ? DataTransType.None : DataTransType.Compression;
			}
		}
	}
	/// <summary>
	/// Design-manager job; its overrides return the same values as the base, and ActionType stays
	/// Copy.
	/// </summary>
	public class DMJobContent : JobContent
	{
		public override int RestoreMode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
		}

		public override DataTransType TransType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return DataTransType.None;
			}
		}
	}
	/// <summary>
	/// Tree-node mapping for one agent, parsed lazily from XML.
	/// </summary>
	[Serializable]
	public class TreeNodeMappingOption
	{
		private string m_TreeNodeString;

		[NonSerialized]
		private XmlDocument m_TreeNodeXmlDoc;

		private bool m_IsDestination;

		private AgentInfo m_AgentInfo;

		public string TreeNodeString
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return m_TreeNodeString;
			}
		}

		/// <summary>
		/// The cached XmlDocument instance itself is returned, so changes a caller makes persist
		/// for all later readers.
		/// </summary>
		public XmlDocument TreeNodeXmlDoc
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (m_TreeNodeXmlDoc == null)
				{
					if (m_TreeNodeString == null || m_TreeNodeString.Length == 0)
					{
						return null;
					}
					m_TreeNodeXmlDoc = new XmlDocument();
					m_TreeNodeXmlDoc.LoadXml(m_TreeNodeString);
				}
				return m_TreeNodeXmlDoc;
			}
		}

		public bool IsDestination
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return m_IsDestination;
			}
		}

		public AgentInfo AgentInfo
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return m_AgentInfo;
			}
		}

		/// <summary>
		/// Walks TreeNodeMappingOption/ContentDatabase and returns null at the first missing level;
		/// when ContentDatabase exists, it must carry DatabaseID.
		/// </summary>
		public string SiteContentDBID
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (TreeNodeXmlDoc == null)
				{
					return null;
				}
				XmlNode mappingOption = TreeNodeXmlDoc.SelectSingleNode("TreeNodeMappingOption");
				if (mappingOption == null)
				{
					return null;
				}
				XmlNode contentDatabase = mappingOption.SelectSingleNode("ContentDatabase");
				if (contentDatabase == null)
				{
					return null;
				}
				return contentDatabase.Attributes["DatabaseID"].Value;
			}
		}

		/// <summary>
		/// Walks TreeNodeMappingOption/SitePath and returns -1 at the first missing level;
		/// otherwise converts SiteLanguageId, so "1033" gives 1033 and non-numeric text throws.
		/// </summary>
		public int SiteLanguageId
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (TreeNodeXmlDoc == null)
				{
					return -1;
				}
				XmlNode mappingOption = TreeNodeXmlDoc.SelectSingleNode("TreeNodeMappingOption");
				if (mappingOption == null)
				{
					return -1;
				}
				XmlNode xmlNode = mappingOption.SelectSingleNode("SitePath");
				if (xmlNode == null)
				{
					return -1;
				}
				return Convert.ToInt32(xmlNode.Attributes["SiteLanguageId"].Value);
			}
		}
	}
	/// <summary>
	/// One entry to restore. Only SourcePath, FullPath and LeafName can be changed through this
	/// class; the other values are read-only here.
	/// </summary>
	public class RestoreItem
	{
		private string mFileHeader;

		private char mType;

		private string mPath;

		private int mUIVersion;

		private int mLevel;

		private bool mNeedRestore;

		private string mParentfullPath;

		private string mSourcePath;

		private bool mNeedPostActionCache;

		private bool mProperty;

		private bool mSecurity;

		private string mLeafName;

		private string fullPath;

		public bool Property
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return mProperty;
			}
		}

		public bool Security
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return mSecurity;
			}
		}

		public string FileHeader
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return mFileHeader;
			}
		}

		public string SourcePath
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return mSourcePath;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				mSourcePath = value;
			}
		}

		public string FullPath
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return fullPath;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				fullPath = value;
			}
		}

		public char Type
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return mType;
			}
		}

		public string Path
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return mPath;
			}
		}

		public int UIVersion
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return mUIVersion;
			}
		}

		public int Level
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return mLevel;
			}
		}

		public bool NeedPostActionCache
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return mNeedPostActionCache;
			}
		}

		public string ParentfullPath
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return mParentfullPath;
			}
		}

		public string LeafName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return mLeafName;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				mLeafName = value;
			}
		}

		public bool NeedRestore
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return mNeedRestore;
			}
		}
	}
	/// <summary>
	/// Pairs one source and one destination agent under a mapping GUID, with their tree
	/// definitions.
	/// </summary>
	[Serializable]
	public class MappingInfo
	{
		public Guid MappingID;

		public RunStatus Status;

		public AgentInfo SourceAgent;

		public AgentInfo DesAgent;

		public string SourceTreeDef;

		public string DesTreeDef;

		public Hashtable AllProperty;

		public string sourceTreeFileName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Built as RootFolder + "/JobDef/" + the GUID in default hyphenated form +
				// "_s.xml"; DesTreeFileName differs only by the "_d.xml" suffix.
				return BaseConfigurationHelper.RootFolder + "/JobDef/" + MappingID.ToString() + "_s.xml";
			}
		}

		public string DesTreeFileName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return BaseConfigurationHelper.RootFolder + "/JobDef/" + MappingID.ToString() + "_d.xml";
			}
		}
	}
	/// <summary>
	/// Connection details for one agent, including credentials, port and tree-node mapping.
	/// </summary>
	[Serializable]
	public class AgentInfo
	{
		private static EvtaBex mLog;

		public Guid AgentId;

		public string UserName;

		public string PWD;

		public string DomainName;

		public string NetUserName;

		public string NetDomainName;

		public string NetPWD;

		public string Location;

		public string AgentAddress;

		public string AgentName;

		public int AgentPort;

		public TreeNodeMappingOption TreeNodeMappingOption;

		public bool DefLgoin;
	}
	[Serializable]
	public class BackupSpecialFolder
	{
		public string mName;

		public bool mIncludeAllSubFiles;
	}
	/// <summary>
	/// Content-manager global settings added to the shared GlobalConfig fields.
	/// </summary>
	public class CMGlobalConfig : GlobalConfig
	{
		private static readonly string mGlobalFilePath;

		public bool mIsAutoRestoreListColumnAndContentTypes;

		public bool mSecurityRuleForPromotion;

		public bool mDelListFromWebPart;

		public Dictionary<string, string> mDemotioniSiteMap;

		public bool mKeepFolderStructure;

		public List<FlagValue> mListIsPropertySend;

		public List<FlagValue> mNotSupportConfictFolder;
	}
	public class CommandContext
	{
		private static EvtaBex mLog;

		public string CommandName;

		public ProcessType CurrentProcessType;

		public string[] CommandArgs;
	}
	/// <summary>
	/// Design-manager global settings added to the shared GlobalConfig fields.
	/// </summary>
	public class DMGlobalConfig : GlobalConfig
	{
		private static readonly string mGlobalFilePath;

		public bool mIsDeleteErrorWebpartRelateListid;

		public bool mIsUpdateCTToList;

		public bool mIsIncludeWFTaskHistory;

		public List<string> mListsShownAsHidden;
	}
	public enum DataTransType
	{
		None,
		Compression,
		Encryption,
		CompressionAndEncryption
	}
	public class FlagValue
	{
		public string mIsFlag;

		public string mIsValue;
	}
	public class GlobalConfig
	{
		protected static EvtaBex mLog;

		public bool mIsDelDefaultList;

		public bool mIsStopEventReceiver;

		public List<BackupSpecialFolder> mSpecialFolderList;

		public int mVersionFilter;

		public int mExecuteCommandTimeOut;
	}
	[Serializable]
	public class HeaderInfo
	{
		public bool WebAppSelfCreateCollection;

		public string PrimaryFullPath;

		public string SecondaryFullPath;

		public bool DeleteIfExistBeforeRestore;

		public bool IsCurrentVersion;

		public bool NoNewVersionShouldBeDiscardCheckoutOpertion;

		public bool NeedPostAction;

		public char mType;
	}
	public enum JobRunType
	{
		Full,
		Increamtental
	}
	public enum ProcessType
	{
		None,
		ContentManager2010Primary,
		ContentManager2010Secondary,
		DesignManager2010Primary,
		DesignManager2010Secondary,
		OtherCommand
	}
	/// <summary>
	/// Move is 0 and Copy is 1.
	/// </summary>
	public enum ReplicationActionType
	{
		Move,
		Copy
	}
	/// <summary>
	/// Running is implicitly 0 and the others carry explicit values 11 to 17, so reordering members
	/// does not change their numbers.
	/// </summary>
	public enum RunStatus
	{
		Running,
		Complete = 11,
		Failed = 12,
		Waitting = 13,
		CompleteWithError = 14,
		Pause = 15,
		ResetJob = 16,
		Resume = 17
	}
}
