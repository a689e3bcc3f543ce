using System;
using System.Collections.Generic;
using Ralmeno.Common;
using Ralmeno.Core;
using Ralmeno.Core.SharePoint;
using Ralmeno.Core.AveStub;
using Ralmeno.Core.Scheduling.BI;
using System.Xml;
using System.Collections;
using Ralmeno.Core.Policy;

namespace Ralmeno.AgentSP2007
{
    /// <summary>
    /// 规则
    /// </summary>
    public class ArchiveRule
    {
        /// <summary>
        /// 字符型量规则设置
        /// </summary>
        private const int ColumnRule_String = 1;
        /// <summary>
        /// 字符型量“与…正好相等”方式
        /// </summary>
        private const int ColumnRule_String_ExactlyIs = 12;
        /// <summary>
        /// 字符型量“包含”方式
        /// </summary>
        private const int ColumnRule_String_Contain = 11;
        /// <summary>
        /// 字符型量“开始于”方式
        /// </summary>
        private const int ColumnRule_String_StarsWith = 13;
        /// <summary>
        /// 字符型量“以…结束”方式
        /// </summary>
        private const int ColumnRule_String_EnsWith = 14;
        /// <summary>
        /// 整数型量规则设置
        /// </summary>
        private const int ColumnRule_Number = 2;
        /// <summary>
        /// 整数型量“正好等于”方式
        /// </summary>
        private const int ColumnRule_Number_ExactlyIs = 21;
        /// <summary>
        /// 整数型量“小于”方式
        /// </summary>
        private const int ColumnRule_Number_SmallerThan = 22;
        /// <summary>
        /// 整数型量“大于”方式
        /// </summary>
        private const int ColumnRule_Number_BiggerThan = 23;
        /// <summary>
        /// 整数型量规则设置
        /// </summary>
        private const int ColumnRule_Bool = 3;
        /// <summary>
        /// 是
        /// </summary>
        private const int ColumnRule_Bool_True = 31;
        /// <summary>
        /// 否
        /// </summary>
        private const int ColumnRule_Bool_False = 32;
        /// <summary>
        /// 时间型量规则设置
        /// </summary>
        private const int ColumnRule_DateTime = 4;
        /// <summary>
        /// 时间型量“于…正好相等”方式
        /// </summary>
        private const int ColumnRule_DateTime_ExactlyIs = 41;
        /// <summary>
        /// 时间型量“早于”方式
        /// </summary>
        private const int ColumnRule_DateTime_Before = 42;
        /// <summary>
        /// 时间型量“距今”方式
        /// </summary>
        private const int ColumnRule_DateTime_Older = 43;
        /// <summary>
        /// 流程运行总时间设置默认 20  分钟
        /// </summary>
        public const int TIME_OUT = 1200000;

        /// <summary>
        /// Static, so one logger is shared by every ArchiveRule in the AppDomain.
        /// </summary>
        private static EvtaBex mLog;
        /// <summary>
        /// Static and starts null. It belongs to the type, not to any one instance.
        /// </summary>
        private static ArchiveRule mRule = null;
        private bool mCommonRule;       //是否公共归档归类规则（如果为False，启用自定义归档规则）
        /// <summary>
        /// A count in the unit held by mSiteSizeUnit. If that unit is GB, 5 becomes 5 × 1073741824
        /// = 5368709120 bytes, which is past the int range, so this is a long.
        /// </summary>
        private long mSiteSizeNum;      //归档归类规则数量
        private int mSiteSizeUnit;      //归档归类规则单位（默认单位为GB）
        /// <summary>
        /// Whole-number percentages, so a bound such as 75.5% cannot be stored.
        /// </summary>
        private int mQuotaLower;        //"归档归类层级规则：归档空间占用比例”的下限
        private int mQuotaUpper;        //"归档空间占用比例”的上限
        /// <summary>
        /// The OfSub fields mirror the site-level ones one for one and keep a separate set of
        /// values.
        /// </summary>
        private bool mCommonRuleOfSub;   //是否公共归档归类规则（如果为False，启用自定义归档规则）
        private long mSiteSizeNumOfSub;    //归档归类规则数量
        private int mSiteSizeUnitOfSub;   //归档归类规则单位（默认单位为GB）
        private int mQuotaLowerOfSub;     //"归档归类层级规则：归档空间占用比例”的下限
        private int mQuotaUpperOfSub;     //"归档空间占用比例”的上限
        private bool mSiteLevelRuleOfSub; //站点集层级规则的SITES规则
        /// <summary>
        /// Arrays start null, not empty, so code reading these name lists has to allow for both.
        /// </summary>
        private string[] mSiteNamesOfSub;       //归档站点白名单
        private string[] mSiteExceptNamesOfSub; //黑名单
        private string mSiteOwnerOfSub;         //站点集所有者
        private string mSiteLastModifierOfSub;  //站点集最后修改者
        private string mSiteTemplateOfSub;      //站点模版
        private bool mSiteHowLongTokeepStub;    //多久之前的存根保留（天为单位）
        private bool mSiteLevelRule;    //站点集层级规则的SITES规则
        private string[] mSiteNames;       //归档站点白名单
        private string[] mSiteExceptNames; //黑名单
        private string mSiteOwner;         //站点集所有者
        private string mSiteLastModifier;  //站点集最后修改者
        private string mSiteTemplate;      //站点模板
        private bool mWebLevelRule;    //站点层级规则的SITES规则
        private string[] mWebNames;       //归档子站点白名单
        private string[] mWebExceptNames; //黑名单
        private string mWebOwner;         //站点所有者
        private string mWebLastModifier;  //站点最后修改者
        private string mWebTemplate;      //站点模版

