/*
 * Describes one browsable or restorable item: its identity, names, child flags, timestamps, count
 * and restore choices.
 */
using System;

namespace Ralmeno.AgentMigratorDirect2007{

	public class SPSQLItem
	{
		/// <summary>
		/// Distinct single bits, so they combine with OR and test with AND; for example bitRestore
		/// | bitAppend is 5.
		/// </summary>
		public const int bitRestore   = 0x0001;
		public const int bitOverwrite = 0x0002;
		public const int bitAppend    = 0x0004;
		/// <summary>
		/// The char and string forms hold the same control character 0x12, for splitting or joining
		/// names.
		/// </summary>
		public const char SEPERATOR   = '\x0012';
		public const string SEPERATOR_STR   = "\x0012";
		public const string SYSTEM_FOLDER = "{System Folders}";
		public const string LIST_SYSTEM_FOLDER = "Forms";

		public int    mType;
		public Guid	  mId;
		public int    mSubId;
		public string mName;
		public string mDisplayName;
		public bool   hasSubItems;
		public bool   hasSubFolders;
		public int    mRestoreOption;
		public bool   isRestoreProperty;
		public bool   isRestoreSecurity;
		public string mWebName;

		public DateTime createdTime;
		public DateTime modifiedTime;
		public int mItemCount;	// Number of bottom level items contained in this item (might be just 1, though);



	}
}
