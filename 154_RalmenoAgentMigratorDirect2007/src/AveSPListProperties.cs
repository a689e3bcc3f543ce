/*
 * Plain data holder for a list's identity, layout, security and schema values; every field is
 * public and uninitialized, so references start null, numbers zero, Guids empty and dates
 * DateTime.MinValue.
 */
using System;

namespace Ralmeno.AgentMigratorDirect2007
{
	public class AveSPListProperties
	{
		public DateTime ModifyTime;
		public Guid ListID;
		public string ListTitle;
		public string ServerRelativeUrl;
		public string LeafName;                 // Leaf name of the file represented by this item.
		public bool OnQuickLaunchBar;
		public bool AllowMultiResponses;
		public int  Author;
		public int BaseType;
		public int ServerTemplate;
		public int ReadSecurity;
		public int WriteSecurity;
		public int AnonymousPermMask;
		public int Direction;
		public int ThumbnailSize;
		public int WebImageWidth;
		public int WebImageHeight;
		public int Flags;
		/// <summary>
		/// Stays null until a byte array is assigned.
		/// </summary>
		public byte[] ACL;
		public Guid TemplateFileId;
		public Guid RootFolderId;
		public string TemplateFileName;
		/// <summary>
		/// The two schema strings are stored independently, and nothing here keeps them consistent.
		/// </summary>
		public string FieldSchemaDB;
		public string FieldSchemaOM;
		public string EmailInsertsFolder;
		public string Description;
		public string ImageUrl;
        public string EventSinkAssembly;
		public string EventSinkClass;
		/// <summary>
		/// Created and Modified are separate from ModifyTime above, and none of the three is
		/// derived from the others.
		/// </summary>
		public DateTime Created;        
		public DateTime Modified;
	}
}
