/*
 * Holds one list field's names, type and flags, with one source and one destination column name.
 */
namespace Ralmeno.AgentMigratorDirect2003
{
	public class SPListField 
	{
		public string mName;
		public string mDisplayName;
		public string mColName;//if hasSingleCol
		public string mDestColName;//if hasSingleCol
		public string mType;
		public bool isReadOnly = false;
		public bool isFromBase = false;
	}
}
