using System;
using System.IO;
using System.Net.NetworkInformation;
using Ralmeno.Common;
using System.Collections.Generic;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Security;
using System.Globalization;

namespace RalmeNo.Migrator
{
	/// <summary>
	/// Represents the configuration of a job for Exchnage Cutter.
	/// </summary>
	[AveVersion("$Revision: 111829 $")]
	public class JobConfigInfo
	{
		#region Constructors

		#endregion

		#region Fields
		private string mJobID;
		private string mPlanID;

		/// <summary>
		/// Represents the path of the job directory.
		/// </summary>
		private string mJobDir, mJobPermanentDataDir;

		/// <summary>
		/// Represents the path of the job result file.
		/// </summary>
		private string mJobResultFilePath = string.Empty;
		/// <summary>
		/// Represents the path of the backup job result file.
		/// </summary>
		private string mJobResultBackUpFilePath = string.Empty;
		
		/// <summary>
		/// Represents the path of the item user relativy file.
		/// </summary>
		private string mItemUserResultFilePath = string.Empty;

		/// <summary>
		/// Represents the path of the backup item user relativy file.
		/// </summary>
		private string mItemUserResultBackUpFilePath = string.Empty;

		/// <summary>
		/// Represents the path of the result file.
		/// </summary>
		private string mAllJobResultFilePath = string.Empty;
		/// <summary>
		/// Represents the path of the temporary working directory.
		/// </summary>
		private string mWorkingDir;

		/// <summary>
		/// Represents the file path of the switch file.
		/// </summary>
		private string mJobPauseSwitchFilePath;

		private long mLicenseSize;

		/// <summary>
		/// Represents the upload type of the job.
		/// </summary>
		private UploadType mUploadType;
		/// <summary>
		/// Represents the advanced options of the job.
		/// </summary>
		private AdvanceBoxOption mAdvanceBoxOption = new AdvanceBoxOption();
		/// <summary>
		/// The instance <c>AgentInfo</c>.
		/// </summary>
		private AgentInfo mExchangeAgentInfo = new AgentInfo();
		/// <summary>
		/// Represents the values of the <c>AgentInfo</c> instance.
		/// </summary>
		private AgentInfo mSharePointAgentInfo = new AgentInfo();
		/// <summary>
		/// The instance of My Checker checker for routing and filtering .
		/// </summary>
		private ExchangeItemFilterChecker mFilterChecker = null;
		/// <summary>
		///  Represents the current SPUser-PFUser mapping of the job.
		/// </summary>
		private UserReplacer mUserMapping;
		/// <summary>
		/// Represents the current SPUser-PF Permission mapping of the job.
		/// </summary>
		private SharePointPermissionMapper mPermissionMapper = null;
		private IllegalCharacterMapper mIllegalCharacterMapper;
		private string mLocalCharMappingPath;
		private string mReportConfigPath;
		/// <summary>
		/// These are public SortedList fields. Keys stay sorted, Add with an existing key throws,
		/// and any caller can change or replace them.
		/// </summary>
		public SortedList<string, string> mLocalMappingCharCache = new SortedList<string, string>();
		public SortedList<int, string> mLocalMappingValueCache = new SortedList<int, string>();
		public bool mReportFilterOut = false;
		public bool mReportHidden = false;
		public bool mReportIncremental;
		public bool mRemoveListSystemAccount = false;
		protected EvtaBex mLog;
		private string mMappingFilePath = string.Empty;
		#endregion

		#region Property
		public IllegalCharacterMapper IllegalCharacterMapper
		{
			get { return this.mIllegalCharacterMapper; }
		}

		/// <summary>
		/// Gets the id of the job.
		/// </summary>
		public string JobID
		{
			get
			{
				return mJobID;
			}
		}

		public string PlanID
		{
			get
			{
				return mPlanID;
			}
		}

		/// <summary>
		/// Gets the directory path of the job.
		/// </summary>
		public string JobDir
		{
			get
			{
				return mJobDir;
			}
		}

		/// <summary>
		/// Gets the file path of the job result.
		/// </summary>
		public string JobResultFilePath
		{
			get
			{
				return mJobResultFilePath;
			}
		}

		/// <summary>
		/// Gets the file path of the backup job result.
		/// </summary>
		public string JobResultBackUpFilePath
		{
			get
			{
				return mJobResultBackUpFilePath;
			}
		}

		/// <summary>
		/// Gets the file path of the item user result.
		/// </summary>
		public string ItemUserResultFilePath
		{
			get
			{
				return mItemUserResultFilePath;
			}
		}

		/// <summary>
		/// Gets the file path of the backup item user result.
		/// </summary>
		public string ItemUserResultBackUpFilePath
		{
			get
			{
				return mItemUserResultBackUpFilePath;
			}
		}

		/// <summary>
		/// Gets the file path of all mschieve result.
		/// </summary>
		public string AllJobResultFilePath
		{
			get
			{
				return mAllJobResultFilePath;
			}
		}

		/// <summary>
		/// Gets the directory of the items.
		/// </summary>
		public string WorkingDir
		{
			get
			{
				return mWorkingDir;
			}
		}

		public string MappingFilePath
		{
			get { return mMappingFilePath; }
		}

		/// <summary>
		/// Gets whether the pause file of the job has been generated.
		/// </summary>
		public bool IsJobPaused
		{
			get
			{
				// Pausing is signalled only by the switch file existing, and the file is checked
				// on every read. File.Exists returns false for a null or unreadable path, so an
				// unset path reads as not paused.
				return File.Exists(mJobPauseSwitchFilePath);
			}
		}

		/// <summary>
		/// Gets the upload type of the job.
		/// </summary>
		public UploadType UploadType
		{
			get
			{
				return mUploadType;
			}
		}

