/*
 * Internal data holder for a folder's path parts, author and editor, creation and modification
 * times, row id and source folder path.
 */
using System;

namespace Ralmeno.AgentMigratorDirect2007
{
	internal class AveSPFolderProperties
	{
		public string DirName;
		public string LeafName;
		public string Author;
		public string Editor;
		public DateTime TimeCreated;
		public DateTime TimeModified;
		public int DocLibRowId;
		public string SourceFolderPath;
		
	}
}
