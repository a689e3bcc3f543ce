/*
 * eRoom column type names. Most carry the erColumnType prefix; DeadLine holds
 * erColumnTypeApprovalDate and Attachment holds the plural erColumnTypeAttachments.
 */
using System;

namespace Ralmeno.AgentSP2007
{
	public class eRoomDBField
	{
		public const string PlainText = "erColumnTypePlainText";
		public const string RichText = "erColumnTypeRichText";
		public const string Date = "erColumnTypeDate";
		public const string Number = "erColumnTypeNumber";
		public const string AutoNumber = "erColumnTypeAutonumber";
		public const string Boolean = "erColumnTypeBoolean";
		public const string Keyword = "erColumnTypeKeyword";
		
		 
		public const string Members = "erColumnTypeMembers";
		public const string Approval = "erColumnTypeApproval";
		public const string Attachment = "erColumnTypeAttachments";
		public const string Comments = "erColumnTypeComments";
		public const string DeadLine = "erColumnTypeApprovalDate";
		/// <summary>
		/// The only value without the erColumnType prefix.
		/// </summary>
		public const string AllDayEvent = "AllDayEvent";
        public const string History = "erColumnTypeHistory";
    }
}