		/// <summary>
		/// Gets the advanced options of the job.
		/// </summary>
		public AdvanceBoxOption AdvancedBoxOption
		{
			get
			{
				// Returns the job's own instance, which starts non-null, so changes made through
				// it apply to the job.
				return this.mAdvanceBoxOption;
			}
		}

		/// <summary>
		/// Gets the account used for head exchange.
		/// </summary>
		public AgentInfo ExchangeAgentInfo
		{
			// AgentInfo is a struct, so this returns a copy. Assigning a field of the returned
			// value does not compile, so changes must go through mExchangeAgentInfo.
			get
			{
				return mExchangeAgentInfo;
			}
		}

		/// <summary>
		/// Gets the account used for SharePoint site collection.
		/// </summary>
		public AgentInfo SharePointAgentInfo
		{
			// Same copy rule as ExchangeAgentInfo.
			get
			{
				return mSharePointAgentInfo;
			}
		}

		public ExchangeItemFilterChecker FilterChecker
		{
			get
			{
				// Starts as null here, so callers must handle null until it is set.
				return this.mFilterChecker;
			}
		}

		/// <summary>
		/// The user replacer.
		/// </summary>
		public UserReplacer UserReplacer
		{
			get { return this.mUserMapping; }
		}

		/// <summary>
		/// Gets the permission mapper.
		/// </summary>
		public SharePointPermissionMapper PermissionMapper
		{
			// Starts as null, like FilterChecker.
			get { return this.mPermissionMapper; }
		}

		#endregion
	}

	public class GlobalConfiguration
	{
		#region Constructors

		#endregion
		/// <summary>
		/// Static, so a single configuration object is shared across the AppDomain.
		/// </summary>
		private static GlobalConfiguration mConfig;
		private string mClientRootPath;
		private string mConfigFilePath;
		private string mExchangeDefaultItemType = string.Empty;
		private ExistFoldersInSpecifiedList mExistFoldersInSpecifiedList = new ExistFoldersInSpecifiedList();
		private AllowedFolderMapping mAllowedFolderMapping = new AllowedFolderMapping();
		/// <summary>
		/// These three mappers start as null, and their properties return null until they are set.
		/// </summary>
		private MsgMetaData mMsgMetaData = null;
		private DataMapper mDataTypeMapper = null;
		private LinkItemMapper mLinkItemMapper = null;
		public readonly string PF_AGENT_TYPE = "PF2SP";

		public string ClientRootPath
		{
			get { return this.mClientRootPath; }
		}

		public ExistFoldersInSpecifiedList ExistFoldersInSpecifiedList
		{
			get { return this.mExistFoldersInSpecifiedList;}
		}

		public AllowedFolderMapping AllowedFolderMapping
		{
			get { return this.mAllowedFolderMapping; }
		}

		public MsgMetaData MsgMetaData
		{
			get{ return this.mMsgMetaData; }
		}

		public DataMapper DataTypeMapper
		{
			get { return this.mDataTypeMapper; }
		}

		public LinkItemMapper LinkItemMapper
		{
			get { return mLinkItemMapper; }
		}

		public string ExchangeDefaultItemType
		{
			get { return this.mExchangeDefaultItemType; }
		}
	}

	public class AdvanceBoxOption
	{
		#region Constructors

		#endregion
		#region Fields
		private bool mIsCreateRootFolder;
		private bool mIsTreatLevel;
		private bool mIsPathAsName;
		private bool mIsForceCheckCompatibility;
		private bool mIsUnicodeMF;
		private bool mIsSetHomePage;
		private bool mIsCleanUpFile;
		private bool mIsOnlyUseExistContentType;
		private bool mIsTestRun;
        private int mMaxFileNameLength = 768;
        private bool mIsRemoveHomePageUrl = false;
		#endregion

		#region Properties

		public int MaxFileNameLength
		{
			get { return mMaxFileNameLength; }
		}


		/// <summary>
		/// Gets whether the create root option has been selected.
		/// </summary>
		public bool IsCreateRootFolder
		{
			get
			{
				return mIsCreateRootFolder;
			}
		}

		/// <summary>
		/// Gets whether the tree root option has been selected.
		/// </summary>
		public bool IsTreatLevel
		{
			get
			{
				return mIsTreatLevel;
			}
		}

		/// <summary>
		/// Gets whether the path as name option has been selected.
		/// </summary>
		public bool IsPathAsName
		{
			get
			{
				return mIsPathAsName;
			}
		}

		/// <summary>
		/// Gets whether the force check compatibility option has been selected.
		/// </summary>
		public bool IsForceCheckCompatibility
		{
			get
			{
				return mIsForceCheckCompatibility;
			}
		}

		/// <summary>
		/// Gets whether the unicode MF option has been selected.
		/// </summary>
		public bool IsUnicodeMF
		{
			get
			{
				return mIsUnicodeMF;
			}
		}

		/// <summary>
		/// Gets whether the set homepage option has been selected.
		/// </summary>
		public bool IsSetHomePage
		{
			get
			{
				return mIsSetHomePage;
			}
		}

		/// <summary>
		/// Gets whether the cleanUpFile option has been selected.
		/// </summary>
		public bool IsCleanUpFile
		{
			get
			{
				return this.mIsCleanUpFile;
			}
		}

		/// <summary>
		/// Gets wheter the DontAddMissColumn option has been selected.
		/// </summary>
		public bool IsOnlyUseExistContentType
		{
			get
			{
				return this.mIsOnlyUseExistContentType;
			}
		}

		/// <summary>
		/// Gets wheter the TestRun option has been selected.
		/// </summary>
		public bool IsTestRun
		{
			get
			{
				return this.mIsTestRun;
			}
		}

