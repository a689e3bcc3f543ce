/*
 * Plain data holders for list columns. SPListField maps one field to its source and destination
 * column names, with mColNameEx holding extra columns for lookup and vote fields. SPListFieldEx
 * keeps several source and destination names in two lists.
 */
using System.Collections;

namespace Ralmeno.AgentMigratorDirect2007{
	public class SPListField
	{
		public string mRowOrdinal;
		public string mName;
		public string mDisplayName;
		public string mColName;
		public Hashtable mColNameEx;		//for lookup type and vote type
		public string mDestColName;
		public string mType;
		public bool   isReadOnly;
		public bool   isFromBase;
		public bool   isIgnore;
		public bool   isComputed;
		public bool   isHidden;
	}

	public class SPListFieldEx
	{
		public string mName;
		public string mType;
		public string mDisplayName;
		public bool   isReadOnly;
		public bool   isFromBase;
		public bool   isComputedColumn;
		public ArrayList mColNames;
		public ArrayList mDestColNames;
	}
}