        private bool mWebLevelRuleOfSub;    //子站点层级规则的SITES规则
        private string[] mWebNamesOfSub;       //归档子站点白名单
        private string[] mWebExceptNamesOfSub; //黑名单
        private string mWebOwnerOfSub;         //站点所有者
        private string mWebLastModifierOfSub;  //站点最后修改者
        private string mWebTemplateOfSub;      //子站点模版
        private bool mWebHowLongTokeepStub;    //多久之前的存根保留（天为单位）

        private bool mListLevelRule;    //列表层级规则的SITES规则
        private string[] mListNames;       //归档列表白名单
        private string[] mListExceptNames; //黑名单
        private string mListOwner;         //列表所有者
        private string mListLastModifier;  //列表最后修改者
        //in 05.14.2007 for as-182 of site library !
        private bool mListLevelRuleOfSub;    //列表层级规则的SITES规则
        private string[] mListNamesOfSub;       //归档列表白名单
        private string[] mListExceptNamesOfSub; //黑名单
        private string mListOwnerOfSub;         //列表所有者
        private string mListLastModifierOfSub;  //列表最后修改者
        private bool mListHowLongTokeepStub;    //多久之前的存根保留（天为单位）
        private bool mListItemLevelRule;    //列表项层级规则的SITES规则
        private string[] mListItemNames;       //归档列表项白名单
        private string[] mListItemExceptNames; //黑名单
        private string mListItemOwner;         //列表项所有者
        private string mListItemLastModifier;  //列表项最后修改者
        private string mListItemContentType;        //列表项的列
        /// <summary>
        /// Public fields, so callers outside the class set the item column rule directly.
        /// </summary>
        public bool mItemColumnCaseSensitive;
        public bool mItemOldColumnRule;//24 new is support column condition in common rule for six kinds of instance
        public bool mItemNewColumnRule;
        public string mItemColumnName;
        public string mItemColumnValue;
        public string mItemColumnMatch;
        public int NewestItem;
        /// <summary>
        /// Untyped ArrayList, so each element comes back as object and needs a cast when read.
        /// </summary>
        private System.Collections.ArrayList mItemColumnCollection;//32 for optimization this rule.

        private bool mItemVersionLevelRule;    //子项版本层级规则的SITES规则
        private string[] mItemVersionNames;       //归档子项版本白名单
        private string[] mItemVersionExceptNames; //黑名单
        private string mItemVersionOwner;         //子项版本所有者
        private string mItemVersionLastModifier;  //子项版本最后修改者
        private int mItemNoStubNum;     //列表项的列表项版