		/// <summary>
		/// Gets whether remove the HomePageUrl on PublicFolder.
		/// </summary>
		public bool IsRemoveHomePageUrl
		{
			get { return this.mIsRemoveHomePageUrl; }
		}


		#endregion
	}

	#region Public folder structure
	public class FolderWrapper
	{
		public int migrationType = 0; //0 is real data,1 is LinkTo, 2 is ReferTo.
		/// <summary>
		/// Starts as null, unlike the link lists below, which start empty.
		/// </summary>
		public List<string> mSubItems;
		public bool mMigrateSecurity = false;
		ExchangeFolder mExchangeFolder;
		public string mPath;

		public string mName;

		public string mParentPath;

		public string mFolderType;

		public bool mSameTypeAsParent;

		public string mTrimPath;
		public string mTrimName;
		public ListWrapper mListInfo;
		public string mListServerRelativeUrl;

		public bool mIsTruncated = false;
		public List<LinkInfo> mLinkTo = new List<LinkInfo>();
		public List<LinkInfo> mExtraLinkTo = new List<LinkInfo>();
		public bool mHasParentFolderInJob = false;
		public ExchangeFolder Folder
		{
			get
			{
				return mExchangeFolder;
			}
			set
			{
				mExchangeFolder = value;
			}
		}
	}
	#endregion

	#region Calendar property
	/// <summary>
	/// Decodes fields of a daily recurrence blob. Weekly, Monthly and Yearly repeat the same layout
	/// and decoders.
	/// </summary>
	public class Daily
	{
		byte[] mReaderVersion;      // 4 bytes..Should be set to 4323
		byte[] mWriterVersion;      // 4 bytes Should be set to 3102

		byte[] mRecurFrequency;     // 2 bytes

		byte[] mPatternType;        // 2 bytes

		byte[] mCalendarType;       // 2 bytes 
		// 0x0000 CAL_DEFAULT, 0x 0001 CAL_GREGORIAN, 0x0002 CAL_GREGORIAN_US, 
		// 0x0003 CAL_JAPAN, 0x0004 CAL_TAIWAN, 0x0005 CAL_KOREA, 0x0006 CAL_HIJRI,
		// 0x0007 CAL_THAI, 0x0008 CAL_HEBREW, 0x0009 CAL_GREGORIAN_ME_FRENCH, 
		// 0x000A CAL_GREGORIAN_ARABIC, 0x000B CAL_GREGORIAN_XLIT_ENGLISH,
		// 0x000C CAL_GREGORIAN_XLIT_FRENCH, 0x000D CAL_LUNAR_JAPANESE, 0x000E CAL_CHINESE_LUNAR 

		byte[] mFirstDateTime;      // 4 bytes
		byte[] mPeriod;             // 4 bytes   in Months
		byte[] mSlidingFlag;        // 4 bytes as boolean

		byte[] mEndType;            // 4 bytes
		// forever =  0x0000 2023, until 0x0000 2024,
		// for U.S. holidays = 0x0000 200D

		byte[] mOccurrenceCount;    // 4 bytes 
		byte[] mFirstDOW;           // 4 bytes 

		byte[] mDeletedInstanceCount;   // 4 bytes The count of deleted instances
		/// <summary>
		/// Example of the formula: RDN 1440 is midnight on 1/2/1601, one day after the base date.
		/// </summary>
		List<byte[]> mDeletedInstance;  // 4 bytes per deleted instance 
										// in RDN value format, RDN = (days since 1/1/1601) * 1440

		byte[] mModifiedInstanceCount;  // 4 bytes, The count of modified instances
		List<byte[]> mModifiedInstance; // 4 byte per modified instance in RDN value format

		byte[] mStartDate;          // 4 bytes
		byte[] mEndDate;            // 4 bytes

		byte[] mReaderVersion2;     // 4 bytes Should be set to 4324
		byte[] mWriterVersion2;     // 4 bytes Should be set to 3013
		byte[] mStartTimeOffset;    // 4 bytes Start time of this appointment 
									// expressed as the number of minutes since midnight 
		byte[] mEndTimeOffset;      // 4 bytes

		// The values, a signed 2-byte integer, YYMM, that, 
		// respectively, represent the year and the month,
		// and a signed 2-byte integer, DD, that represents the day.

		public CalendarPatternType RecurFrequency
		{
			// Read in machine byte order (little-endian on x86 and x64), unlike Period, which is
			// reversed. Needs at least 2 bytes.
			get { return (CalendarPatternType)BitConverter.ToUInt16(mRecurFrequency, 0); }
		}

		public DateTime StartDate
		{
			get
			{
				// The values, a signed 2-byte integer, YYMM, that, 
				// respectively, represent the year and the month,
				// and a signed 2-byte integer, DD, that represents the day.

				return new DateTime();
			}
		}

		public DateTime EndDate
		{
			get
			{
				return new DateTime();
			}
		}

		public CalendarPatternType PatternType
		{
			get { return (CalendarPatternType)BitConverter.ToUInt16(mPatternType, 0); }
		}

		public ulong Period
		{
			get
			{
				byte[] period = new byte[4];

				// The hex string round trip only copies the bytes, and the Reverse below makes the
				// first stored byte the most significant. Example: {00,00,00,03} gives 3, and
				// {03,00,00,00} gives 50331648.
				string str = BitConverter.ToString(mPeriod, 0);  // ToString(byte[] 数组)；
				string[] hexs = str.Split('-'); // 用- 来分割字符，准备转换

				// More than 4 input bytes overrun the buffer and throw. Fewer leave zero padding
				// at the end, which moves to the low bytes: {00,05} gives 327680.
				for (int i = 0; i < hexs.Length; ++i)
				{
					period[i] = byte.Parse(hexs[i], NumberStyles.HexNumber);
				}

				Array.Reverse(period);
				return BitConverter.ToUInt32(period, 0);
			}
		}

