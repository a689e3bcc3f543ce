/*
 * Declares a two-value page-type enum and a data holder for one web part's identity, placement,
 * view, owner, creation time, size and related list.
 */
using System;
using Ralmeno.Common;
using Microsoft.SharePoint.WebPartPages;
#pragma warning disable 168,612

namespace Ralmeno.AgentMigratorDirect2007
{
	public enum AveSPWebPartPageType
	{
		WebPage,
		ListPage
	}

	public class AveSPWebPartProperties
	{
		public Guid WebPartId;
		public int Type;
		public int Flags;
		public int BaseViewId;
		public string DisplayName;
		public int Version;
		public Guid PageUrlId;
		public int PartOrder;
		public string ZoneId;
		public bool IsInclude;
		public int FrameState;
		public string View;
		public Guid WebPartTypeId;
		/// <summary>
		/// AllUsersProperties, PerUserProperties and Cache hold raw bytes and stay null until
		/// assigned, while Size is a 64-bit long.
		/// </summary>
		public byte[] AllUsersProperties;
		public byte[] PerUserProperties;
		public byte[] Cache;
		public int UserId;
		public string Source;
		public DateTime CreationTime;
		public long Size;
		public Guid ListId;
		public string ListTitle;
	}
}