        private bool mDocumentLevelRule;    //文档层级规则的SITES规则
        /// <summary>
        /// 文档类型，为文档内容类型的内部名称。
        /// </summary>
        private string mDocContentType;     //文档的列（文档类型）
        private string[] mDocumentNames;       //归档文档白名单
        private string[] mDocumentExceptNames; //黑名单
        private string mDocumentOwner;         //文档所有者
        private string mDocumentLastModifier;  //文档最后修改者
        /// <summary>
        /// A count in mDocumentStubAgeUnit. With KB as the unit, 3 becomes 3 × 1024 = 3072 bytes.
        /// </summary>
        private long mDocumentStubAgeSize;     //当前版余额大小
        private int mDocumentStubAgeUnit;      //当前版余额大小（默认单位KB）
        private long mDocumentSize;            //文件大小
        private int mDocumentUnit;             //文件大小（默认单位KB）
        public bool mDocColumnCaseSensitive;
        /// <summary>
        /// Read-only from outside. Only code in this class can change the stored stub age size.
        /// </summary>
        public long DocumentStubAgeSize
        {
            get
            {
                return this.mDocumentStubAgeSize;
            }
        }
        public bool mDocOldColumnRule; //24 new is support column condition in common rule for six kinds of instance
        public bool mDocNewColumnRule;
        public string mDocColumnName;
        public string mDocColumnValue;
        public string mDocColumnMatch;
        public int NewestDoc;
        /// <summary>
        /// Untyped like mItemColumnCollection, so elements need a cast when read.
        /// </summary>
        private System.Collections.ArrayList mDocColumnCollection;//32 for optimization this rule.
        /// <summary>
        /// Byte multipliers: 0x400 = 1024, 0x100000 = 1024 × 1024 = 1048576, 0x40000000 = 1024³ =
        /// 1073741824. They are long, so a product such as 4 × GB = 4294967296 is done in long
        /// arithmetic and does not overflow int.
        /// </summary>
        private long KB = 0x400L;
        private long MB = 0x100000L;
        private long GB = 0x40000000L;

        /// <summary>
        /// Each RuleTime is null until assigned. It holds one kind of time test for every level,
        /// from site collection down to attachment.
        /// </summary>
        private RuleTime mTimeModified;          //时间规则：修改时间
        private RuleTime mTimeCreated;           //（前段”修改时间，về创建时间。）
        private RuleTime mTimeAccessed;          //访问时间
        /// <summary>
        /// A separate instance from the three above, so stub-time settings never share fields with
        /// them.
        /// </summary>
        private RuleTime mTimeStub;				//存根时间规则，24 new

        private bool mDocumentVersionLevelRule;    //文档版本层级规则的SITES规则
        private string[] mDocumentVersionNames;       //归档文档版本白名单
        private string[] mDocumentVersionExceptNames; //黑名单
        private string mDocumentVersionOwner;         //文档版本所有者
        private string mDocumentVersionLastModifier;  //文档版本最后修改者
        private long mDocumentVersionStubAgeSize;     //文档当前版余额大小
        /// <summary>
        /// Read-only outside the class, like DocumentStubAgeSize.
        /// </summary>
        public long DocumentVersionStubAgeSize
        {
            get
            {
                return this.mDocumentVersionStubAgeSize;
            }
        }
        private int mDocumentVersionStubAgeUnit;      //文档当前版余额大小（默认单位KB）
        private long mDocumentVersionSize;     //文件大小
        private int mDocumentVersionUnit;      //文件大小（默认单位KB）
        private int mNoStubNum;	       //文档的文档版

        private bool mAttachmentLevelRule;    //附件层级规则的SITES规则
        private string[] mAttachmentNames;       //归档附件白名单
        private string[] mAttachmentExceptNames; //黑名单
        private string mAttachmentOwner;         //附件所有者
        private long mAttachmentStubAgeSize;     //附件当前版余额大小
        public long AttachmentStubAgeSize
        {
            get
            {
                return this.mAttachmentStubAgeSize;
            }
        }
        private int mAttachmentStubAgeUnit;      //附件当前版余额大小（默认单位KB）
        private long mAttachmentSize;            //附件大小
        private int mAttachmentUnit;             //附件大小（默认单位KB）
        private bool mAttachmentOldListColumnRule;//24 new is support column condition in common rule for six kinds of instance
        private bool mAttachmentNewListColumnRule;
        public string mAttachmentListColumnName;
        public string mAttachmentListColumnValue;
        public string mAttachmentListColumnMatch;
        private bool mAttachmentListColumnCaseSensitive;
        public int NewestAttachment;
        /// <summary>
        /// Untyped ArrayList, so elements come back as object.
        /// </summary>
        private System.Collections.ArrayList mAttachmentListColumnCollection;//32 for optimization this rule.