		public CalendarEndType EndType
		{
			// Any 32-bit value casts to the enum without error, including values with no named
			// member.
			get { return (CalendarEndType)BitConverter.ToUInt32(mEndType, 0); }
		}

		public ulong OccurrenceCount
		{
			get
			{
				byte[] occurrenceCount = new byte[4];

				// Same most-significant-first decoding and 4-byte limit as Period.
				string str = BitConverter.ToString(mOccurrenceCount, 0);  // ToString(byte[] 数组)；
				string[] hexs = str.Split('-'); // 用- 来分割字符，准备转换

				for (int i = 0; i < hexs.Length; ++i)
				{
					occurrenceCount[i] = byte.Parse(hexs[i], NumberStyles.HexNumber);
				}

				Array.Reverse(occurrenceCount);
				return BitConverter.ToUInt32(occurrenceCount, 0);
			}
		}

		public ulong StartTimeOffset
		{
			get { return 0; }
		}

		public ulong EndTimeOffset
		{
			get { return 0; }
		}
	}

	/// <summary>
	/// Same layout as Daily, plus a variable-length pattern-specific block.
	/// </summary>
	public class Weekly
	{
		byte[] mReaderVersion;      // 4 bytes..Should be set to 4323
		byte[] mWriterVersion;      // 4 bytes Should be set to 3102

		byte[] mRecurFrequency;     // 2 bytes

		byte[] mPatternType;        // 2 bytes

		byte[] mCalendarType;       // 2 bytes 
		// 0x0000 CAL_DEFAULT, 0x 0001 CAL_GREGORIAN, 0x0002 CAL_GREGORIAN_US, 
		// 0x0003 CAL_JAPAN, 0x0004 CAL_TAIWAN, 0x0005 CAL_KOREA, 0x0006 CAL_HIJRI,
		// 0x0007 CAL_THAI, 0x0008 CAL_HEBREW, 0x0009 CAL_GREGORIAN_ME_FRENCH, 
		// 0x000A CAL_GREGORIAN_ARABIC, 0x000B CAL_GREGORIAN_XLIT_ENGLISH,
		// 0x000C CAL_GREGORIAN_XLIT_FRENCH, 0x000D CAL_LUNAR_JAPANESE, 0x000E CAL_CHINESE_LUNAR 

		byte[] mFirstDateTime;      // 4 bytes
		byte[] mPeriod;             // 4 bytes
		byte[] mSlidingFlag;        // 4 bytes as boolean

		byte[] mPatternTypeSpecific;    // variable

		byte[] mEndType;            // 4 bytes
		// forever =  0x0000 2023, until 0x0000 2024,
		// for U.S. holidays = 0x0000 200D

		byte[] mOccurrenceCount;    // 4 bytes 
		byte[] mFirstDOW;           // 4 bytes 

		byte[] mDeletedInstanceCount;   // 4 bytes The count of deleted instances
		List<byte[]> mDeletedInstance;  // 4 bytes per deleted instance 
										// in RDN value format, RDN = (days since 1/1/1601) * 1440

		byte[] mModifiedInstanceCount;  // 4 bytes, The count of modified instances
		List<byte[]> mModifiedInstance; // 4 byte per modified instance in RDN value format

		byte[] mStartDate;          // 4 bytes
		byte[] mEndDate;            // 4 bytes

		byte[] mReaderVersion2;     // 4 bytes Should be set to 4324
		byte[] mWriterVersion2;     // 4 bytes Should be set to 3013
		byte[] mStartTimeOffset;    // 4 bytes Start time of this appointment 
									// expressed as the number of minutes since midnight 
		byte[] mEndTimeOffset;      // 4 bytes

		// The values, a signed 2-byte integer, YYMM, that, 
		// respectively, represent the year and the month,
		// and a signed 2-byte integer, DD, that represents the day.

		public CalendarPatternType RecurFrequency
		{
			get { return (CalendarPatternType)BitConverter.ToUInt16(mRecurFrequency, 0); }
		}

		public DateTime StartDate
		{
			get
			{
				// The values, a signed 2-byte integer, YYMM, that, 
				// respectively, represent the year and the month,
				// and a signed 2-byte integer, DD, that represents the day.

				return new DateTime();
			}
		}

		public DateTime EndDate
		{
			get
			{
				return new DateTime();
			}
		}

		public CalendarPatternType PatternType
		{
			get { return (CalendarPatternType)BitConverter.ToUInt16(mPatternType, 0); }
		}

		public ulong Period
		{
			get
			{
				byte[] period = new byte[4];

				// Same decoding as Daily.Period.
				string str = BitConverter.ToString(mPeriod, 0);  // ToString(byte[] 数组)；
				string[] hexs = str.Split('-'); // 用- 来分割字符，准备转换

				for (int i = 0; i < hexs.Length; ++i)
				{
					period[i] = byte.Parse(hexs[i], NumberStyles.HexNumber);
				}

				Array.Reverse(period);
				return BitConverter.ToUInt32(period, 0);
			}
		}

		public CalendarEndType EndType
		{
			get { return (CalendarEndType)BitConverter.ToUInt32(mEndType, 0); }
		}

		public ulong OccurrenceCount
		{
			get
			{
				byte[] occurrenceCount = new byte[4];

				// Same decoding as Daily.Period.
				string str = BitConverter.ToString(mOccurrenceCount, 0);  // ToString(byte[] 数组)；
				string[] hexs = str.Split('-'); // 用- 来分割字符，准备转换

				for (int i = 0; i < hexs.Length; ++i)
				{
					occurrenceCount[i] = byte.Parse(hexs[i], NumberStyles.HexNumber);
				}

				Array.Reverse(occurrenceCount);
				return BitConverter.ToUInt32(occurrenceCount, 0);
			}
		}

