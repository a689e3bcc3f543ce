/*
 * Internal data holder for an attachment's id, leaf name, size and four timestamps; Size is a
 * 32-bit int, so it tops out at 2,147,483,647.
 */
using System;

namespace Ralmeno.AgentMigratorDirect2007
{
	internal class AveSPAttachmentsProperties
	{
		public Guid DocID;
		public string LeafName;
		public int Size;
		public DateTime TimeCreated;
		public DateTime TimeLastModified;
		public DateTime MetaInfoTimeLastModified;
		public DateTime TimeLastWritten;
	}
}
