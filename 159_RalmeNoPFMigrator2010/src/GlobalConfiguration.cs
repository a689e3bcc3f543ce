/*
 * A central configuration object. A static field can hold one shared instance, and each instance
 * exposes the client root path, the default Exchange item type, the existing-folder list and the
 * mapping helpers for allowed folders, message metadata, data types and link items.
 */
using Ralmeno.Common;
using Microsoft.SharePoint;
using Microsoft.SharePoint.WebPartPages;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.Administration;
using System.Security.AccessControl;
using System.Runtime.CompilerServices;
namespace RalmeNo.PFMigrator2010
{
	public class GlobalConfiguration
	{
		private static GlobalConfiguration mConfig;
		/// <summary>
		/// Public readonly, so PF_AGENT_TYPE can be assigned only in a field initializer or a
		/// constructor, and any code can read it.
		/// </summary>
		public readonly string PF_AGENT_TYPE;
		private string mClientRootPath;
		public string ClientRootPath
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}
		private string mConfigFilePath;
		private string mExchangeDefaultItemType;
		private ExistFoldersInSpecifiedList mExistFoldersInSpecifiedList;
		public ExistFoldersInSpecifiedList ExistFoldersInSpecifiedList
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}
		private AllowedFolderMapping mAllowedFolderMapping;
		/// <summary>
		/// This is the only property here with a setter, so the allowed folder mapping can be
		/// replaced after the object exists while the other helpers stay fixed.
		/// </summary>
		public AllowedFolderMapping AllowedFolderMapping
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}
		private MsgMetaData mMsgMetaData;
		public MsgMetaData MsgMetaData
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}
		private DataMapper mDataTypeMapper;
		public DataMapper DataTypeMapper
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}
		private LinkItemMapper mLinkItemMapper;
		public LinkItemMapper LinkItemMapper
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}
		public string ExchangeDefaultItemType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}
	}
}