		public List<DayInWeek> PatternTypeSpecific
		{
			//refer to enum DayInWeek
			get
			{
				byte[] occurrenceCount = new byte[4];

				string str = BitConverter.ToString(mPatternTypeSpecific, 0);  // ToString(byte[] 数组)；
				string[] hexs = str.Split('-'); // 用- 来分割字符，准备转换

				for (int i = 0; i < hexs.Length; ++i)
				{
					occurrenceCount[i] = byte.Parse(hexs[i], NumberStyles.HexNumber);
				}


				// The blob stores the day mask low byte first, so the day bits are in the first
				// input byte.

				List<DayInWeek> daysInWeek = new List<DayInWeek>();
				// The bit values map 1 to Sunday, 2 to Monday and so on up to 64 to Saturday. Each
				// test checks its own bit, so every day set in the mask is added.
				if ((occurrenceCount[0] & 2) != 0)
					daysInWeek.Add(DayInWeek.Mon);
				if ((occurrenceCount[0] & 4) != 0)
					daysInWeek.Add(DayInWeek.Tue);
				if ((occurrenceCount[0] & 8) != 0)
					daysInWeek.Add(DayInWeek.Wed);
				if ((occurrenceCount[0] & 16) != 0)
					daysInWeek.Add(DayInWeek.Thu);
				if ((occurrenceCount[0] & 32) != 0)
					daysInWeek.Add(DayInWeek.Fri);
				if ((occurrenceCount[0] & 64) != 0)
					daysInWeek.Add(DayInWeek.Sat);
				if ((occurrenceCount[0] & 1) != 0)
					daysInWeek.Add(DayInWeek.Sun);

				return daysInWeek;
			}
		}

		public ulong StartTimeOffset
		{
			get { return 0; }
		}

		public ulong EndTimeOffset
		{
			get { return 0; }
		}
	}


	/// <summary>
	/// Same layout as Weekly. The pattern block is returned byte by byte.
	/// </summary>
	public class Monthly
	{
		byte[] mReaderVersion;      // 4 bytes..Should be set to 4323
		byte[] mWriterVersion;      // 4 bytes Should be set to 3102

		byte[] mRecurFrequency;     // 2 bytes

		byte[] mPatternType;        // 2 bytes

		byte[] mCalendarType;       // 2 bytes 
		// 0x0000 CAL_DEFAULT, 0x 0001 CAL_GREGORIAN, 0x0002 CAL_GREGORIAN_US, 
		// 0x0003 CAL_JAPAN, 0x0004 CAL_TAIWAN, 0x0005 CAL_KOREA, 0x0006 CAL_HIJRI,
		// 0x0007 CAL_THAI, 0x0008 CAL_HEBREW, 0x0009 CAL_GREGORIAN_ME_FRENCH, 
		// 0x000A CAL_GREGORIAN_ARABIC, 0x000B CAL_GREGORIAN_XLIT_ENGLISH,
		// 0x000C CAL_GREGORIAN_XLIT_FRENCH, 0x000D CAL_LUNAR_JAPANESE, 0x000E CAL_CHINESE_LUNAR 

		byte[] mFirstDateTime;      // 4 bytes
		byte[] mPeriod;             // 4 bytes
		byte[] mSlidingFlag;        // 4 bytes as boolean

		byte[] mPatternTypeSpecific;    // variable

		byte[] mEndType;            // 4 bytes
		// forever =  0x0000 2023, until 0x0000 2024,
		// for U.S. holidays = 0x0000 200D

		byte[] mOccurrenceCount;    // 4 bytes 
		byte[] mFirstDOW;           // 4 bytes 

		byte[] mDeletedInstanceCount;   // 4 bytes The count of deleted instances
		List<byte[]> mDeletedInstance;  // 4 bytes per deleted instance 
										// in RDN value format, RDN = (days since 1/1/1601) * 1440

		byte[] mModifiedInstanceCount;  // 4 bytes, The count of modified instances
		List<byte[]> mModifiedInstance; // 4 byte per modified instance in RDN value format

		byte[] mStartDate;          // 4 bytes
		byte[] mEndDate;            // 4 bytes

		byte[] mReaderVersion2;     // 4 bytes Should be set to 4324
		byte[] mWriterVersion2;     // 4 bytes Should be set to 3013
		byte[] mStartTimeOffset;    // 4 bytes Start time of this appointment 
									// expressed as the number of minutes since midnight 
		byte[] mEndTimeOffset;      // 4 bytes

		// The values, a signed 2-byte integer, YYMM, that, 
		// respectively, represent the year and the month,
		// and a signed 2-byte integer, DD, that represents the day.

		public CalendarPatternType RecurFrequency
		{
			get { return (CalendarPatternType)BitConverter.ToUInt16(mRecurFrequency, 0); }
		}

		public DateTime StartDate
		{
			get
			{
				// The values, a signed 2-byte integer, YYMM, that, 
				// respectively, represent the year and the month,
				// and a signed 2-byte integer, DD, that represents the day.

				return new DateTime();
			}
		}

		public DateTime EndDate
		{
			get
			{
				return new DateTime();
			}
		}

		public CalendarPatternType PatternType
		{
			get { return (CalendarPatternType)BitConverter.ToUInt16(mPatternType, 0); }
		}

		public ulong Period
		{
			get
			{
				byte[] period = new byte[4];

				// Same decoding as Daily.Period.
				string str = BitConverter.ToString(mPeriod, 0);  // ToString(byte[] 数组)；
				string[] hexs = str.Split('-'); // 用- 来分割字符，准备转换

				for (int i = 0; i < hexs.Length; ++i)
				{
					period[i] = byte.Parse(hexs[i], NumberStyles.HexNumber);
				}

				Array.Reverse(period);
				return BitConverter.ToUInt32(period, 0);
			}
		}