        /// <summary>
        /// 是否选择了所有站点集
        /// </summary>
        private bool isSiteAllSelect;
        /// <summary>
        /// 是否选择了所有站点
        /// </summary>
        private bool isWebAllSelect;
        /// <summary>
        /// 是否为审核
        /// </summary>
        private bool IsAudit;
        /// <summary>
        /// 审核作业Id
        /// </summary>
        private Guid mSiteId;
        /// <summary>
        /// Guid fields hold Guid.Empty until set.
        /// </summary>
        private Guid mWebId;
        private int Author;
        private int Editor;
        /// <summary>
        /// 规则级别：文档，库，列表项，全部，默认
        /// </summary>
        public ArchiverRuleLevel mRuleLevel;

        /// <summary>
        /// Null until assigned, unlike the lists below, which are created with the object.
        /// </summary>
        private System.Collections.Hashtable histroyNum;
        /// <summary>
        /// Explicitly false, which matches the default for bool.
        /// </summary>
        private bool openAuditInSameJob = false;

        /// <summary>
        /// 核心组件列名
        /// </summary>
        public System.Collections.Hashtable CoreListColumn;

        public System.Collections.Hashtable StpRecord;
        /// <summary>
        /// sp和stubplus的语言映射
        /// </summary>
        public ArchiveLanguageMapping mArLangMapping;
        public bool DoDiscovery = false;
        public bool itemNewestNumRule = false;
        public bool docNewestNumRule = false;
        /// <summary>
        /// Both lists start empty rather than null, so callers can add to them straight away.
        /// </summary>
        public List<string> fullSelectedNoMeetRuleLists = new List<string>();
        public List<Guid> newestSpecialNumberMeetRuleItems = new List<Guid>();

        /// <summary>
        /// Get or set the sting that hava icon flags.
        /// For example :For SiteCollection it is will be "-1--1".For SIte It will be "-1-1-1".For List it is "2-1-1-0-1".
        /// For List it is "-1--1--1-1-1-1" .For Document It it,"-1--1--1--1--1-1-1".If select All type,It will be "1-1-1-1-1".
        /// </summary>
        public string iconFlags = "Start";
        /// <summary>
        /// To slove that for create stub.If only path rule meet,Do not create stub.
        /// </summary>
        public int mCreateStubFlag = 0;

        /// <summary>
        /// This flag is modified the value for Document Stub Age Size .
        /// </summary>
        public bool stubAgeFlag = false;
        /// <summary>
        /// This flag is modified the value for Document Stub Age Size for Site Collection.
        /// </summary>
        public bool stubAgeFlagforSite = false;
        /// <summary>
        /// This flag is modified the value for Document Stub Age Size for Web Site.
        /// </summary>
        public bool stubAgeFlagforWeb = false;
        /// <summary>
        /// This flag is modified the value for Document Stub Age Size for List.
        /// </summary>
        public bool stubAgeFlagforList = false;
        /// <summary>
        /// This flag is modified the value for Document Stub Age Size for Version.
        /// </summary>
        public bool stubAgeFlagforVersion = false;
        /// <summary>
        /// This flag is modified the value for Document Stub Age Size for Attachmenmt.
        /// </summary>
        public bool stubAgeFlagforAttach = false;
    }

    /// <summary>
    /// 对原来日期时间进行优化的类
    /// </summary>
    class RuleTime
    {
        #region Site
        /// <summary>
        /// Before goes with a fixed DateTime and Old with an age given by Num counted in Unit. Both
        /// flags start false.
        /// </summary>
        public bool mSiteEnableBefore = false;// 创建时间 ： 早于...
        public bool mSiteEnableOld = false;// 创建时间: 距今 
        public int mSiteNum = 0;// 修改时间 ： 距今...
        public int mSiteUnit = 0;// 修改时间 ： 距今...为几{年、月、周、日}
        /// <summary>
        /// new DateTime() equals DateTime.MinValue, so an unset cut-off comes before every real
        /// timestamp.
        /// </summary>
        public DateTime mSiteTime = new DateTime();//修改时间：早于...
        public DateTime mSiteTimeOld = new DateTime();// 创建时间: 早于...
        #endregion
        #region Site_Of_Sub
        /// <summary>
        /// Same layout as the Site region, kept apart for the sub rule.
        /// </summary>
        public bool mSiteEnableBeforeOfSub = false;// 创建时间 ： 早于...
        public bool mSiteEnableOldOfSub = false;// 创建时间: 距今 
        public int mSiteNumOfSub = 0;// 修改时间 ： 距今...
        public int mSiteUnitOfSub = 0;// 修改时间 ： 距今...为几{年、月、周、日}
        public DateTime mSiteTimeOfSub = new DateTime();//修改时间：早于...
        public DateTime mSiteTimeOldOfSub = new DateTime();// 创建时间: 早于...
        #endregion
        #region for Site Stub Age Size
        /// <summary>
        /// These have no initialisers but still start at 0 and DateTime.MinValue, the same as the
        /// explicitly set fields.
        /// </summary>
        public int mSiteStubAgeSize;
        public int mSiteStubAgeUnit;
        public DateTime mSiteTimeStub;
        #endregion