		public CalendarEndType EndType
		{
			get { return (CalendarEndType)BitConverter.ToUInt32(mEndType, 0); }
		}

		public ulong OccurrenceCount
		{
			get
			{
				byte[] occurrenceCount = new byte[4];

				// Same decoding as Daily.Period.
				string str = BitConverter.ToString(mOccurrenceCount, 0);  // ToString(byte[] 数组)；
				string[] hexs = str.Split('-'); // 用- 来分割字符，准备转换

				for (int i = 0; i < hexs.Length; ++i)
				{
					occurrenceCount[i] = byte.Parse(hexs[i], NumberStyles.HexNumber);
				}

				Array.Reverse(occurrenceCount);
				return BitConverter.ToUInt32(occurrenceCount, 0);
			}
		}

		public ulong[] PatternTypeSpecific
		{

			get
			{
				string str1 = BitConverter.ToString(mPatternTypeSpecific, 0);  // ToString(byte[] 数组)；
				string[] hexs1 = str1.Split('-'); // 用- 来分割字符，准备转换

				// One element per input byte, each 0 to 255, with no combining across bytes:
				// {1F,00,00,00} gives {31,0,0,0}.
				ulong[] ocu = new ulong[hexs1.Length];

				for (int i = 0; i < hexs1.Length; ++i)
				{
					ocu[i] = ulong.Parse(hexs1[i], NumberStyles.HexNumber);
				}

				return ocu;
			}
		}

		public int FirstDateTime
		{
			get
			{
				byte[] param = new byte[4];

				string str = BitConverter.ToString(mFirstDateTime, 0);  // ToString(byte[] 数组)；
				string[] hexs = str.Split('-'); // 用- 来分割字符，准备转换

				for (int i = 0; i < hexs.Length; ++i)
				{
					param[i] = byte.Parse(hexs[i], NumberStyles.HexNumber);
				}

				// Unlike Period there is no reverse, so the bytes are read in machine byte order:
				// {01,00,00,00} gives 1 on x86 and x64. More than 4 bytes throw.
				return BitConverter.ToInt32(param, 0);
			}
		}

		public ulong StartTimeOffset
		{
			get { return 0; }
		}

		public ulong EndTimeOffset
		{
			get { return 0; }
		}
	}

	/// <summary>
	/// Same layout as Monthly, but the pattern block decodes to a single number.
	/// </summary>
	public class Yearly
	{
		byte[] mReaderVersion;      // 4 bytes..Should be set to 4323
		byte[] mWriterVersion;      // 4 bytes Should be set to 3102

		byte[] mRecurFrequency;     // 2 bytes

		byte[] mPatternType;        // 2 bytes

		byte[] mCalendarType;       // 2 bytes 
		// 0x0000 CAL_DEFAULT, 0x 0001 CAL_GREGORIAN, 0x0002 CAL_GREGORIAN_US, 
		// 0x0003 CAL_JAPAN, 0x0004 CAL_TAIWAN, 0x0005 CAL_KOREA, 0x0006 CAL_HIJRI,
		// 0x0007 CAL_THAI, 0x0008 CAL_HEBREW, 0x0009 CAL_GREGORIAN_ME_FRENCH, 
		// 0x000A CAL_GREGORIAN_ARABIC, 0x000B CAL_GREGORIAN_XLIT_ENGLISH,
		// 0x000C CAL_GREGORIAN_XLIT_FRENCH, 0x000D CAL_LUNAR_JAPANESE, 0x000E CAL_CHINESE_LUNAR 

		byte[] mFirstDateTime;      // 4 bytes
		byte[] mPeriod;             // 4 bytes
		byte[] mSlidingFlag;        // 4 bytes as boolean

		byte[] mPatternTypeSpecific;    // variable

		byte[] mEndType;            // 4 bytes
		// forever =  0x0000 2023, until 0x0000 2024,
		// for U.S. holidays = 0x0000 200D

		byte[] mOccurrenceCount;    // 4 bytes 
		byte[] mFirstDOW;           // 4 bytes 

		byte[] mDeletedInstanceCount;   // 4 bytes The count of deleted instances
		List<byte[]> mDeletedInstance;  // 4 bytes per deleted instance 
										// in RDN value format, RDN = (days since 1/1/1601) * 1440

		byte[] mModifiedInstanceCount;  // 4 bytes, The count of modified instances
		List<byte[]> mModifiedInstance; // 4 byte per modified instance in RDN value format

		byte[] mStartDate;          // 4 bytes
		byte[] mEndDate;            // 4 bytes

		byte[] mReaderVersion2;     // 4 bytes Should be set to 4324
		byte[] mWriterVersion2;     // 4 bytes Should be set to 3013
		byte[] mStartTimeOffset;    // 4 bytes Start time of this appointment 
									// expressed as the number of minutes since midnight 
		byte[] mEndTimeOffset;      // 4 bytes

		// The values, a signed 2-byte integer, YYMM, that, 
		// respectively, represent the year and the month,
		// and a signed 2-byte integer, DD, that represents the day.

		public CalendarPatternType RecurFrequency
		{
			get { return (CalendarPatternType)BitConverter.ToUInt16(mRecurFrequency, 0); }
		}

		public DateTime StartDate
		{
			get
			{
				// The values, a signed 2-byte integer, YYMM, that, 
				// respectively, represent the year and the month,
				// and a signed 2-byte integer, DD, that represents the day.

				return new DateTime();
			}
		}

		public DateTime EndDate
		{
			get
			{
				return new DateTime();
			}
		}