        #region Web
        public bool mWebEnableBefore = false;// 创建时间 ： 早于...
        public bool mWebEnableOld = false;// 创建时间: 距今 
        public int mWebNum = 0;// 修改时间 ： 距今...
        public int mWebUnit = 0;// 修改时间 ： 距今...为几{年、月、周、日}
        public DateTime mWebTime = new DateTime();//修改时间：早于...
        public DateTime mWebTimeOld = new DateTime();// 创建时间: 早于...	
        #endregion
        #region Web_Of_Sub

        public bool mWebEnableBeforeOfSub = false;// 创建时间 ： 早于...
        public bool mWebEnableOldOfSub = false;// 创建时间: 距今 
        public int mWebNumOfSub = 0;// 修改时间 ： 距今...
        public int mWebUnitOfSub = 0;// 修改时间 ： 距今...为几{年、月、周、日}
        public DateTime mWebTimeOfSub = new DateTime();//修改时间：早于...
        public DateTime mWebTimeOldOfSub = new DateTime();// 创建时间: 早于...			
        #endregion
        #region for Web Stub Age Size

        /// <summary>
        /// Same defaults as the site stub age fields, 0 and DateTime.MinValue.
        /// </summary>
        public int mWebStubAgeSize;
        public int mWebStubAgeUnit;
        public DateTime mWebTimeStub;
        #endregion



        #region List
        public bool mListEnableBefore = false;// 创建时间 ： 早于...
        public bool mListEnableOld = false;// 创建时间: 距今 
        public int mListNum = 0;// 修改时间 ： 距今...
        public int mListUnit = 0;// 修改时间 ： 距今...为几{年、月、周、日}
        public DateTime mListTime = new DateTime();//修改时间：早于...
        public DateTime mListTimeOld = new DateTime();// 创建时间: 早于...	
        #endregion
        #region List_Of_Sub
        public bool mListEnableBeforeOfSub = false;// 创建时间 ： 早于...
        public bool mListEnableOldOfSub = false;// 创建时间: 距今 
        public int mListNumOfSub = 0;// 修改时间 ： 距今...
        public int mListUnitOfSub = 0;// 修改时间 ： 距今...为几{年、月、周、日}
        public DateTime mListTimeOfSub = new DateTime();//修改时间：早于...
        public DateTime mListTimeOldOfSub = new DateTime();// 创建时间: 早于...	


        #endregion
        #region for List Stub Age Size
        /// <summary>
        /// Same defaults as the site stub age fields, 0 and DateTime.MinValue.
        /// </summary>
        public int mListStubAgeSize;
        public int mListStubAgeUnit;
        public DateTime mListTimeStub;
        #endregion



        #region ListItem
        public bool mListItemEnableBefore = false;// 创建时间 ： 早于...
        public bool mListItemEnableOld = false;// 创建时间: 距今 
        public int mListItemNum = 0;// 修改时间 ： 距今...
        public int mListItemUnit = 0;// 修改时间 ： 距今...为几{年、月、周、日}
        public DateTime mListItemTime = new DateTime();//修改时间：早于...
        public DateTime mListItemTimeOld = new DateTime();// 创建时间: 早于...	
        #endregion