		public CalendarPatternType PatternType
		{
			get { return (CalendarPatternType)BitConverter.ToUInt16(mPatternType, 0); }
		}

		public ulong Period
		{
			get
			{
				byte[] period = new byte[4];

				// Same decoding as Daily.Period.
				string str = BitConverter.ToString(mPeriod, 0);  // ToString(byte[] 数组)；
				string[] hexs = str.Split('-'); // 用- 来分割字符，准备转换

				for (int i = 0; i < hexs.Length; ++i)
				{
					period[i] = byte.Parse(hexs[i], NumberStyles.HexNumber);
				}

				Array.Reverse(period);
				return BitConverter.ToUInt32(period, 0);
			}
		}

		public CalendarEndType EndType
		{
			get { return (CalendarEndType)BitConverter.ToUInt32(mEndType, 0); }
		}

		public ulong OccurrenceCount
		{
			get
			{
				byte[] occurrenceCount = new byte[4];

				// Same decoding as Daily.Period.
				string str = BitConverter.ToString(mOccurrenceCount, 0);  // ToString(byte[] 数组)；
				string[] hexs = str.Split('-'); // 用- 来分割字符，准备转换

				for (int i = 0; i < hexs.Length; ++i)
				{
					occurrenceCount[i] = byte.Parse(hexs[i], NumberStyles.HexNumber);
				}

				Array.Reverse(occurrenceCount);
				return BitConverter.ToUInt32(occurrenceCount, 0);
			}
		}

		public ulong PatternTypeSpecific
		{

			get
			{
				byte[] occurrenceCount = new byte[4];

				string str = BitConverter.ToString(mPatternTypeSpecific, 0);  // ToString(byte[] 数组)；
				string[] hexs = str.Split('-'); // 用- 来分割字符，准备转换

				for (int i = 0; i < hexs.Length; ++i)
				{
					occurrenceCount[i] = byte.Parse(hexs[i], NumberStyles.HexNumber);
				}

				// Same reversal as Period, so the block is read most significant byte first and
				// may be at most 4 bytes.
				Array.Reverse(occurrenceCount);
				return BitConverter.ToUInt32(occurrenceCount, 0);
			}
		}

		public int FirstDateTime
		{
			get
			{
				byte[] param = new byte[4];

				string str = BitConverter.ToString(mFirstDateTime, 0);  // ToString(byte[] 数组)；
				string[] hexs = str.Split('-'); // 用- 来分割字符，准备转换

				for (int i = 0; i < hexs.Length; ++i)
				{
					param[i] = byte.Parse(hexs[i], NumberStyles.HexNumber);
				}

				// Machine byte order, as in Monthly.FirstDateTime.
				return BitConverter.ToInt32(param, 0);
			}
		}

		public ulong StartTimeOffset
		{
			get { return 0; }
		}

		public ulong EndTimeOffset
		{
			get { return 0; }
		}
	}
	#endregion

	#region Discussion
	/// <summary>
	/// Holds an item's thread index and directory name next to their previous values.
	/// </summary>
	public class DiscussionItemHandle
	{
		private bool mIsThreadIndexChanged = false;
		private bool mIsDirNameChanged = false;
		/// <summary>  
		/// Get or set whether the ThreadIndex has been changed.
		/// </summary>
		public bool IsThreadIndexChanged
		{
			get
			{
				return this.mIsThreadIndexChanged;
			}
			set
			{
				this.mIsThreadIndexChanged = value;
			}
		}

		/// <summary>
		/// Get or set whether the dirName has been changed.
		/// </summary>
		public bool IsDirNameChanged
		{
			get
			{
				return this.mIsDirNameChanged;
			}
			set
			{
				this.mIsDirNameChanged = value;
			}
		}
		public string ExchangeID;

		public string PostReply;
		private string mThreadIndex;
		private string mDirName;
		private string mOldThreadIndex;
		private string mOldDirName;
		public int Tp_ID;
		public string OldDirName
		{
			get
			{
				return this.mOldDirName;
			}
		}

		public string DirName
		{
			get
			{
				return this.mDirName;
			}
			// Setting DirName does not change IsDirNameChanged or OldDirName, so callers set the
			// flag themselves.
			set
			{
				this.mDirName = value;
			}
		}

		public string OldThreadIndex
		{
			get
			{
				return mOldThreadIndex;
			}
		}

		public string ThreadIndex
		{
			get
			{
				return this.mThreadIndex;
			}
			// Setting ThreadIndex does not change IsThreadIndexChanged or OldThreadIndex, so
			// callers set the flag themselves.
			set
			{
				this.mThreadIndex = value;
			}
		}
	}

	#endregion

	#region string comperer
	/// <summary>
	/// Sorts longer strings first and breaks length ties with String.CompareTo, which is
	/// culture-sensitive. Example: {"b","a","abc"} sorts to "abc","a","b". The implementation is
	/// explicit, so it can be called only through IComparer&lt;string&gt;. Null strings throw.
	/// </summary>
	public class Compare : IComparer<string>
	{
		#region IComparer<string> Members

		int IComparer<string>.Compare(string x, string y)
		{
			if (x.Length > y.Length)
				return -1;
			else if (x.Length == y.Length)
				return x.CompareTo(y);
			else
				return 1;
		}

		#endregion
	}

	[AveVersion("$Revision: 103701 $")]
	public class CompareString : IComparer<string>
	{
		#region IComparer<string> Members