        #region ItemVersion
        public bool mItemVersionEnableBefore = false;// 创建时间 ： 早于...
        public bool mItemVersionEnableOld = false;// 创建时间: 距今 
        public int mItemVersionNum = 0;// 修改时间 ： 距今...
        public int mItemVersionUnit = 0;// 修改时间 ： 距今...为几{年、月、周、日}
        public DateTime mItemtVersionTime = new DateTime();//修改时间：早于...
        public DateTime mItemVersionTimeOld = new DateTime();// 创建时间: 早于...	
        #endregion

        #region Document
        public bool mDocumentEnableBefore = false;// 创建时间 ： 早于...
        public bool mDocumentEnableOld = false;// 创建时间: 距今 
        public int mDocumentNum = 0;// 修改时间 ： 距今...
        public int mDocumentUnit = 0;// 修改时间 ： 距今...为几{年、月、周、日}
        public DateTime mDocumentTime = new DateTime();//修改时间：早于...
        public DateTime mDocumentTimeOld = new DateTime();// 创建时间: 早于...	
        #endregion

        #region Document Version
        public bool mDocumentVersionEnableBefore = false;// 创建时间 ： 早于...
        public bool mDocumentVersionEnableOld = false;// 创建时间: 距今 
        public int mDocumentVersionNum = 0;// 修改时间 ： 距今...
        public int mDocumentVersionUnit = 0;// 修改时间 ： 距今...为几{年、月、周、日}
        public DateTime mDocumentVersionTime = new DateTime();//修改时间：早于...
        public DateTime mDocumentVersionTimeOld = new DateTime();// 创建时间: 早于...	
        #endregion

        #region Attachment
        public bool mAttachmentEnableBefore = false;// 创建时间 ： 早于...
        public bool mAttachmentEnableOld = false;// 创建时间: 距今 
        public int mAttachmentNum = 0;// 修改时间 ： 距今...
        public int mAttachmentUnit = 0;// 修改时间 ： 距今...为几{年、月、周、日}
        public DateTime mAttachmentTime = new DateTime();//修改时间：早于...
        public DateTime mAttachmentTimeOld = new DateTime();// 创建时间: 早于...	
        #endregion
    }
    class CheckRuleRegex
    {
        private static CheckRuleRegex instance;
    }

    /// <summary>
    /// Implicit values 0 to 3 in declared order. Reordering changes any number that has been stored
    /// or compared.
    /// </summary>
    internal enum AveAuditType
    {
        SiteCollectionAuditType,
        WebAuditType,
        ListAuditType,
        DocumentAuditType
    }

    /// <summary>
    /// 规则级别：文档，库，列表项，全部，默认
    /// </summary>
    public enum ArchiverRuleLevel
    {
        /// <summary>
        /// docVersion is 0, so an ArchiverRuleLevel field that was never assigned reads as
        /// docVersion, not mdefault.
        /// </summary>
        docVersion,
        library,
        listItem,
        all,
        mdefault
    }

    /// <summary>
    /// 列规则
    /// </summary>
    public class ArchColumnRule
    {
        public int mColumnType;
        public int mMatch;
        public string mColumnName;
        public string mColumnValue;
    }

    /// <summary>
    /// 语言映射
    /// </summary>
    public class ArchiveLanguageMapping
    {
        private EvtaBex mLog;
        /// <summary>
        /// sharepoint上的语言映射
        /// </summary>
        public Hashtable CoreRsc;
        /// <summary>
        /// stubplus上的语言映射
        /// </summary>
        public Hashtable StpRsc;
        /// <summary>
        /// 过滤列表
        /// </summary>
        public List<string> filterList;

        private Hashtable ValueToKey;//resx文件二次定义非英文字符为key，以英文为value
        private Hashtable RscFileMap;//Rsc文件映射
        private List<string> RestFourList;
        private Hashtable ListKV;
        private string ResXRootPath;
        /// <summary>
        /// Read-only view of mHasLCID, which only this class can change.
        /// </summary>
        public bool HasNlcid
        {
            get
            {
                return this.mHasLCID;
            }
        }
        private bool mHasLCID;
        private XmlDocument mXmlDoc;
        private XmlElement mXmlEle;
        private XmlNodeList mXmlNodList;
        /// <summary>
        /// Public, so callers can set mLCID directly even though mHasLCID is only changed inside
        /// the class.
        /// </summary>
        public uint mLCID;
        private string lPath; //Get ResX file locale
        private string PrePath;//Store the path of additional languages
    }
}