		/// <summary>
		/// Compares two strings.
		/// </summary>
		/// <param name="x">The first string.</param>
		/// <param name="y">The second string.</param>
		/// <returns>The comparison result.</returns>
		public int Compare(string x, string y)
		{
			string x1 = x as string;
			string y1 = y as string;
			// Longer strings come first, as in Compare, but equal lengths return 0, so Sort leaves
			// them in no set order.
			if (x1.Length < y1.Length)
			{
				return 1;
			}
			else if (x1.Length == y1.Length)
			{
				return 0;
			}
			else
			{
				return -1;
			}
		}

		#endregion
	}
	#endregion

	/// <summary>
	/// Holds three separate bit-flag sets. Values within one set combine with bitwise OR.
	/// </summary>
	public class ACLMapper
	{
		private  const uint rOlNone = 0u;
		private  const uint rOlReadAny = 1u;
		private  const uint rOlCreate = 2u;
		private  const uint rOlEditOwned = 8u;
		private  const uint rOlDeleteOwned = 16u;
		private  const uint rOlEditAny = 32u;
		private  const uint rOlDeleteAny = 64u;
		private  const uint rOlCreateSubfolder = 128u;
		private  const uint rOlOwner = 256u;
		private  const uint rOlContact = 512u;
		private  const uint rOlFolderVisible = 1024u;
		private  const uint rDeleteAll = 65536u;

		//定義folder持有的權限
		private const uint rEfListContents = 1u;
		private  const uint rEfCreateItem = 2u;
		private const uint rEfCreateContainer = 4u;
		private  const uint rEfReadProperty = 8u;
		private  const uint rEfWriteProperty = 16u;
		private  const uint rEfWriteOwnProperty = 32u;
		private  const uint rEfDeleteOwnItem = 64u;
		private const uint rEfReadAttributes = 128u;
		private  const uint rEfWriteAttributes = 256u;
		private const uint rEfViewItem = 2048u;
		private  const uint rEfOwner = 16384u;
		private  const uint rEfContact = 32768u;
		/// <summary>
		/// 0x1FC9FF is every named rEf bit (sum 0xC9FF) plus the bits 0x1F0000, which have no named
		/// constant here.
		/// </summary>
		private const uint rEfFull = 2083327u;

		//message持有的權限
		private  const uint rEmReadBody = 1u;
		private  const uint rEmWriteBody = 2u;
		private  const uint rEmAppendMsg = 4u;
		private  const uint rEmReadProperty = 8u;
		private  const uint rEmWriteProperty = 16u;
		private  const uint rEmExecute = 32u;
		private  const uint rEmReadAttributes = 128u;
		private  const uint rEmWriteAttributes = 256u;
		private  const uint rEmWriteOwnProperty = 512u;
		private  const uint rEmDeleteOwnItem = 1024u;
		private  const uint rEmViewItem = 2048u;
		/// <summary>
		/// 0x1F0FBF is every named rEm bit (sum 0xFBF) plus the same 0x1F0000 bits as rEfFull. The
		/// rEf and rEm sets reuse values such as 8 and 2048, so a mask has meaning only together
		/// with its own set.
		/// </summary>
		private const uint rEmFull = 2035647u;

		/// <summary>
		/// Represents a security ACL entry in Outlook.
		/// </summary>
		private struct OutlookACLEntry
		{
			/// <summary>
			/// Represents the login name of the user bearing the ACL entry.
			/// </summary>
			public string LoginName;

			/// <summary>
			/// Represents the display name of the user bearing the ACL entry.
			/// </summary>
			public string Name;

			/// <summary>
			/// Represents the folder permission of the ACL entry.
			/// </summary>
			public uint FolderPermission;

			/// <summary>
			/// Represents the message permission of the ACL entry.
			/// </summary>
			public uint MessagePermission;
		}
	}

	/// <summary>
	/// A struct with a List field: copying an entry copies the reference, so both copies share one
	/// Permissions list.
	/// </summary>
	[Ralmeno.Common.AveVersion("$Revision: 103701 $")]
	public struct ACLEntry
	{
		/// <summary>
		/// Represents the login name of the user bearing the ACL entry.
		/// </summary>
		public string LoginName;

		/// <summary>
		/// Represents the display name of the user bearing the ACL entry.
		/// </summary>
		public string Name;

		/// <summary>
		/// Represents the permissions in the ACL entry.
		/// </summary>
		public List<string> Permissions;
	}
	/// <summary>
	/// Represent an instance of AgentInfo.
	/// </summary>
	public struct AgentInfo
	{
		/// <summary>
		/// Gets or sets the domain of the Agent.
		/// </summary>
		public string Domain;

		/// <summary>
		/// Gets or sets the username of the Agent.
		/// </summary>
		public string UserName;

		/// <summary>
		/// Gets or sets the password of the Agent.
		/// </summary>
		public string PWD;

		/// <summary>
		/// Gets or sets the full hostname of the Agent.
		/// </summary>
		public string HostFullName;

		/// <summary>
		/// Gets or sets the port which is used to connect to the Agent service.
		/// </summary>
		public int AgentPort;
	}

	public class AllowedFolderMapping
	{

		/// <summary>
		/// Keys compare case-insensitively under the current culture, so names differing only in
		/// case share one entry. Adding such a duplicate throws.
		/// </summary>
		private Dictionary<string, List<string>> mFolders = new Dictionary<string, List<string>>(StringComparer.CurrentCultureIgnoreCase);
	}

	public class AttachmentInfo
	{
		#region Public Fields
		/// <summary>
		/// Represents the primary key in five states.
		/// </summary>
		public byte mLevel;

		/// <summary>
		/// Represents the version number of the document in SharePoint.
		/// </summary>
		public int mVersion;

		/// <summary>
		/// Represents the GUID of the copy of the document in SharePoint.
		/// </summary>
		public Guid mId;

		/// <summary>
		/// Represents the ID of the parent web hosting the document in SharePoint.
		/// </summary>
		public Guid mScopeId;
		#endregion
	}
}
